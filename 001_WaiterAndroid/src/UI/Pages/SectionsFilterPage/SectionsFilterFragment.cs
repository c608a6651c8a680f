/*
 * Cancelable dialog for choosing sections, whose layout is inflated with MvvmCross bindings and
 * whose title and button texts come from translations. The file also holds a vertical recycler
 * view that shows every section item with the item_accordion layout.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Waiter.Mobile.Core.UI.Pages.SectionsFilter;
using Waiter.Shared.Resources;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using AndroidX.RecyclerView.Widget;

namespace WaiterAndroid.UI.Pages.SectionsFilterPage;

[MvxDialogFragmentPresentation(Cancelable = true)]
public class SectionsFilterFragment : MvxDialogFragment<SectionsFilterViewModel>
{
    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        // BindingInflate ties the inflated views to the view model's bindings; with a null root,
        // the view is returned rather than attached to a parent.
        var view = this.BindingInflate(Resource.Layout.fragment_sections_filter, null);
        
        // Texts are set in code after inflation, so they replace any text given in the layout.
        view.FindViewById<TextView>(Resource.Id.title).Text = Translate.select_sections;
        view.FindViewById<Button>(Resource.Id.cancel_button).Text = Translate.Cancel;
        view.FindViewById<Button>(Resource.Id.success_button).Text = Translate.ok;

        return view;
    }
}

public class SectionsRecyclerView : AppRecyclerView
{
    public SectionsRecyclerView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
    {
        SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
    }

    protected override AppRecyclerViewAdapter CreateAdapter()
    {
        return new AppRecyclerViewAdapter
        {
            ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.item_accordion),
        };
    }
}
