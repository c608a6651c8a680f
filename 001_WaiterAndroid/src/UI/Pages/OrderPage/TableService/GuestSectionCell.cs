/*
 * Recycler cell for one guest section of a table-service order, binding an ObservableGuestSection
 * to the cell_guest_section layout through an MvvmCross binding set. Background, name colour and
 * menu icon tint all follow IsSelected via converters. The move label is shown only in action mode
 * and runs MoveToThisGuestCommand when tapped, while the menu button is shown when IsMenuVisible
 * is set.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Platforms.Android.Binding;
using WaiterAndroid.UI.SeedWork;
using WaiterAndroid.UI.SeedWork.RecyclerView;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Mobile.Core.UI.ValueConverters;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    public class GuestSectionCell : AsyncCell
    {
        public GuestSectionCell(Context context) : base(context, Resource.Dimension.guest_section_padding)
        {
        }
        
        public override int LayoutId => Resource.Layout.cell_guest_section;

        public override void BindViews(View view, AsyncRecyclerViewHolder viewHolder)
        {
            // The using disposes the binding set at the end of the method, and disposing an
            // MvvmCross binding set applies all the bindings declared below.
            using var bindingSet = CreateBindingSet<ObservableGuestSection>(viewHolder);
            
            var container = view.FindViewById<ConstraintLayout>(Resource.Id.guest_view);
            bindingSet
                .Bind(container)
                .For("BackgroundColor")
                .To(x => x.IsSelected)
                .WithConversion<ActiveSectionToBackgroundColorConverter>();
            
            var title = view.FindViewById<TextView>(Resource.Id.text_view_guest_name);
            bindingSet.Bind(title).To(x => x.Name);
            bindingSet.Bind(title).For("TextColor").To(x => x.IsSelected).WithConversion<ActiveSectionToTextColorConverter>();
            
            var subtotal = view.FindViewById<TextView>(Resource.Id.item_cost);
            bindingSet.Bind(subtotal).To(x => x.Subtotal).WithConversion<DecimalToCurrencyConverter>();
            
            var moveTextView = view.FindViewById<TextView>(Resource.Id.move_text_view);
            bindingSet.Bind(moveTextView).To(x => x.MoveText);
            bindingSet.Bind(moveTextView).For(x => x.BindClick()).To(x => x.MoveToThisGuestCommand);
            bindingSet.Bind(moveTextView).For(x => x.BindVisible()).To(x => x.IsActionMode);

            var menuImageBtn = view.FindViewById<ImageButton>(Resource.Id.menu_img_btn);
            
            // The listener gets a lambda rather than the section itself, so it reads the holder's
            // current DataContext at click time. That way it still targets the right guest after
            // the holder is recycled and rebound.
            menuImageBtn.SetOnClickListener(new GuestMenuClickListener(() => viewHolder.DataContext as ObservableGuestSection));
            bindingSet.Bind(menuImageBtn).For(x => x.BindVisible()).To(x => x.IsMenuVisible);
            bindingSet.Bind(menuImageBtn).For("ImageViewTint").To(x => x.IsSelected).WithConversion<ActiveSectionToTextColorConverter>();
        }
    }
}
