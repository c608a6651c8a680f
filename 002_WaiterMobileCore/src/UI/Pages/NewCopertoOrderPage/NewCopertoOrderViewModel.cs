/*
 * Lets a waiter choose how many of each coperto product to order for one table section, and
 * returns the choices as the bottom sheet's result. Initialize builds one item for each eligible
 * product, with the section's default first. It hands each item GetAllAnotherCopertoAmount so that
 * all items share one total cap. While the view is shown, any amount change refreshes every item's
 * plus state and the Done state, and OnOkClick returns only nonzero amounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.UI.Pages.NewCopertoOrderPage;

public class NewCopertoOrderViewModel : InputBottomSheetViewModel<NewCopertoOrderViewModel.Parameter, IReadOnlyList<(Guid copertoId, int amount)>>,
    ISubtitleViewModel
{
    public override string Title => Shared.Resources.Translate.number_of_coperto;

    public string Done => Shared.Resources.Translate.Done;

    /// <summary>
    /// DoneCommand builds a new command on each access, so this check always reads the current
    /// amounts.
    /// </summary>
    public bool OkClickable => DoneCommand.CanExecute();

    public override MvxAsyncCommand DoneCommand =>
        new(OnOkClick, OkCommandCanExecute);

    public MvxObservableCollection<ObservableCopertoItem> AvailableCopertoItems { get; }

    public string Subtitle => NavigationParameter.FullTableName;

    public override async Task OnOkClick()
    {
        // Items at zero are dropped, and the result keeps list order, so the default item comes
        // first.
        var selectedItems = this.AvailableCopertoItems.Where(x => x.Amount != 0).Select(x => (x.Id, x.Amount)).ToList();
        await this.NavigationService.CloseWithResult(this, selectedItems).ConfigureAwait(false);
    }

    private bool OkCommandCanExecute()
    {
        return AvailableCopertoItems.Any(x => x.Amount != 0);
    }

    private readonly ILoginSession _loginSession;
    private readonly IMenuService _menuService;

    public record Parameter(Guid TableSectionId, string FullTableName, Action<IReadOnlyList<(Guid copertoId, int amount)>> OrderProductCallback)
        : ViewModelResultParameter<IReadOnlyList<(Guid copertoId, int amount)>>(OrderProductCallback);

    public NewCopertoOrderViewModel(ILoginSession loginSession, IMenuService menuService)
    {
        this._loginSession = loginSession;
        this._menuService = menuService;
        this._logger = LogHost.GetLogger<NewCopertoOrderViewModel>();
        AvailableCopertoItems = new MvxObservableCollection<ObservableCopertoItem>();
    }

    private readonly ILogger<NewCopertoOrderViewModel> _logger;

    public override async Task Initialize()
    {
        // Only the first default entry for this section is used; with none, no item is marked
        // Default.
        var defaultCoperto = _loginSession.Coperto.DefaultCoperto.FirstOrDefault(x => x.SectionId == NavigationParameter.TableSectionId);
        if (defaultCoperto != null)
        {
            var product = FindCoperto(defaultCoperto.ProductId);
            if (product != null)
            {
                var observableCoperto = new ObservableCopertoItem(product, GetAllAnotherCopertoAmount) { Default = true };
                this.AvailableCopertoItems.Add(observableCoperto);
            }
            else
            {
                _logger.LogWarning("Default coperto {ProductId} is not included in section", defaultCoperto.ProductId);
            }
        }
        // The default's product is skipped even when it was not found in the section, so it never
        // appears twice. Products that CreateObservableCoperto rejects come back null, and OfType
        // drops them.
        var availableCopertoItems = this._loginSession.Coperto.Products.Where(x => x != defaultCoperto?.ProductId)
            .Select(CreateObservableCoperto).OfType<ObservableCopertoItem>();
        this.AvailableCopertoItems.AddRange(availableCopertoItems);
        await base.Initialize();
    }

    private ObservableCopertoItem? CreateObservableCoperto(Guid productId)
    {
        var coperto = FindCoperto(productId);
        if (coperto == null)
        {
            _logger.LogWarning("Coperto {ProductId} is not included in section", productId);
            return null;
        }
        return new ObservableCopertoItem(coperto, GetAllAnotherCopertoAmount);
    }

    /// <summary>
    /// Returns null when the session has no section with the navigation id, or when the menu has no
    /// product with this id that is included in that section.
    /// </summary>
    private Product? FindCoperto(Guid productId)
    {
        var currentSection = this._loginSession.Sections.FirstOrDefault(x => x.Id == this.NavigationParameter.TableSectionId);
        if (currentSection == null)
            return null;
        return this._menuService.Menu.AllProducts.FirstOrDefault(x => x.Id == productId && x.IncludedInSection(currentSection));
    }

    /// <summary>
    /// Each item passes its own Id. For example, if the others hold 400 and 500, the item sees 900
    /// and has 99 left under the 999 cap.
    /// </summary>
    public int GetAllAnotherCopertoAmount(Guid itemIdForExclude) => AvailableCopertoItems.Where(x => x.Id != itemIdForExclude).Sum(x => x.Amount);

    /// <summary>
    /// Items exist only after Initialize, so handlers attach here, and ViewDisappeared detaches the
    /// same set.
    /// </summary>
    public override void ViewAppeared()
    {
        foreach (var item in AvailableCopertoItems)
        {
            item.PropertyChanged += CopertoItemOnPropertyChanged;
        }
    }

    public override void ViewDisappeared()
    {
        foreach (var item in AvailableCopertoItems)
        {
            item.PropertyChanged -= CopertoItemOnPropertyChanged;
        }
    }

    /// <summary>
    /// One item's change alters the room left under the shared cap, so PlusClickable is re-raised
    /// on every item, not just on the sender.
    /// </summary>
    private void CopertoItemOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ObservableCopertoItem.AmountText))
        {
            foreach (var item in AvailableCopertoItems)
            {
                item.RaisePropertyChanged(nameof(ObservableCopertoItem.PlusClickable));
            }

            RaisePropertyChanged(nameof(OkClickable));
        }
    }
}
