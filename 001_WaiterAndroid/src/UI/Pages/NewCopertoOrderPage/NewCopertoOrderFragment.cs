/*
 * Bottom-sheet dialog for a new coperto order. It watches its recycler view for child views being
 * added and sets each new item's edit text to HideReturnsTransformationMethod. The subscription is
 * made in OnViewCreated and disposed in OnDestroyView, so it lasts only as long as the view.
 */
using System;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.WeakSubscription;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.NewCopertoOrderPage
{
    public class NewCopertoOrderFragment : BottomSheetDialogFragment<
        Waiter.Mobile.Core.UI.Pages.NewCopertoOrderPage.NewCopertoOrderViewModel>
    {
        /// <summary>
        /// Holds the weak ChildViewAdded subscription from OnViewCreated until OnDestroyView
        /// disposes it.
        /// </summary>
        private IDisposable _childAddSubscription;

        protected override int LayoutId => Resource.Layout.layout_fragment_new_coperto_order;

        public override void OnViewCreated(Bundle savedInstanceState)
        {
            var recyclerView = FindViewById<RecyclerView>(Resource.Id.coperto_recyclerview);
            // WeakSubscribe keeps only a weak reference to the handler, so the recycler view does
            // not hold the fragment alive.
            _childAddSubscription = recyclerView.WeakSubscribe<RecyclerView, ViewGroup.ChildViewAddedEventArgs>(
                nameof(RecyclerView.ChildViewAdded), OnChildViewAdded);
        }

        public override void OnDestroyView()
        {
            _childAddSubscription?.Dispose();

            base.OnDestroyView();
        }

        private void OnChildViewAdded(object sender, ViewGroup.ChildViewAddedEventArgs e)
        {
            if (e.Child != null)
            {
                // Runs for each child the recycler adds. It assumes every item layout contains
                // coperto_item_editText.
                e.Child.FindViewById<EditText>(Resource.Id.coperto_item_editText).TransformationMethod = new HideReturnsTransformationMethod();
            }
        }
    }
}
