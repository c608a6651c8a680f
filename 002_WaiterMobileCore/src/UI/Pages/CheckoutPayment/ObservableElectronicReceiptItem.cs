using MvvmCross.Navigation;

namespace Waiter.Mobile.Core.UI.Pages.CheckoutPayment;

/// <summary>
/// A contact the electronic receipt goes to; a tap asks for it, and the receipt goes there only
/// while the row is checked.
/// </summary>
public abstract class ObservableElectronicReceiptItem : CheckoutObservableItem
{
    private string _title = string.Empty;
    private bool _isChecked;

    protected ObservableElectronicReceiptItem(IMvxNavigationService navigationService)
    {
        NavigationService = navigationService;
    }

    public IMvxNavigationService NavigationService { get; }

    public abstract string Subtitle { get; }

    /// <summary>
    /// A valid contact shows as <see cref="FormatForHuman"/> writes it, any other as typed.
    /// </summary>
    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, FormatForHuman(value ?? string.Empty) ?? value ?? string.Empty);
    }

    public bool IsChecked
    {
        get => _isChecked;
        set => SetProperty(ref _isChecked, value);
    }

    public bool IsValidInput => FormatForHuman(Title) != null;

    public override bool Clickable => true;

    /// <summary>
    /// The contact as people read it, or null when the value is no valid contact.
    /// </summary>
    public abstract string? FormatForHuman(string value);
}
