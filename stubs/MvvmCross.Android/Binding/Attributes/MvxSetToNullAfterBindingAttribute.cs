// Stand-in for MvvmCross (not served here): marks a view property that bindings set back to null when they end.
namespace MvvmCross.Binding.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public sealed class MvxSetToNullAfterBindingAttribute : Attribute
{
}
