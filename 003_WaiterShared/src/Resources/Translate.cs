namespace Waiter.Shared.Resources;

/// <summary>
/// The app's strings, in English. Keys with {0} are string.Format formats.
/// </summary>
public static class Translate
{
    public static string Order => "Order";
    public static string TableWithNumber => "Table {0}";
}
