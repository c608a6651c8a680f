/*
 * MvvmCross value converters for the orders page: one flags fast-food orders, the other maps a
 * FilterType to and from its integer value.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrdersPage;

public class IsFastFoodOrderConverter : MvxValueConverter<Order, bool>
{
    protected override bool Convert(Order order, Type targetType, object? parameter, CultureInfo culture)
    {
        return order is FastFoodOrder;
    }
}

public class FilterTypeToIntConverter : MvxValueConverter<FilterType, int>
{
    protected override int Convert(FilterType value, Type targetType, object? parameter, CultureInfo culture)
        => (int) value;

    /// <summary>
    /// There is no range check, so an int that matches no FilterType member becomes an unnamed enum
    /// value.
    /// </summary>
    protected override FilterType ConvertBack(int value, Type targetType, object? parameter, CultureInfo culture)
        => (FilterType) value;
}
