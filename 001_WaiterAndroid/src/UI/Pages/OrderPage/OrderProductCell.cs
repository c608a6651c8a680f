using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding;
using Waiter.Mobile.Core.UI.Pages.OrderPage.Converters;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using WaiterAndroid.UI.MvxBindings;
using WaiterAndroid.UI.Pages.OrderPage.TableService;
using WaiterAndroid.UI.SeedWork;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.OrderPage
{
    /// <summary>
    /// A line of the order (a product or a coperto): name, amount, modifiers, kitchen status, price or print time, and
    /// the item's menu.
    /// </summary>
    public class OrderProductCell : AsyncCell
    {
        public OrderProductCell(Context context) : base(context, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
        {
        }

        public override int LayoutId => Resource.Layout.TableServiceTrackedOrderView;

        public override void BindViews(View view, AsyncRecyclerViewHolder viewHolder)
        {
            using var set = CreateBindingSet<IObservableItem>(viewHolder);

            var name = view.FindViewById<TextView>(Resource.Id.item_name);
            set.Bind(name).To(x => x.Name);
            set.Bind(name).For(OrderItemVmIsDeletedBinding.AttributeName).To(x => x.Deleted);
            set.Bind(view.FindViewById<TextView>(Resource.Id.item_amount)).To(x => x.Amount);
            set.Bind(view.FindViewById<TextView>(Resource.Id.item_modifiers)).To(x => x.Modifiers);
            set.Bind(view.FindViewById<TextView>(Resource.Id.item_price)).To(x => x.TimeOrPrice);

            var course = view.FindViewById<TextView>(Resource.Id.item_course)!;
            set.Bind(course).To(x => x.Course.Name);
            set.Bind(course).For(x => x.BindVisible()).To(x => x.IsCourseVisible);
            course.SetOnClickListener(new OrderItemCoursesPopupMenu(() => (IObservableItem)viewHolder.DataContext!));

            var status = view.FindViewById<TextView>(Resource.Id.item_status);
            set.Bind(status).To(x => x.Status).WithConversion<OrderItemStatusToTextConverter>();
            set.Bind(status).For(x => x.BindVisible()).To(x => x.Status).WithConversion<OrderItemStatusToVisibilityValueConverter>();

            // The listener reads DataContext at click time, so a recycled row acts on the item it shows now.
            view.FindViewById<ImageButton>(Resource.Id.item_menu_btn)!
                .SetOnClickListener(new OrderItemMenuClickListener(() => (IObservableItem)viewHolder.DataContext!));
        }
    }
}
