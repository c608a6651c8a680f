/*
 * Represents one PIN dot that can hold an entered character or be empty, with a mood fixed at
 * construction.
 */
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.Login;

public class ObservableDot : MvxNotifyPropertyChanged
{
  private char? _symbol;
  public char? Symbol
  {
    get => _symbol;
    // Also raises HasValue, since that property is derived from Symbol and bindings would
    // otherwise miss the change.
    private set => SetProperty(ref _symbol, value, () => RaisePropertyChanged(nameof(HasValue)));
  }
  public bool HasValue => Symbol.HasValue;
  public HolidayMoodType HolidayMood { get; }


  public ObservableDot(char pinChar, HolidayMoodType mood)
  {
    Symbol = pinChar;
    HolidayMood = mood;
  }
  public ObservableDot(HolidayMoodType mood)
  {
    HolidayMood = mood;
  }
  public void ClearSymbol()
  {
    Symbol = null;
  }
  public void SetSymbol(char symbol)
  {
    Symbol = symbol;
  }
}
