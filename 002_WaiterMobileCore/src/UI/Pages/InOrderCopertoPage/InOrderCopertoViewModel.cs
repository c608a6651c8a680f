/*
 * Drives a bottom sheet where a coperto product is chosen for the guest named in the navigation
 * parameter. Initialize builds Elements from the session's coperto product ids, keeping only ids
 * that resolve to a menu product in the given section. It then marks the entry matching the
 * incoming guid as selected. Tapping that already-selected entry just closes the sheet; tapping
 * any other entry closes it and returns that entry's product as the result.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.InOrderCopertoPage;
public class InOrderCopertoViewModel :
  ViewModelResult<InOrderCopertoViewModel.Parameter, Product>
  , IBottomSheetViewModel
{
  private readonly ILoginSession _loginSession;
  private readonly IMenuService _menuService;
  private IReadOnlyList<ObservableAvailableCoperto> _elements;
  public InOrderCopertoViewModel(ILoginSession loginSession, IMenuService menuService)
  {
    _loginSession = loginSession;
    _menuService = menuService;
  }

  public ILoginSession LoginSession => _loginSession;
  /// <summary>
  /// Before Initialize runs, the getter yields an empty array rather than null, so bindings can
  /// enumerate it safely.
  /// </summary>
  public IReadOnlyList<ObservableAvailableCoperto> Elements { get => _elements ?? Array.Empty<ObservableAvailableCoperto>(); private set => SetProperty(ref _elements, value); }
  public string Title => Translate.coperto_choose;
  public string Subtitle => NavigationParameter.GuestName;
  public MvxAsyncCommand CloseCommand => new(() => NavigationService.Close(this));
  public MvxAsyncCommand<ObservableAvailableCoperto> SelectCopertoCommand => new(DoSelectCoperto);
  private Task DoSelectCoperto(ObservableAvailableCoperto selectedCoperto)
  {
    if (CheckItemAlreadyInOrder(selectedCoperto))
    {
      return CloseCommand.ExecuteAsync();
    }
    return NavigationService.CloseWithResult(this, selectedCoperto.Coperto);
  }
  public override Task Initialize()
  {
    List<ObservableAvailableCoperto> list = new();
    // OfType drops the nulls CreateObservableCoperto returns for ids with no matching product in
    // the section, so Elements holds only resolved products.
    list.AddRange(LoginSession.Coperto.Products.Select(CreateObservableCoperto).OfType<ObservableAvailableCoperto>());
    this.Elements = list;

    // When SelectedCopertoItemGuid is null or matches no element, nothing is preselected.
    ObservableAvailableCoperto inOrderCoperto = Elements.FirstOrDefault(x => x.Coperto.Id == NavigationParameter.SelectedCopertoItemGuid);
    if (inOrderCoperto != null)
    {
      inOrderCoperto.IsSelected = true;
    }
    return Task.CompletedTask;
  }

  private ObservableAvailableCoperto CreateObservableCoperto(Guid productId)
  {
    // A product must match both the id and the navigation section; if several match, the first one
    // in AllProducts is used.
    Product product = _menuService.Menu.AllProducts.FirstOrDefault(x => x.Id == productId && x.IncludedInSection(NavigationParameter.Section));
    if (product == null)
      return null;
    return new ObservableAvailableCoperto(product);
  }

  private bool CheckItemAlreadyInOrder(ObservableAvailableCoperto selectedCoperto)
  {
    // SingleOrDefault throws if more than one element is selected; with none selected the guid is
    // null and never equals a real id, so the result is false. Example: with A preselected,
    // tapping A returns true and the sheet closes without a result, while tapping B returns false
    // and B's product is returned.
    Guid? inOrderCopertoGuid = Elements.SingleOrDefault(x => x.IsSelected)?.Coperto.Id;
    Guid selectedItemGuid = selectedCoperto.Coperto.Id;
    return inOrderCopertoGuid == selectedItemGuid;
  }

  public record Parameter(Guid? SelectedCopertoItemGuid, string GuestName, Action<Product> Callback, Section Section) : ViewModelResultParameter<Product>(Callback);
}
