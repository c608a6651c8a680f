// Stand-in for MvvmCross' Android platform (not served here): the platform's own target bindings. They share this file.
using System.Collections;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.DroidX.RecyclerView;

namespace MvvmCross.Platforms.Android.Binding.Target;

public static class MvxAndroidTargetBindings
{
    /// <summary>Text (two-way on an EditText), Hint, Click, DrawableId, Visible, Visibility, Enabled, Checked (two-way), ItemsSource, ItemClick; default targets Text, Click (Button), Checked, ItemsSource.</summary>
    public static void Register(IMvxTargetBindingFactoryRegistry registry)
    {
        // Only these ten targets are registered. MvvmCross' Android setup registers many more,
        // such as LongClick on a View, so any other target named in local:MvxBind has no platform
        // binding here.
        registry.RegisterCustomBindingFactory<TextView>("Text", view => new TextBinding(view));
        registry.RegisterCustomBindingFactory<TextView>("Hint", view => new PropertyBinding<TextView, string?>(view, (v, hint) => v.Hint = hint));
        registry.RegisterCustomBindingFactory<View>("Click", view => new ClickBinding(view));
        registry.RegisterCustomBindingFactory<View>("Visible", view => new PropertyBinding<View, bool>(view, (v, visible) => v.Visibility = visible ? ViewStates.Visible : ViewStates.Gone));
        registry.RegisterCustomBindingFactory<View>("Visibility", view => new PropertyBinding<View, ViewStates>(view, (v, visibility) => v.Visibility = visibility));
        registry.RegisterCustomBindingFactory<View>("Enabled", view => new PropertyBinding<View, bool>(view, (v, enabled) => v.Enabled = enabled));
        registry.RegisterCustomBindingFactory<CompoundButton>("Checked", view => new CheckedBinding(view));
        registry.RegisterCustomBindingFactory<ImageView>("DrawableId", view => new PropertyBinding<ImageView, int>(view, (v, id) => v.SetImageResource(id)));
        registry.RegisterCustomBindingFactory<MvxRecyclerView>("ItemsSource", view => new PropertyBinding<MvxRecyclerView, IEnumerable?>(view, (v, items) => v.ItemsSource = items));
        registry.RegisterCustomBindingFactory<MvxRecyclerView>("ItemClick", view => new PropertyBinding<MvxRecyclerView, ICommand?>(view, (v, command) => v.ItemClick = command));
        registry.RegisterDefaultTargetName<TextView>("Text");
        registry.RegisterDefaultTargetName<Button>("Click");
        registry.RegisterDefaultTargetName<CompoundButton>("Checked");
        registry.RegisterDefaultTargetName<MvxRecyclerView>("ItemsSource");
    }

    private sealed class PropertyBinding<TTarget, TValue>(TTarget target, Action<TTarget, TValue> set) : MvxAndroidTargetBinding<TTarget, TValue>(target)
        where TTarget : class
    {
        protected override void SetValueImpl(TTarget target, TValue value) => set(target, value);
    }

    /// <summary>Runs the command on a click when it can execute.</summary>
    private sealed class ClickBinding : MvxAndroidTargetBinding<View, ICommand?>
    {
        private ICommand? _command;

        public ClickBinding(View view)
            : base(view)
            => view.Click += OnClick;

        /// <summary>
        /// This binding only stores the command. MvvmCross' click binding also follows the
        /// command's CanExecuteChanged and sets the view's Enabled from CanExecute, which this stub
        /// leaves alone.
        /// </summary>
        protected override void SetValueImpl(View target, ICommand? value) => _command = value;

        protected override void Dispose(bool isDisposing) => Target.Click -= OnClick;

        private void OnClick(object? sender, EventArgs e)
        {
            if (_command?.CanExecute(null) == true)
            {
                _command.Execute(null);
            }
        }
    }

    /// <summary>Two-way on an EditText: typed text goes back to the source.</summary>
    private sealed class TextBinding : MvxAndroidTargetBinding<TextView, string?>
    {
        private bool _setting;

        public TextBinding(TextView view)
            : base(view)
            => view.AfterTextChanged += OnAfterTextChanged;

        public override MvxBindingMode DefaultMode => Target is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        protected override void SetValueImpl(TextView target, string? value)
        {
            _setting = true;
            try
            {
                target.Text = value;
            }
            finally
            {
                _setting = false;
            }
        }

        protected override void Dispose(bool isDisposing) => Target.AfterTextChanged -= OnAfterTextChanged;

        private void OnAfterTextChanged(object? sender, global::Android.Text.AfterTextChangedEventArgs e)
        {
            if (!_setting)
            {
                FireValueChanged(Target.Text);
            }
        }
    }

    private sealed class CheckedBinding : MvxAndroidTargetBinding<CompoundButton, bool>
    {
        private bool _setting;

        public CheckedBinding(CompoundButton view)
            : base(view)
            => view.CheckedChange += OnCheckedChange;

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(CompoundButton target, bool value)
        {
            _setting = true;
            try
            {
                target.Checked = value;
            }
            finally
            {
                _setting = false;
            }
        }

        protected override void Dispose(bool isDisposing) => Target.CheckedChange -= OnCheckedChange;

        private void OnCheckedChange(object? sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (!_setting)
            {
                FireValueChanged(e.IsChecked);
            }
        }
    }
}
