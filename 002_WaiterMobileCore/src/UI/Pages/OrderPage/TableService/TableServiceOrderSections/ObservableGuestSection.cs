/*
 * Presents one guest of a table order as a section. It exposes the guest's subtotal and the rules
 * for which guest-menu actions apply, plus commands that delete, move or rename the guest or print
 * its bill. Most of these commands hand the work to the table order view model. An added item is
 * first placed in this section on the view model, then saved to the order under this guest through
 * the order service, and the section then raises all its properties. Two sections are equal when
 * their guests share an Id.
 */
using MvvmCross.Commands;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderItems;
using Waiter.Mobile.Core.UI.Pages.OrderPage.OrderSections;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.ViewModels;
using Waiter.Shared.Domain.Users;
using Microsoft.Extensions.Logging;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.TableService.TableServiceOrderSections;

public class ObservableGuestSection : ObservableSection, IVisibleObservableSection
{
		private readonly ITableOrderViewModel viewModel;
		private readonly ILogger<ObservableGuestSection> _logger;

		public ObservableGuestSection(Guest guest, ITableOrderViewModel viewModel) : base(viewModel)
		{
				DomainGuest = guest;
				this.viewModel = viewModel;
				_logger = LogHost.GetLogger<ObservableGuestSection>();
		}

		public Guest DomainGuest { get; set; }

		public override Guid Id => DomainGuest.Id;

		public override string Name => DomainGuest.Name;

		public decimal Subtotal => DomainGuest.GetSubtotal(viewModel.MenuService.Menu);

		/// <summary>
		/// Each read of these command properties builds a new command; none of them is cached.
		/// </summary>
		public MvxAsyncCommand DeleteCommand => new(Delete);

		public MvxCommand MoveToThisGuestCommand => new(MoveToThisGuest);

		public TryCatchMvxAsyncCommand PrintGuestBillCommand => new(PrintGuestBill);

		public TryCatchMvxAsyncCommand MoveCommand => new(Move);

		public MvxAsyncCommand RenameCommand => new(Rename);

		public string MoveText => Translate.MoveHere;

		/// <summary>
		/// The menu is hidden in action mode and once a guest bill is printed. Otherwise it shows
		/// when at least one action is available.
		/// </summary>
		public bool IsMenuVisible => !IsActionMode && !viewModel.GuestBillPrinted && (CanMove || CanDelete || CanPrintGuestBill || CanRename);

		public bool CanRename => !viewModel.GuestBillPrinted;

		/// <summary>
		/// Printing needs more than one guest, the PrintBill permission and at least one item that
		/// isn't deleted.
		/// </summary>
		public bool CanPrintGuestBill => viewModel.GuestSections.Count > 1 && viewModel.LoginSession.User.HasPermission(UserPermission.PrintBill) && viewModel.ItemsForSection(this).Any(x => !x.Deleted);

		/// <summary>
		/// Deleted items count here too, so a guest holding only deleted items can still move them.
		/// </summary>
		public bool CanMove => viewModel.GuestSections.Count > 1 && viewModel.ItemsForSection(this).Count > 0;

		public bool CanDelete
		{
				get
				{
						// With a single guest left, nothing can be deleted. An empty guest can
						// always be deleted, but a guest whose items are all deleted cannot.
						if (viewModel.GuestSections.Count <= 1)
						{
								return false;
						}

						var guestItems = viewModel.ItemsForSection(this);
						if (guestItems.Count == 0)
						{
								return true;
						}

						return guestItems.Any(x => !x.Deleted);
				}
		}

		public override async Task OnClick()
		{
				// Selection and menu state are read before the base click, so TrackChanges reports
				// only changes from off to on.
				var isSelectedBeforeClick = IsSelected;
				var isMenuOpenedBeforeClick = viewModel.Menu.IsVisible;

				// Because of ConfigureAwait(false), TrackChanges may run without returning to the
				// calling context.
				await base.OnClick().ConfigureAwait(false);
				TrackChanges(isSelectedBeforeClick, isMenuOpenedBeforeClick);
		}

		private void TrackChanges(bool isSelectedBeforeClick, bool isMenuOpenedBeforeClick)
		{
				var isSelectedAfterClick = IsSelected;
				var isMenuOpenedAfterClick = viewModel.Menu.IsVisible;

				if (!isSelectedBeforeClick && isSelectedAfterClick)
				{
						AppAnalytics.TrackEvent("guest_selected");
				}

				if (!isMenuOpenedBeforeClick && isMenuOpenedAfterClick)
				{
						AppAnalytics.TrackEvent("menu_opened", "menu_opened_by", "guest");
				}
		}

