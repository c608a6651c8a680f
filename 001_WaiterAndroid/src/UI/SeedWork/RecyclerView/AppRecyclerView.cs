/*
 * Provides a base RecyclerView whose bindable items source and click commands forward to an
 * adapter each subclass creates. All instances share one static recycled-view pool, which is
 * cleared when a view attaches to a window, and detaching removes the layout manager's child
 * views. Grid layouts get per-cell animation parameters, and a scroller with halved speed is
 * declared alongside.
 */
using System.Collections;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views.Animations;
using AndroidX.RecyclerView.Widget;
using WaiterAndroid.UI.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;

namespace WaiterAndroid.UI.SeedWork.RecyclerView
{
    public abstract class AppRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        protected readonly AppRecyclerViewAdapter _adapter;
        /// <summary>
        /// Static, so every AppRecyclerView in the process takes views from and returns views to
        /// the same pool.
        /// </summary>
        private static readonly UnlimitedRecycledViewPool _unlimitedRecycledViewPool = new UnlimitedRecycledViewPool();
        
        protected abstract AppRecyclerViewAdapter CreateAdapter();

        /// <summary>
        /// Reads and writes go straight to the adapter, and MvvmCross sets this property to null
        /// when the binding is torn down.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IList ItemsSource
        {
            get => _adapter.ItemsSource;
            set => _adapter.ItemsSource = value;
        }
        
        [MvxSetToNullAfterBinding]
        public ICommand? ItemClick
        {
            get => _adapter.ItemClick;
            set => _adapter.ItemClick = value;
        }
        
        [MvxSetToNullAfterBinding]
        public ICommand? ItemLongClick
        {
            get => _adapter.ItemLongClick;
            set => _adapter.ItemLongClick = value;
        }

        public AppRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs, 0)
        {
            SetRecycledViewPool(_unlimitedRecycledViewPool);
            // The adapter is created once here and never replaced, and the forwarding properties
            // above depend on it.
            SetAdapter(_adapter = CreateAdapter());
        }

        public override void SetLayoutManager(LayoutManager layout)
        {
            base.SetLayoutManager(layout);
            
            RecycleChildrenOnDetach(layout);
        }

        private static void RecycleChildrenOnDetach(LayoutManager layout)
        {
            if (layout is LinearLayoutManager linearLayoutManager)
            {
                linearLayoutManager.RecycleChildrenOnDetach = true;
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Because the pool is shared, clearing it discards cached views for all instances, not
            // just this one.
            GetRecycledViewPool().Clear();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            RemoveAllRecyclerViews();
        }

        private void RemoveAllRecyclerViews()
        {
            GetLayoutManager()?.RemoveAllViews();
        }

        /// <summary>
        /// Grid cells are numbered from the last item backwards, so the final item always lands in
        /// the last row and column. For example, with count 6, three spans and index 4, RowsCount
        /// is 2 and invertedIndex is 1, giving Column 2-1=1 and Row 1-0=1.
        /// </summary>
        protected override void AttachLayoutAnimationParameters
        (Android.Views.View? child, Android.Views.ViewGroup.LayoutParams layoutParams, int index, int count)
        {
            if (GetAdapter() != null && GetLayoutManager() is GridLayoutManager layoutManager)
            {
                var animationParameters = (layoutParams.LayoutAnimationParameters is
                    GridLayoutAnimationController.AnimationParameters gridLayoutAnimationParam)

                    ? gridLayoutAnimationParam
                    : new GridLayoutAnimationController.AnimationParameters();

                layoutParams.LayoutAnimationParameters = animationParameters;

                animationParameters.Count = count;
                animationParameters.Index = index;

                var columns = layoutManager.SpanCount;
                animationParameters.ColumnsCount = columns;
                animationParameters.RowsCount = count / columns;

                int invertedIndex = count - 1 - index;
                animationParameters.Column = columns - 1 - (invertedIndex % columns);
                animationParameters.Row = animationParameters.RowsCount - 1 - invertedIndex / columns;
            }
            else
            {
                base.AttachLayoutAnimationParameters(child, layoutParams, index, count);
            }
        }

        /// <summary>
        /// Acts only when the view is gone, passing it through the invisible state for 350 ms
        /// before it is shown. As an async void method, callers cannot await it.
        /// </summary>
        protected async void ShowRecyclerView()
        {
            if (this.IsGone())
            {
                this.SetInvisible();
                await Task.Delay(350);
                this.SetVisible();
            }
        }
    }
    
    public class AppSmoothScroller : LinearSmoothScroller
    {
        public AppSmoothScroller(Context context) : base(context)
        {
        }
        
        /// <summary>
        /// The base value is milliseconds per pixel, so doubling it makes smooth scrolls take twice
        /// as long.
        /// </summary>
        protected override float CalculateSpeedPerPixel(DisplayMetrics displayMetrics)
            => base.CalculateSpeedPerPixel(displayMetrics) * 2;
    }
}
