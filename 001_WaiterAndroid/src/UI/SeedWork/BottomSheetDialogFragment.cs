using Android.App;
using Android.OS;
using Android.Views;
using Google.Android.Material.BottomSheet;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;

namespace WaiterAndroid.UI.SeedWork;

/// <summary>
/// A page shown as a sheet over the screen: its layout is bound to the view model, and back or a
/// tap outside closes it.
/// </summary>
public abstract class BottomSheetDialogFragment<T> : MvxDialogFragment<T> where T : class, IMvxViewModel
{
    protected abstract int LayoutId { get; }

    public override Dialog OnCreateDialog(Bundle? savedInstanceState) => new BottomSheetDialog(Activity!);

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);
        return this.BindingInflate(LayoutId, null);
    }

    public sealed override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        OnViewCreated(savedInstanceState);
    }

    public virtual void OnViewCreated(Bundle? savedInstanceState)
    {
    }

    public TView FindViewById<TView>(int id) where TView : View => View?.FindViewById<TView>(id) ?? throw new Exception($"No view of type '{typeof(TView).FullName}' exists for id '{id}'.");
}
