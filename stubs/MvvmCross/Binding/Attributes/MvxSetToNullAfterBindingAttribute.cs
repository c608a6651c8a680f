// Stand-in for MvvmCross (not served here): marks a view property that bindings clear when the view goes; nothing reads it here.
namespace MvvmCross.Binding.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public sealed class MvxSetToNullAfterBindingAttribute : Attribute
{
}
