/*
 * Recycler cell for a course section header that binds CourseSectionLayout to an
 * ObservableCourseSection. The name strip's background and text colours follow IsSelected through
 * the active-section converters. The start-cooking button takes its visibility, caption and click
 * command from the section.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using WaiterAndroid.UI.Converters;
using WaiterAndroid.UI.SeedWork;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    public class CourseSectionCell : AsyncCell
    {
        public CourseSectionCell(Context context)
            : base(context, Resource.Dimension.course_section_padding)
        {
        }

        public override int LayoutId => Resource.Layout.CourseSectionLayout;

        public override void BindViews(View view, AsyncRecyclerViewHolder viewHolder)
        {
            // The set is disposed when the method returns, which in MvvmCross applies every
            // binding described below; until then each Bind call only records a description.
            using var set = CreateBindingSet<ObservableCourseSection>(viewHolder);

            var nameLayout = view.FindViewById<RelativeLayout>(Resource.Id.name_layout);
            set.Bind(nameLayout)
               .For("BackgroundColor")
               .To(course => course.IsSelected)
               .WithConversion<ActiveSectionToBackgroundColorConverter>();

            var nameTextView = view.FindViewById<TextView>(Resource.Id.section_name);
            set.Bind(nameTextView).To(course => course.Name);
            set.Bind(nameTextView).For("TextColor").To(course => course.IsSelected).WithConversion<ActiveSectionToTextColorConverter>();

            var startCookingButton = view.FindViewById<Button>(Resource.Id.start_cooking_button);
            set.Bind(startCookingButton)
               .For(x => x.BindVisible())
               .To(x => x.IsStartCookingVisible);
            set.Bind(startCookingButton).For(x => x.Text).To(x => x.StartCookingText);
            // With no target property named, a Button binds its click, so tapping runs
            // StartCookingCommand.
            set.Bind(startCookingButton).To(x => x.StartCookingCommand);
        }
    }
}
