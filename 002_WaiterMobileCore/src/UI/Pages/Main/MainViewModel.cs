using Waiter.Mobile.Core.UI.SeedWork.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.Main;

/// <summary>
/// The page that hosts the pages after login (the orders list and what opens over it).
/// </summary>
public class MainViewModel : ViewModel<object?>;
