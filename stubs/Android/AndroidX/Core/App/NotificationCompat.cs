// Stand-in for AndroidX (no Android here): androidx.core.app.NotificationCompat; its builder holds what is set and builds a Notification.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App;

/// <summary>
/// Only the builder's settings reach the built Notification, and an InboxStyle's lines are all that
/// is kept of any style; the constants carry AndroidX's values.
/// </summary>
public class NotificationCompat : Java.Lang.Object
{
    public const int GroupAlertAll = 0;
    public const int GroupAlertSummary = 1;
    public const int PriorityMax = 2;

    public class Builder : Java.Lang.Object
    {
        private readonly string _channelId;
        private string? _title;
        private string? _text;
        private string? _group;
        private bool _groupSummary;
        private bool _autoCancel;
        private PendingIntent? _contentIntent;
        private int _smallIcon;
        private int _groupAlertBehavior;
        private Style? _style;

        public Builder(Context context, string channelId) => _channelId = channelId;

        public Builder SetContentTitle(string? title) => Set(() => _title = title);

        public Builder SetContentText(string? text) => Set(() => _text = text);

        public Builder SetContentIntent(PendingIntent? intent) => Set(() => _contentIntent = intent);

        public Builder SetAutoCancel(bool autoCancel) => Set(() => _autoCancel = autoCancel);

        public Builder SetGroup(string? groupKey) => Set(() => _group = groupKey);

        public Builder SetGroupSummary(bool isGroupSummary) => Set(() => _groupSummary = isGroupSummary);

        public Builder SetStyle(Style? style) => Set(() => _style = style);

        public Builder SetSmallIcon(int icon) => Set(() => _smallIcon = icon);

        /// <summary>Visibility, priority and defaults are how the phone shows it: kept by no one.</summary>
        public Builder SetVisibility(int visibility) => this;

        public Builder SetGroupAlertBehavior(int groupAlertBehavior) => Set(() => _groupAlertBehavior = groupAlertBehavior);

        public Builder SetPriority(int priority) => this;

        public Builder SetDefaults(int defaults) => this;

        /// <summary>
        /// A style other than InboxStyle is dropped here, whereas AndroidX keeps the style on the
        /// notification.
        /// </summary>
        public Notification Build() => new()
        {
            ChannelId = _channelId,
            Title = _title,
            Text = _text,
            Lines = (_style as InboxStyle)?.Lines.ToList() ?? [],
            Group = _group,
            IsGroupSummary = _groupSummary,
            AutoCancel = _autoCancel,
            ContentIntent = _contentIntent,
            SmallIcon = _smallIcon,
            // A group's child that leaves alerting to the summary loses its sound and vibration.
            Silent = _group != null && !_groupSummary && _groupAlertBehavior == GroupAlertSummary,
        };

        private Builder Set(Action set)
        {
            set();
            return this;
        }
    }

    public abstract class Style : Java.Lang.Object
    {
    }

    public class InboxStyle : Style
    {
        internal List<string> Lines { get; } = new();

        public InboxStyle AddLine(string? line)
        {
            // A null line is kept as an empty one here, whereas AndroidX's InboxStyle skips null
            // lines.
            Lines.Add(line ?? string.Empty);
            return this;
        }
    }
}
