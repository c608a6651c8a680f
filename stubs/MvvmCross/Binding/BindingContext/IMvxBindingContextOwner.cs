// Stand-in for MvvmCross (not served here): a view (activity, fragment, view holder) that owns a binding context.
namespace MvvmCross.Binding.BindingContext;

public interface IMvxBindingContextOwner
{
    IMvxBindingContext BindingContext { get; set; }
}
