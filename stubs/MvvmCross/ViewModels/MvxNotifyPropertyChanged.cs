// Stand-in for MvvmCross (not served here): base for observable objects, with SetProperty and change notification.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MvvmCross.ViewModels;

public abstract class MvxNotifyPropertyChanged : IMvxNotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>Raises the change synchronously on the calling thread; the Task is already complete.</summary>
    public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(whichProperty));
        return Task.CompletedTask;
    }

    /// <summary>An empty property name tells listeners that every property may have changed.</summary>
    public Task RaiseAllPropertiesChanged() => RaisePropertyChanged(string.Empty);

    /// <summary>Stores the value and raises PropertyChanged when it differs from the stored one.</summary>
    protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = "")
    {
        if (EqualityComparer<T>.Default.Equals(storage, value))
        {
            return false;
        }

        storage = value;
        RaisePropertyChanged(propertyName);
        return true;
    }

    /// <summary>As SetProperty, then runs afterAction when the value changed.</summary>
    protected bool SetProperty<T>(ref T storage, T value, Action afterAction, [CallerMemberName] string propertyName = "")
    {
        if (!SetProperty(ref storage, value, propertyName))
        {
            return false;
        }

        afterAction();
        return true;
    }
}
