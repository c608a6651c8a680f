using System.Collections;
using MvvmCross.DroidX.RecyclerView;

namespace WaiterAndroid.UI.SeedWork.RecyclerView;

/// <summary>
/// The adapter of the app's lists: a bound list of items; the optional action runs each time the list is given
/// new items.
/// </summary>
public class AppRecyclerViewAdapter : MvxRecyclerAdapter
{
    private readonly Action? _onDataSetChanged;

    public AppRecyclerViewAdapter()
    {
    }

    public AppRecyclerViewAdapter(Action onDataSetChanged) => _onDataSetChanged = onDataSetChanged;

    public new IList ItemsSource
    {
        get => (IList)base.ItemsSource!;
        set
        {
            base.ItemsSource = value;
            _onDataSetChanged?.Invoke();
        }
    }
}
