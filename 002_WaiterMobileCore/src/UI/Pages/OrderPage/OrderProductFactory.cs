/*
 * Builds an order product preloaded with the menu's default modifiers: each simple or group
 * modifier whose default amount is above zero is added with a fresh id.
 */
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage;

public static class OrderProductFactory
{
	public static OrderProduct CreateWithDefaultModifiers(Guid id, Product primaryProduct, Menu menu)
	{
		return new OrderProduct(id, primaryProduct) {
			Modifiers = GetModifiers(primaryProduct, menu)
		};
	}

	private static List<OrderModifier> GetModifiers(Product product, Menu menu)
	{
		var modifiers = new List<OrderModifier>();
		var simpleModifiers = menu.GetSimpleModifiers(product);
		foreach (var modifier in simpleModifiers.Where(mod => mod.DefaultAmount > 0))
			modifiers.Add(new OrderModifierExtended(Guid.NewGuid(), modifier, default));

		var groupModifiers = menu.GetGroupModifiers(product);
		foreach (var group in groupModifiers.Where(group => group.Items.Any(i => i.DefaultAmount > 0)))
			foreach (var modifier in group.Items.Where(mod => mod.DefaultAmount > 0))
				modifiers.Add(new OrderModifierExtended(Guid.NewGuid(), modifier, group.Id));

		return modifiers;
	}
}
