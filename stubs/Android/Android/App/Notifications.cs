// Stand-in for the Android SDK (no Android here): android.app notifications; the manager keeps what is posted for
// Phone.Notifications. Its tiny types share this file.
using Android.Content;
using Android.Media;

namespace Android.App;

public class NotificationManager : Java.Lang.Object
{
    private readonly List<PostedNotification> _posted = new();
    private readonly Dictionary<string, NotificationChannel> _channels = new();

    internal static NotificationManager Phone { get; } = new();

    internal IReadOnlyList<PostedNotification> Posted
    {
        get
        {
            lock (_posted)
            {
                return _posted.ToList();
            }
        }
    }

    public void CreateNotificationChannel(NotificationChannel channel)
    {
        lock (_posted)
        {
            _channels[channel.Id] = channel;
        }
    }

    public void Notify(int id, Notification notification) => Notify(null, id, notification);

    /// <summary>Replaces a posted notification of the same tag and id.</summary>
    public void Notify(string? tag, int id, Notification notification)
    {
        lock (_posted)
        {
            _posted.RemoveAll(p => p.Tag == tag && p.Id == id);
            _posted.Add(new PostedNotification(tag, id, notification));
        }
    }

    public void Cancel(string? tag, int id)
    {
        lock (_posted)
        {
            _posted.RemoveAll(p => p.Tag == tag && p.Id == id);
        }
    }
}

/// <summary>A notification the app posted and the user has not dismissed (the stand-in's own record).</summary>
public sealed record PostedNotification(string? Tag, int Id, Notification Notification);

/// <summary>What a NotificationCompat.Builder was given.</summary>
public class Notification : Java.Lang.Object
{
    public string? ChannelId { get; internal init; }

    public string? Title { get; internal init; }

    public string? Text { get; internal init; }

    /// <summary>The lines of an inbox style.</summary>
    public IReadOnlyList<string> Lines { get; internal init; } = [];

    public string? Group { get; internal init; }

    public bool IsGroupSummary { get; internal init; }

    public bool AutoCancel { get; internal init; }

    public PendingIntent? ContentIntent { get; internal init; }

    public int SmallIcon { get; internal init; }

    /// <summary>Posted without sound or vibration.</summary>
    public bool Silent { get; internal init; }
}

public class NotificationChannel : Java.Lang.Object
{
    public NotificationChannel(string id, string? name, NotificationImportance importance)
    {
        Id = id;
        Name = name;
        Importance = importance;
    }

    public string Id { get; }

    public string? Name { get; }

    public NotificationImportance Importance { get; }

    public NotificationVisibility LockscreenVisibility { get; set; }

    /// <summary>Sound and vibration are hardware: nothing happens.</summary>
    public void EnableVibration(bool vibration)
    {
    }

    public void SetSound(Android.Net.Uri? sound, AudioAttributes? audioAttributes)
    {
    }

    public void SetVibrationPattern(long[]? pattern)
    {
    }
}

public enum NotificationImportance
{
    None = 0,
    Min = 1,
    Low = 2,
    Default = 3,
    High = 4,
    Max = 5,
}

public enum NotificationVisibility
{
    Secret = -1,
    Private = 0,
    Public = 1,
}

[Flags]
public enum NotificationDefaults
{
    Sound = 1,
    Vibrate = 2,
    Lights = 4,
    All = -1,
}

/// <summary>An intent to start later, e.g. when the user taps a notification (Phone.TapNotification).</summary>
public sealed class PendingIntent : Java.Lang.Object
{
    private PendingIntent(Intent intent) => Intent = intent;

    internal Intent Intent { get; }

    public static PendingIntent GetActivity(Context? context, int requestCode, Intent intent, PendingIntentFlags flags) => new(intent);
}

[Flags]
public enum PendingIntentFlags
{
    Immutable = 0x4000000,
    UpdateCurrent = 0x8000000,
}
