using Android.OS;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;

namespace WaiterAndroid.UI.SeedWork;

/// <summary>
/// A screen of its own: its layout is inflated with its bindings, and back goes through
/// HandleBackPressed first.
/// </summary>
public abstract class AppActivity<T> : MvxActivity<T> where T : class, IMvxViewModel
{
    protected abstract int LayoutId { get; }

    protected override void OnCreate(Bundle? bundle)
    {
        base.OnCreate(bundle);
        SetContentView(this.BindingInflate(LayoutId, null));
        OnBackPressedDispatcher.AddCallback(this, new AppBackPressedCallback(this, HandleBackPressed));
    }

    /// <summary>
    /// True when the screen consumed the back press.
    /// </summary>
    protected virtual bool HandleBackPressed() => false;
}
