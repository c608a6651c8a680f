namespace Waiter.Mobile.Core.Infrastructure.Logging;

public static class LogFilesManager
{
    /// <summary>
    /// The log files' folder, in the app's own data folder.
    /// </summary>
    public static string LogsFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Logs");
}