		/// <summary>
		/// Replaces the domain guest and refreshes every binding, since any derived property may
		/// now differ.
		/// </summary>
		public void Update(Guest guest)
		{
				DomainGuest = guest;
				RaiseAllPropertiesChanged();
		}

		private Task Delete()
		{
				_logger.LogInformation("Delete {Guest}", DomainGuest);

				var guestItems = viewModel.ItemsForSection(this);
				// An empty guest is removed without asking. If any item was printed, the whole
				// list goes to RemovePrintedItemsIfAllowed on the view model. Otherwise the user
				// confirms first, and the item count is passed along with the deletion.
				return guestItems.Count == 0
						? DeleteWithoutItems()
						: DeleteWithItems(guestItems);
		}

		private Task DeleteWithItems(IReadOnlyList<IObservableItem> items)
		{
				var hasPrintedItems = items.Any(x => x.PrintTime != null);
				return hasPrintedItems
						? viewModel.RemovePrintedItemsIfAllowed(items)
						: DeleteWithoutPrintedItems(items.Count);
		}

		private async Task DeleteWithoutPrintedItems(int guestItemsCount)
		{
				if (await ConfirmDeletion().ConfigureAwait(false))
				{
						viewModel.DeleteGuestFromCollection(this, guestItemsCount);
				}
		}

		private Task DeleteWithoutItems()
		{
				viewModel.DeleteGuestFromCollection(this, 0);
				return Task.CompletedTask;
		}

		private static async Task<bool> ConfirmDeletion()
		{
				var alert = Alert.Builder
						.SetTitle(Translate.DeleteGuest)
						.SetMessage(Translate.AllGuestItemsWillBeDeleted)
						.AddDestructivePositiveButton(Translate.Delete)
						.AddNegativeButton(Translate.Cancel);

				var choice = await alert.Show().ConfigureAwait(false);
				// Only the destructive button confirms the deletion; Cancel or any other choice
				// keeps the guest.
				return choice == Alert.Choice.Positive;
		}

		private void MoveToThisGuest() => viewModel.ActionMode.MoveItemsToGuest(this);

		private Task PrintGuestBill()
		{
				_logger.LogInformation("Guest menu - Print Guest Bill");
				return viewModel.PrintGuestBillForGuest(Id);
		}

		private Task Move()
		{
            _logger.LogInformation("Guest menu - Move");
            var guestItems = viewModel.ItemsForSection(this);
            return viewModel.MoveItems(guestItems);
        }

		private Task Rename()
		{
            _logger.LogInformation("Guest menu - Rename");
            return viewModel.NavigationService.Navigate<GuestNameViewModel, ObservableGuestSection>(this);
        }

		public void SetName(string name)
		{
				DomainGuest.Name = name;
				// The local guest is updated first, then the name is saved for this order, and
				// then Name is refreshed.
				viewModel.OrderService.RenameOrderGuest(Order, Id, name);
				RaisePropertyChanged(nameof(Name));
		}

		public override Task AddItem(ObservableOrderProduct item)
		{
				// The item joins the section on the view model before it is saved to the order
				// under this guest.
				viewModel.AddItemToSection(this, item);
				viewModel.OrderService.AddProduct(Order.Id, DomainGuest, item.OrderProduct);

				// ContinueWith raises the properties even if AdjustOpenPrice fails, and passes the failure on.
				return item.AdjustOpenPrice().ContinueWith(x => Task.WhenAll(x, RaiseAllPropertiesChanged())).Unwrap();
		}

		public override Task AddItem(ObservableOrderCoperto item)
		{
				viewModel.AddItemToSection(this, item);
				viewModel.OrderService.AddOrderCoperto(Order.Id, DomainGuest, item.OrderCoperto);

				return RaiseAllPropertiesChanged();
		}

		public override Task AddItem(ObservableOrderCombo item)
		{
				viewModel.AddItemToSection(this, item);
				// Combos pass the whole Order, while products and coperto pass only Order.Id.
				viewModel.OrderService.AddCombo(Order, DomainGuest, item.OrderCombo);

				return RaiseAllPropertiesChanged();
		}

		public override int GetHashCode() => Id.GetHashCode();

		/// <summary>
		/// Equality and the hash use only the guest Id, so a new section built for the same guest
		/// matches the old one in collections and lookups.
		/// </summary>
		public override bool Equals(object obj) => obj is ObservableGuestSection observableGuestSection && observableGuestSection.Id == this.Id;
}
