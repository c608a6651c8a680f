/*
 * Decides whether an order product still needs extras chosen before ordering, by checking sizes,
 * group modifiers and simple modifiers against the menu. The size check runs first and may assign
 * the default size as a side effect.
 */
using System.Linq;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application;

public static class OrderProductExtensions
{
    public static bool ExtrasRequired(this OrderProduct orderProduct, Menu menu)
    {
        return SizeRequired() || GroupModifiersRequired() || SimpleModifiersRequired();

        bool GroupModifiersRequired()
        {
            foreach (ModifierGroupChild g in menu.GetGroupModifiers(orderProduct.Product).Where(x => x.MinAmount > 0))
            {
                // A group is unmet when its default amounts together fall short of its minimum.
                if (g.Items.Sum(x => x.DefaultAmount) < g.MinAmount)
                {
                    return true;
                }
            }

            return false;
        }

        bool SimpleModifiersRequired()
        {
            return menu.GetSimpleModifiers(orderProduct.Product).Any(m => m.MinAmount > 0 && m.DefaultAmount == 0);
        }

        bool SizeRequired()
        {
            var sizes = menu.GetSizes(orderProduct.Product).ToList();
            // An unset size is filled with the menu's default, so a product that has a default
            // size needs no size choice.
            orderProduct.Size ??= sizes.FirstOrDefault(x => x.IsDefault);
            return sizes.Count != 0 && orderProduct.Size == null;
        }
    }
}
