// Stand-in for the Android SDK (no Android here): Android.Runtime's interop types. Its tiny types share this file.
namespace Android.Runtime;

/// <summary>How a wrapper takes over a Java reference; the stand-in keeps no references.</summary>
public enum JniHandleOwnership
{
    DoNotTransfer = 0,
    TransferLocalRef = 1,
    TransferGlobalRef = 2,
}

/// <summary>Keeps members from the linker; the stand-in links nothing.</summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class PreserveAttribute : Attribute
{
    public bool AllMembers { get; set; }

    public bool Conditional { get; set; }
}
