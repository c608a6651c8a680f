/*
 * Forwards analytics calls to Firebase Analytics, and user identity and crash log lines to
 * Firebase Crashlytics, converting loosely typed event parameters into an Android Bundle first.
 * The analytics instance comes through the constructor, while Crashlytics is reached through its
 * shared instance.
 */
using Android.OS;
using Firebase.Analytics;
using Firebase.Crashlytics;
using Waiter.Mobile.Core.Infrastructure.Logging;

namespace WaiterAndroid.Infrastructure.Analytics;

public class AnalyticsInstance : IAnalyticsInstance
{
    private readonly FirebaseAnalytics _firebaseAnalytics;

    public AnalyticsInstance(FirebaseAnalytics firebaseAnalytics)
    {
        _firebaseAnalytics = firebaseAnalytics;
    }

    public void LogEvent(string eventName, Dictionary<object, object> parameters)
    {
        var bundle = new Bundle();
        foreach (var parameter in parameters)
        {
            var key = parameter.Key.ToString();
            // Only strings and sequences of objects are copied; values of any other type are left
            // out of the bundle without error.
            switch (parameter.Value)
            {
                case string stringValue:
                    bundle.PutString(key, stringValue);
                    break;
                case IEnumerable<object> enumerableValue:
                    // A sequence becomes a nested bundle holding a string array under the same
                    // key, so key "items" with ["a", "b"] becomes items → { items: ["a", "b"] }.
                    var bundleValues = new Bundle();
                    var values = new List<string>();
                    values.AddRange(enumerableValue.Select(x => x.ToString()!));
                    bundleValues.PutStringArray(key, values.ToArray());
                    bundle.PutBundle(key, bundleValues);
                    break;
            }
        }

        _firebaseAnalytics.LogEvent(eventName, bundle);
    }
    
    public void SetUserId(string userId)
    {   
        _firebaseAnalytics.SetUserId(userId);
        FirebaseCrashlytics.Instance.SetUserId(userId);
    }

    public void ClearUserId()
    {
        // Both services get the same fixed GUID string rather than an empty ID.
        var emptyGuid = Guid.Parse("00000000-0000-0000-0000-000000000001");
        
        _firebaseAnalytics.SetUserId(emptyGuid.ToString());
        FirebaseCrashlytics.Instance.SetUserId(emptyGuid.ToString());
    }

    public void SetUserProperty(string name, string value)
    {
        _firebaseAnalytics.SetUserProperty(name, value);
    }

    public void AddCrashLog(string message)
    {
        FirebaseCrashlytics.Instance.Log(message);
    }
}
