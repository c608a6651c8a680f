// Stand-in for MvvmCross (not served here): base of the hints a view presenter acts on.
namespace MvvmCross.ViewModels;

public abstract class MvxPresentationHint
{
}
