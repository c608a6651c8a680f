// Stand-in for MvvmCross (not served here): static access to the app-wide IoC container.
using MvvmCross.IoC;

namespace MvvmCross;

public static class Mvx
{
    /// <summary>Set by the platform setup before the app is initialized.</summary>
    public static IMvxIoCProvider? IoCProvider { get; set; }
}
