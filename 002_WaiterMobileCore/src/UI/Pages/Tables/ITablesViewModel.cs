/*
 * Exposes the tables page's sections and tables, plus a settable collection of bindable items for
 * display.
 */
using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.Tables;

public interface ITablesViewModel
{
    IReadOnlyList<ObservableSection> Sections { get; }
    IReadOnlyList<ObservableTable> Tables { get; }
    IReadOnlyList<MvxNotifyPropertyChanged> Collection { get; set; }
}
