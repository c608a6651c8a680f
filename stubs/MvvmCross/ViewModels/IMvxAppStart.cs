// Stand-in for MvvmCross (not served here): shows the app's first screen once the app is initialized.
namespace MvvmCross.ViewModels;

public interface IMvxAppStart
{
    void Start(object? hint = null);

    Task StartAsync(object? hint = null);
}
