// Stand-in for the Android SDK (no Android here): android.app.AlertDialog; its title, message and buttons are views a host can read and tap.
using Android.Content;
using Android.Widget;

namespace Android.App;

public class AlertDialog : Dialog
{
    protected AlertDialog(Context context)
        : base(context)
    {
    }

    public class Builder : Java.Lang.Object
    {
        private readonly Context _context;
        private readonly List<(int Which, string Text, EventHandler<DialogClickEventArgs>? Handler)> _buttons = new();
        private string? _title;
        private string? _message;
        private bool _cancelable = true;
        private IDialogInterfaceOnCancelListener? _cancelListener;

        /// <summary>
        /// A null context falls back to the booted application here, unlike Android, whose builder
        /// needs a real context to resolve its theme.
        /// </summary>
        public Builder(Context? context) => _context = context ?? Application.Context;

        public Builder SetTitle(string? title)
        {
            _title = title;
            return this;
        }

        public Builder SetMessage(string? message)
        {
            _message = message;
            return this;
        }

        public Builder SetCancelable(bool cancelable)
        {
            _cancelable = cancelable;
            return this;
        }

        public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener? listener)
        {
            _cancelListener = listener;
            return this;
        }

        public Builder SetPositiveButton(string? text, EventHandler<DialogClickEventArgs>? handler) => AddButton(-1, text, handler);

        public Builder SetNegativeButton(string? text, EventHandler<DialogClickEventArgs>? handler) => AddButton(-2, text, handler);

        public Builder SetNeutralButton(string? text, EventHandler<DialogClickEventArgs>? handler) => AddButton(-3, text, handler);

        /// <summary>
        /// Title (android.R.id.title), message (android.R.id.message), then the buttons (button1 positive, button2
        /// negative, button3 neutral); a tap on one runs its handler and dismisses the dialog.
        /// </summary>
        public AlertDialog Create()
        {
            var dialog = new AlertDialog(_context);
            var layout = new LinearLayout(_context);
            if (_title != null)
            {
                layout.AddView(new TextView(_context) { Id = 0x01020016, Text = _title });
            }

            if (_message != null)
            {
                layout.AddView(new TextView(_context) { Id = 0x0102000b, Text = _message });
            }

            foreach (var (which, text, handler) in _buttons.OrderBy(b => -b.Which))
            {
                var button = new Button(_context) { Id = 0x01020019 - which - 1, Text = text };
                button.Click += (_, _) =>
                {
                    handler?.Invoke(dialog, new DialogClickEventArgs(which));
                    dialog.Dismiss();
                };
                layout.AddView(button);
            }

            dialog.SetContentView(layout);
            dialog.SetCancelable(_cancelable);
            dialog.SetOnCancelListener(_cancelListener);
            return dialog;
        }

        public AlertDialog Show()
        {
            var dialog = Create();
            dialog.Show();
            return dialog;
        }

        private Builder AddButton(int which, string? text, EventHandler<DialogClickEventArgs>? handler)
        {
            _buttons.RemoveAll(b => b.Which == which);
            _buttons.Add((which, text ?? string.Empty, handler));
            return this;
        }
    }
}
