/*
 * Flattens an order into one list of section headers and item view models, grouped either by
 * course or by guest. Each element reuses an existing view model from the view model's Items,
 * CourseSections or GuestSections when one matches by identity, and otherwise creates a new one.
 * Reused items are refreshed with the current domain object via Update, except course sections,
 * which are reused as they are. The iterator helpers are lazy, but AddRange enumerates them at
 * once, so each list is complete when returned.
 */
using Waiter.Mobile.Core.Domain;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService;

public static class ElementsFactory
{
	public static IReadOnlyCollection<ICollectionElement> GetElements(ITableOrderViewModel viewModel)
	{
		return viewModel.Grouping == OrderGrouping.ByCourses
			? GetElementsByCourses(viewModel)
			: GetElementsByGuests(viewModel);
	}

	private static IReadOnlyList<ICollectionElement> GetElementsByCourses(ITableOrderViewModel viewModel)
	{
		List<ICollectionElement> observableItems = new();

		// The coperto group is placed ahead of every course section.
		observableItems.AddRange(GetObservableCopertoGroup(viewModel));
		foreach (var course in viewModel.Courses)
		{
			observableItems.Add(GetObservableCourseSection(course, viewModel));
			observableItems.AddRange(GetObservableCombos(course, viewModel));
			observableItems.AddRange(GetObservableProducts(course, viewModel));
		}

		return observableItems;
	}

	private static IReadOnlyList<ICollectionElement> GetObservableCopertoGroup(ITableOrderViewModel viewModel)
	{
		List<ICollectionElement> observableItems = new();

		// When coperto is disabled, by-course mode shows no coperto entries, whereas by-guest mode
		// adds each guest's Coperto without this check.
		if (viewModel.LoginSession.Coperto.Enabled)
		{
			// Coperto entries are taken from the OrderCoperto objects in each guest's Items, not
			// from the guest's Coperto collection.
			foreach (var orderCoperto in viewModel.Order.Guests.SelectMany(x => x.Items.OfType<OrderCoperto>()))
			{
				observableItems.Add(GetObservableCoperto(viewModel, orderCoperto));
			}

			// The header is inserted only when at least one coperto exists, so an order without
			// coperto gets no empty section.
			if (observableItems.Count > 0)
			{
				observableItems.Insert(0, new ObservableCopertoSection());
			}
		}

		return observableItems;
	}

	private static ObservableCourseSection GetObservableCourseSection(Course course, ITableOrderViewModel viewModel)
	{
		// An existing section is matched by Course equality and returned without being updated.
		return viewModel.CourseSections.FirstOrDefault(x => x.Course == course) ?? new(course, viewModel);
	}

	private static IEnumerable<ObservableTableOrderCombo> GetObservableCombos(Course course, ITableOrderViewModel viewModel)
	{
		// A combo's course is the course of the first entry in its Skeleton; First() throws if the
		// skeleton is empty.
		var combos = viewModel.Order.Guests
			.SelectMany(x => x.Items.OfType<OrderCombo>())
			.Where(x => x.Skeleton.First().Value.Course == course.Number);

		foreach (var combo in combos)
		{
			// This is a linear search of Items for each combo, matched by Id.
			var observableItem = viewModel.Items.OfType<ObservableTableOrderCombo>()
				.FirstOrDefault(x => x.Id == combo.Id);

			if (observableItem == null)
			{
				yield return new(viewModel, combo);
			}
			else
			{
				observableItem.Update(combo);
				yield return observableItem;
			}
		}
	}

	private static IEnumerable<ObservableTableOrderProduct> GetObservableProducts(Course course, ITableOrderViewModel viewModel)
	{
		// Products whose Product.Id matches a coperto product of any guest are left out, because
		// they appear in the coperto group. For example, if guest A has a coperto with Id 5, a
		// product with Id 5 ordered by guest B is also left out.
		var products = viewModel.Order.Guests
			.SelectMany(x => x.Items
				.OfType<OrderProduct>()
				.Where(x => !viewModel.Order.Guests
					.SelectMany(e => e.Coperto)
					.Any(c => c.Coperto.Id == x.Product.Id)))
			.Where(x => x.Course == course.Number);
		foreach (var product in products)
		{
			yield return GetObservableProduct(viewModel, product);
		}
	}

