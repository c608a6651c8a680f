// Stand-in for MvvmCross (not served here): the direction in which a binding moves values.
namespace MvvmCross.Binding;

public enum MvxBindingMode
{
    /// <summary>The target binding's own default mode.</summary>
    Default,

    /// <summary>From the view model to the view.</summary>
    OneWay,

    /// <summary>Both ways; the view reports its changes through IMvxTargetBinding.ValueChanged.</summary>
    TwoWay,
}
