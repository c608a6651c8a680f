/*
 * Wraps a culture for the language picker. Name is the English name alone when that name is
 * exactly "English", and otherwise adds the native title-cased name in parentheses. Selected
 * raises change notifications.
 */
using MvvmCross.ViewModels;
using System.Globalization;
using Waiter.Mobile.Core.Infrastructure;

namespace Waiter.Mobile.Core.UI.Pages.LanguagePage;

public class ObservableLanguage : MvxNotifyPropertyChanged
{
  private bool _selected = false;
  public string Name => Culture.EnglishName == "English"
    ? Culture.EnglishName
    : Culture.EnglishName + " (" + Culture.ToNativeLanguageTitleCase() + ")";
  public CultureInfo Culture { get; }
  public bool Selected { get => _selected; set => SetProperty(ref _selected, value); }

  private ObservableLanguage(CultureInfo culture)
  {
    Culture = culture;
  }
  public static ObservableLanguage Create(CultureInfo culture)
  {
    return new ObservableLanguage(culture);
  }
}
