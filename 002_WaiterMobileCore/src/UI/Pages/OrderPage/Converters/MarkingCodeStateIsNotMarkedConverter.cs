using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.Converters
{
    /// <summary>
    /// Returns true if passed MarkingCodeState is MarkingCodeState.NotMarked
    /// Otherwise returns false
    /// </summary>
    public class MarkingCodeStateIsNotMarkedConverter
        : MvxValueConverter<MarkingCodeState, bool>
    {
        /// <summary>
        /// Inverse of MarkingCodeStateIsMarkedConverter. Only NotMarked gives true, and every other
        /// state gives false.
        /// </summary>
        protected override bool Convert(MarkingCodeState state, Type targetType, object parameter, CultureInfo culture)
        {
            return state == MarkingCodeState.NotMarked;
        }
    }
}
