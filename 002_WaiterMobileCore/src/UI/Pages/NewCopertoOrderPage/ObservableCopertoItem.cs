/*
 * Holds one coperto product's count as editable text, with plus and minus commands, for
 * NewCopertoOrderViewModel. Amount is read from AmountText. The AmountText setter clamps input so
 * that this item plus the sum returned by the injected callback stays at most 999.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.UI.Pages.NewCopertoOrderPage;

public class ObservableCopertoItem : MvxNotifyPropertyChanged
{
    public Guid Id { get; }

    public string Name { get; }


    public bool Default { get; set; }

    /// <summary>
    /// Blank or null text counts as 0. Any other text is parsed, so it must be an integer string,
    /// or int.Parse throws.
    /// </summary>
    public int Amount
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(AmountText))
            {
                return int.Parse(AmountText);
            }

            return _defaultAmount;
        }
    }

    public bool MinusClickable => MinusCommand.CanExecute();

    public bool PlusClickable => PlusCommand.CanExecute();


    private string _amountText;


    private const int _defaultAmount = 0;
    private const int _maxAmount = 999;

    private IMvxCommand _plusCommand;

    public IMvxCommand PlusCommand => _plusCommand ??= new MvxCommand(() => { ChangeAmountText(1); }, PlusCommandCanExecute);

    private IMvxCommand _minusCommand;

    public IMvxCommand MinusCommand => _minusCommand ??= new MvxCommand(() => { ChangeAmountText(-1); }, MinusCommandCanExecute);

    public string AmountText
    {
        get => _amountText;
        set
        {
            if (value != null)
            {
                // Zero is stored as null, so an empty field means nothing is selected. For
                // example, with the others at 990, the value "20" gives 1010, which is over 999,
                // so "9" is stored.
                if (NullOrZero(value))
                {
                    _amountText = null;
                }
                else if(GetEnteredAllAnotherCopertoAmount.Invoke(Id) + int.Parse(value) > _maxAmount)
                {
                    _amountText = (_maxAmount - GetEnteredAllAnotherCopertoAmount.Invoke(Id)).ToString();
                }
                else
                {
                    _amountText = value;
                }
            }
            else
            {
                _amountText = value;
            }

            // PlusClickable is not raised here; the owning view model re-raises it on every item
            // after AmountText changes.
            RaisePropertyChanged(nameof(AmountText));
            RaisePropertyChanged(nameof(MinusClickable));
            MinusCommand.RaiseCanExecuteChanged();
        }
    }

    private Func<Guid, int> GetEnteredAllAnotherCopertoAmount { get; }

    public ObservableCopertoItem(Product coperto, Func<Guid, int> getEnteredAllAnotherCopertoAmount)
    {
        Id = coperto.Id;
        Name = coperto.Name;
        GetEnteredAllAnotherCopertoAmount = getEnteredAllAnotherCopertoAmount;
    }
    
    private bool MinusCommandCanExecute() => Amount > 0;

    /// <summary>
    /// The comparison is strict, so plus is enabled only while the combined total is below 999.
    /// </summary>
    private bool PlusCommandCanExecute() => GetEnteredAllAnotherCopertoAmount.Invoke(Id) + Amount < _maxAmount;

    /// <summary>
    /// Goes through the AmountText setter so clamping applies; minus from 1 gives "0", which is
    /// stored as null.
    /// </summary>
    private void ChangeAmountText(int delta) => AmountText = (Amount + delta).ToString();

    internal static bool NullOrZero(string numString) => numString == "0" || string.IsNullOrWhiteSpace(numString);
}
