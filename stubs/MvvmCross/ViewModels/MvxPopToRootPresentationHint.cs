// Stand-in for MvvmCross (not served here): asks the view presenter to go back to its root screen.
namespace MvvmCross.ViewModels;

public class MvxPopToRootPresentationHint : MvxPresentationHint
{
}
