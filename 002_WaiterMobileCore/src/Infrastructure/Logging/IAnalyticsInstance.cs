namespace Waiter.Mobile.Core.Infrastructure.Logging;

/// <summary>
/// The analytics backend that the platform plugs into <see cref="Analytics.AppAnalytics"/>.
/// </summary>
public interface IAnalyticsInstance
{
    void LogEvent(string eventName, Dictionary<object, object> parameters);

    void SetUserId(string userId);

    void ClearUserId();

    void SetUserProperty(string name, string value);

    void AddCrashLog(string message);
}
