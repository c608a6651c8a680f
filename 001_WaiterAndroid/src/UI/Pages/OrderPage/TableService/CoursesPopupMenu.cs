/*
 * Base for popup menus that list courses. CreatePopupMenu adds one entry per course, each with its
 * own click listener, and gives it either a tinted icon or a padded title so that entries without
 * an icon line up with those that have one. Subclasses decide which course gets an icon, what a
 * click does and when OnClick opens the menu, and the popup is returned without being shown.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using AndroidX.AppCompat.Widget;
using System.Collections.Generic;
using Waiter.Mobile.Core.UI.Pages.OrderPage;
using WaiterAndroid.Extensions;
using WaiterAndroid.UI.Extensions;

namespace WaiterAndroid.UI.Pages.OrderPage.TableService
{
    public abstract class CoursesPopupMenu : Java.Lang.Object, View.IOnClickListener
    {
        protected const int _menuItemIcon = Resource.Drawable.menu_item_icon;

        protected static void AddTitleMargin(Context context, IMenuItem menuItem)
        {
            var icon = GetIcon(context);
            var transparentIcon = new ColorDrawable();
            transparentIcon.SetBounds(0, 0, icon.IntrinsicWidth, icon.IntrinsicHeight);
            var imageSpan = new ImageSpan(transparentIcon);
            // A leading space is prepended and then covered by an image span of a transparent
            // drawable sized like the real icon, e.g. a 24x24 icon leaves a blank 24x24 gap before
            // the title.
            var sb = new SpannableStringBuilder(" " + menuItem.TitleFormatted);
            sb.SetSpan(imageSpan, start: 0, end: 1, default(SpanTypes));
            menuItem.SetTitle(sb);
        }

        public PopupMenu CreatePopupMenu(View view, IReadOnlyList<Course> courses)
        {
            var popup = new PopupMenu(view.Context, view)
                .SetForceShowIcons();

            foreach (var course in courses)
            {
                var menuItem = popup.Menu.Add(course.Name)
                                          .SetOnMenuItemClickListener(GetOnClickListener(course));

                if (HasIcon(course))
                {
                    var icon = GetIcon(view.Context);
                    menuItem.SetIcon(icon);
                }
                else
                {
                    AddTitleMargin(view.Context, menuItem);
                }
            }

            return popup;
        }

        private static Drawable GetIcon(Context context)
        {
            // With a null context both lookups yield null, the tint is skipped and null is
            // returned.
            var icon = context?.CompatGetDrawable(_menuItemIcon);
            var color = context?.CompatGetColor(Resource.Color.menu_icon_color);

            if (color is not null && icon is not null)
            {
                icon.SetTint(color.Value);
            }

            return icon;
        }

        public abstract void OnClick(View v);

        protected abstract IMenuItemOnMenuItemClickListener GetOnClickListener(Course course);

        protected abstract bool HasIcon(Course course);
    }
}