	private static ObservableTableOrderProduct GetObservableProduct(ITableOrderViewModel viewModel, OrderProduct product)
	{
		var observableProduct = viewModel.Items.OfType<ObservableTableOrderProduct>()
			.FirstOrDefault(x => x.Id == product.Id);
		if (observableProduct == null)
		{
			return new(viewModel, product);
		}
		observableProduct.Update(product);
		return observableProduct;
	}

	/// <summary>
	/// Each guest contributes its section, then combos, then products, then coperto, in that order.
	/// </summary>
	private static IReadOnlyList<ICollectionElement> GetElementsByGuests(ITableOrderViewModel viewModel)
	{
		List<ICollectionElement> observableItems = new();

		foreach (var guest in viewModel.Order.Guests)
		{
			observableItems.Add(GetObservableGuestSection(guest, viewModel));
			observableItems.AddRange(GetObservableCombos(guest, viewModel));
			observableItems.AddRange(GetObservableProducts(guest, viewModel));
			observableItems.AddRange(GetObservableCoperto(guest, viewModel));
		}

		return observableItems;
	}

	private static ObservableGuestSection GetObservableGuestSection(Guest guest, ITableOrderViewModel viewModel)
	{
		// Existing guest sections are matched by the domain guest's Id and refreshed with Update.
		var guestSection = viewModel.GuestSections.FirstOrDefault(x => x.DomainGuest.Id == guest.Id);
		if (guestSection == null)
		{
			return new(guest, viewModel);
		}
		guestSection.Update(guest);
		return guestSection;
	}

	private static IEnumerable<ObservableTableOrderCombo> GetObservableCombos(Guest guest, ITableOrderViewModel viewModel)
	{
		// In by-guest mode combos are not filtered by course, so every combo of the guest is
		// listed.
		var combos = guest.Items.OfType<OrderCombo>();
		foreach (var combo in combos)
		{
			var observableItem = viewModel.Items.OfType<ObservableTableOrderCombo>()
				.FirstOrDefault(x => x.Id == combo.Id);

			if (observableItem == null)
			{
				yield return new(viewModel, combo);
			}
			else
			{
				observableItem.Update(combo);
				yield return observableItem;
			}
		}
	}

	private static IEnumerable<ObservableTableOrderProduct> GetObservableProducts(Guest guest, ITableOrderViewModel viewModel)
	{
		// Only this guest's own coperto is used for the exclusion, unlike the by-course filter,
		// which checks all guests.
		var products = guest.Items.OfType<OrderProduct>()
			.Where(x => !guest.Coperto.Any(c => c.Coperto.Id == x.Product.Id));
		foreach (var product in products)
		{
			yield return GetObservableProduct(viewModel, product);
		}
	}

	private static IEnumerable<ObservableOrderCoperto> GetObservableCoperto(Guest guest, ITableOrderViewModel viewModel)
	{
		foreach (var orderCoperto in guest.Coperto)
		{
			yield return GetObservableCoperto(viewModel, orderCoperto);
		}
	}

	private static ObservableOrderCoperto GetObservableCoperto(ITableOrderViewModel viewModel, OrderCoperto orderCoperto)
	{
		var observableOrderCoperto = viewModel.Items.OfType<ObservableOrderCoperto>()
			.FirstOrDefault(x => x.Id == orderCoperto.Id);
		if (observableOrderCoperto == null)
		{
			return new(viewModel, orderCoperto);
		}
		observableOrderCoperto.Update(orderCoperto);
		return observableOrderCoperto;
	}
}
