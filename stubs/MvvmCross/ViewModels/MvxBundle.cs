// Stand-in for MvvmCross (not served here): a dictionary-backed IMvxBundle.
namespace MvvmCross.ViewModels;

public class MvxBundle : IMvxBundle
{
    public MvxBundle(IDictionary<string, string>? data = null) => Data = data ?? new Dictionary<string, string>();

    public IDictionary<string, string> Data { get; }
}
