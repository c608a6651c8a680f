// Stand-in for MvvmCross (not served here): string key/value state that a view model saves and restores.
namespace MvvmCross.ViewModels;

public interface IMvxBundle
{
    IDictionary<string, string> Data { get; }
}
