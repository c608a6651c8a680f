/*
 * Base MvvmCross fragment that inflates its layout with bindings and stops taps from passing
 * through to views beneath it. Subclasses react to view model property changes only between
 * OnResume and OnStop. It also offers a back-press hook that defaults to false, a typed view
 * lookup that throws when the view is absent, and soft keyboard helpers. On destroy, on API 28 and
 * later, it reopens the keyboard for the focused view.
 */
using System.ComponentModel;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using WaiterAndroid.UI.Extensions;

namespace WaiterAndroid.UI.SeedWork;

public abstract class AppFragment<T> : MvxFragment<T>, IFragmentNavigation where T : class, IMvxViewModel, IMvxNotifyPropertyChanged
{
    protected abstract int LayoutId { get; }

    public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);
        var view = this.BindingInflate(LayoutId, null);
        // A clickable root consumes touches, so they do not fall through to views underneath this
        // fragment.
        MakeNotClickableThrough(view);
        return view;
    }

    public override void OnResume()
    {
        base.OnResume();
        // Unsubscribing first keeps a single handler even if OnResume runs twice without an OnStop
        // in between.
        ViewModel.PropertyChanged -= ViewModelPropertyChanged;
        ViewModel.PropertyChanged += ViewModelPropertyChanged;
    }

    private static void MakeNotClickableThrough(View view) => view.Clickable = true;

    public virtual bool HandleBackPressed() => false;

    /// <summary>
    /// Throws when the fragment has no view yet or no view matches the id, instead of returning
    /// null.
    /// </summary>
    public TView FindViewById<TView>(int id) where TView : View => View?.FindViewById<TView>(id) ?? throw new Exception($"No view of type '{typeof(TView).FullName}' exists for id '{id}'.");
    public void HideSoftInputWithLosingFocus() => Activity?.CurrentFocus?.HideSoftInputAndClearFocus();
    protected void HideSoftInput() => View?.HideSoftInput();

    public override void OnStop()
    {
        base.OnStop();
        ViewModel.PropertyChanged -= ViewModelPropertyChanged;
    }

    protected virtual void ViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e) { }

    public override void OnDestroy()
    {
        base.OnDestroy();
        RestoreSoftInputVisibility();
    }

    private void RestoreSoftInputVisibility()
    {
        if (OperatingSystem.IsAndroidVersionAtLeast(28))
        {
            Activity?.CurrentFocus?.ShowSoftInput();
        }
    }
}
