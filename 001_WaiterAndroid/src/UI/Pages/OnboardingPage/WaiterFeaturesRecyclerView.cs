/*
 * Vertical onboarding list in which every feature item is inflated from view_waiter_feature_item.
 * A LinearLayoutManager stacks the items top to bottom.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using WaiterAndroid.Extensions;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.OnboardingPage
{
    public class WaiterFeaturesRecyclerView : AppRecyclerView
    {
        public WaiterFeaturesRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetLayoutManager(new LinearLayoutManager(Context));
        }

        protected override AppRecyclerViewAdapter CreateAdapter()
        {
            // The adapter uses a default template selector, so every item shares one layout and
            // there is a single view type.
            return new AppRecyclerViewAdapter
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.view_waiter_feature_item)
            };
        }
    }
}
