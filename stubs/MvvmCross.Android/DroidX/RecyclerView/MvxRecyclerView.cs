// Stand-in for MvvmCross' AndroidX RecyclerView support (not served here): a RecyclerView bound to a collection.
using System.Collections;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace MvvmCross.DroidX.RecyclerView;

/// <summary>Items use the layout of local:MvxItemTemplate="@layout/x" unless another template selector is set.</summary>
public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
{
    public MvxRecyclerView(Context context, IAttributeSet? attrs)
        : this(context, attrs, 0, new MvxRecyclerAdapter())
    {
    }

    public MvxRecyclerView(Context context, IAttributeSet? attrs, int defStyle, MvxRecyclerAdapter adapter)
        : base(context, attrs, defStyle)
    {
        // Only local:MvxItemTemplate is read. MvvmCross' view also accepts a
        // local:MvxTemplateSelector attribute naming a selector type, which this stub ignores.
        adapter.ItemTemplateSelector ??= new MvxDefaultTemplateSelector(attrs?.GetAttributeResourceValue(null, "MvxItemTemplate", 0) ?? 0);
        SetLayoutManager(new LinearLayoutManager(context));
        SetAdapter(adapter);
    }

    /// <summary>Setting another adapter moves the items source and commands over to it.</summary>
    public new MvxRecyclerAdapter? Adapter
    {
        get => GetAdapter() as MvxRecyclerAdapter;
        set
        {
            var old = Adapter;
            if (value != null && old != null)
            {
                (value.ItemClick, value.ItemLongClick) = (old.ItemClick, old.ItemLongClick);
                value.ItemTemplateSelector ??= old.ItemTemplateSelector;
                value.ItemsSource = old.ItemsSource;
            }

            SetAdapter(value);
        }
    }

    public IEnumerable? ItemsSource
    {
        get => Adapter?.ItemsSource;
        set => Adapter!.ItemsSource = value;
    }

    public IMvxTemplateSelector? ItemTemplateSelector
    {
        get => Adapter?.ItemTemplateSelector;
        set => Adapter!.ItemTemplateSelector = value;
    }

    public ICommand? ItemClick
    {
        get => Adapter?.ItemClick;
        set => Adapter!.ItemClick = value;
    }

    public ICommand? ItemLongClick
    {
        get => Adapter?.ItemLongClick;
        set => Adapter!.ItemLongClick = value;
    }
}
