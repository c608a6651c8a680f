// Stand-in for MvvmCross (not served here): hands out loggers from the factory the setup assigns.
using Microsoft.Extensions.Logging;

namespace MvvmCross.Logging;

public static class MvxLogHost
{
    /// <summary>Assigned by the platform setup; while it is null no logger is given.</summary>
    public static ILoggerFactory? Default { get; set; }

    public static ILogger<T>? GetLog<T>() => Default?.CreateLogger<T>();
}
