/*
 * Wraps a menu product for the coperto list; IsSelected is a plain auto-property, so changing it
 * raises no property-change notification.
 */
using MvvmCross.ViewModels;
using Waiter.Mobile.Core.UI.SeedWork;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.UI.Pages.InOrderCopertoPage;
public class ObservableAvailableCoperto : MvxNotifyPropertyChanged, ISelectedContainedButton
{
  public ObservableAvailableCoperto(Product coperto)
  {
    Coperto = coperto;
  }
  public string Name => Coperto.Name;
  public Product Coperto { get; }
  public bool IsSelected { get; set; }
}
