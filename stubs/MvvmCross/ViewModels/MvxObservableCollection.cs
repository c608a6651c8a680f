// Stand-in for MvvmCross (not served here): an ObservableCollection with range operations.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace MvvmCross.ViewModels;

public class MvxObservableCollection<T> : ObservableCollection<T>
{
    public MvxObservableCollection()
    {
    }

    public MvxObservableCollection(IEnumerable<T> items)
        : base(items)
    {
    }

    /// <summary>Appends the items and raises one Add change that lists them all.</summary>
    public void AddRange(IEnumerable<T> items)
    {
        CheckReentrancy();
        var added = items.ToList();
        if (added.Count == 0)
        {
            return;
        }

        var startIndex = Count;
        foreach (var item in added)
        {
            Items.Add(item);
        }

        RaiseCountAndIndexerChanged();
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, startIndex));
    }

    /// <summary>Removes count items from index on and raises one Remove change that lists them all.</summary>
    public void RemoveRange(int index, int count)
    {
        CheckReentrancy();
        ArgumentOutOfRangeException.ThrowIfNegative(index);
        ArgumentOutOfRangeException.ThrowIfNegative(count);
        ArgumentOutOfRangeException.ThrowIfGreaterThan(index + count, Count);
        if (count == 0)
        {
            return;
        }

        var removed = this.Skip(index).Take(count).ToList();
        for (var i = 0; i < count; i++)
        {
            Items.RemoveAt(index);
        }

        RaiseCountAndIndexerChanged();
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, index));
    }

    /// <summary>
    /// Removes each of the items that is in the collection and raises one Reset change, as the
    /// removed items need not be next to each other.
    /// </summary>
    public void RemoveItems(IEnumerable<T> items)
    {
        CheckReentrancy();
        var removedAny = false;
        foreach (var item in items.ToList())
        {
            removedAny |= Items.Remove(item);
        }

        if (!removedAny)
        {
            return;
        }

        RaiseCountAndIndexerChanged();
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    private void RaiseCountAndIndexerChanged()
    {
        OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
    }
}
