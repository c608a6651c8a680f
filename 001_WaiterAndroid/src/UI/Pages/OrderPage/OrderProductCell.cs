using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding;
using Waiter.Mobile.Core.UI.Pages.OrderPage.Converters;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Shared.Resources;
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
            var amount = view.FindViewById<TextView>(Resource.Id.item_amount);
            set.Bind(amount).To(x => x.Amount);
            set.Bind(amount).For(x => x.BindClick()).To(x => x.AmountClickCommand);
            set.Bind(view.FindViewById<TextView>(Resource.Id.item_modifiers)).To(x => x.Modifiers);
            set.Bind(view.FindViewById<TextView>(Resource.Id.item_price)).To(x => x.TimeOrPrice);
            // The marking sign of a marked dish; a tap scans its code.
            var markingSign = view.FindViewById<ImageView>(Resource.Id.item_marking_sign);
            set.Bind(markingSign).For(x => x.BindVisible()).To(x => x.MarkingCodeState).WithConversion<MarkingCodeStateIsMarkedConverter>();
            set.Bind(markingSign).For(x => x.BindClick()).To(x => x.MarkingSignClickCommand);

            var course = view.FindViewById<TextView>(Resource.Id.item_course)!;
            set.Bind(course).To(x => x.Course.Name);
            set.Bind(course).For(x => x.BindVisible()).To(x => x.IsCourseVisible);
            course.SetOnClickListener(new OrderItemCoursesPopupMenu(() => (IObservableItem)viewHolder.DataContext!));

            var status = view.FindViewById<TextView>(Resource.Id.item_status);
            set.Bind(status).To(x => x.Status).WithConversion<OrderItemStatusToTextConverter>();
            set.Bind(status).For(x => x.BindVisible()).To(x => x.Status).WithConversion<OrderItemStatusToVisibilityValueConverter>();
            // A tap on a printed dish's status serves it, or takes a served one back.
            status.Click += (_, _) => (Item(viewHolder) as ObservableOrderProduct)?.ServeCommand.Execute();

            var comment = view.FindViewById<TextView>(Resource.Id.item_comment)!;
            comment.Hint = Translate.Comment;
            set.Bind(comment).To(x => x.Comment);
            comment.Click += (_, _) => Item(viewHolder).EditComment();

            // The listener reads DataContext at click time, so a recycled row acts on the item it shows now.
            view.FindViewById<ImageButton>(Resource.Id.item_menu_btn)!
                .SetOnClickListener(new OrderItemMenuClickListener(() => (IObservableItem)viewHolder.DataContext!));
        }

        /// <summary>
        /// The item the row shows now, read at click time as the row may have been recycled.
        /// </summary>
        private static IObservableItem Item(AsyncRecyclerViewHolder viewHolder) => (IObservableItem)viewHolder.DataContext!;
    }
}
