using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage.ModifierTypes;

/// <summary>
/// One size of the product; a tap makes it the chosen one.
/// </summary>
public class SizeRow(ProductSize size, Action<SizeRow> click) : MvxNotifyPropertyChanged
{
    private bool _selected;

    public ProductSize ProductSizeDto { get; } = size;

    public Guid Id => ProductSizeDto.Id;

    public string Name => ProductSizeDto.Name;

    public decimal Price => ProductSizeDto.Price;

    public bool Selected
    {
        get => _selected;
        set => SetProperty(ref _selected, value);
    }

    public IMvxCommand ClickCommand => new MvxCommand(() => click(this));
}
