/*
 * Shows modifiers as a grid with five columns on tablets and three on other devices. The
 * constructor builds a GridLayoutManager with that column count and gives the same count to a
 * ModifiersRecyclerViewSpanSizeLookup, so the grid and the span rules agree. It then adds a
 * ModifierItemDecoration. The adapter picks each item's layout through ModifiersTemplateSelector.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Microsoft.Maui.Devices;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using WaiterAndroid.UI.Extensions;
using WaiterAndroid.UI.Pages.ModifiersPage.Adapters;
using WaiterAndroid.UI.Pages.ModifiersPage.Template;
using WaiterAndroid.UI.SeedWork.RecyclerView;

namespace WaiterAndroid.UI.Pages.ModifiersPage
{
    public class ModifiersRecyclerView : AppRecyclerView
    {
        private const int _columnsForPhone = 3;
        private const int _columnsForTablet = 5;

        public GridLayoutManager GridLayoutManager { get; }

        public ModifiersRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetLayoutManager(GridLayoutManager =
                new GridLayoutManager(Context, GetColumnsCount()).SpanSizeLookup(
                    new ModifiersRecyclerViewSpanSizeLookup(this, GetColumnsCount())));

            AddItemDecoration(new ModifierItemDecoration(Context));
        }

        protected override AppRecyclerViewAdapter CreateAdapter()
        {
            return new AppRecyclerViewAdapter
            {
                ItemTemplateSelector = new ModifiersTemplateSelector()
            };
        }

        private static int GetColumnsCount()
        {
            // Only DeviceIdiom.Tablet gets five columns; phones and any other idiom get three.
            return DeviceInfo.Idiom == DeviceIdiom.Tablet ? _columnsForTablet : _columnsForPhone;
        }
    }
}
