using MvvmCross;
using Waiter.Mobile.Core.Application.Exceptions;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.AlertDialog;

/// <summary>
/// A dialog built with fluent calls; Show hands it to the platform's <see cref="IAlertDisplay"/> and
/// gives back the button the user chose.
/// </summary>
public class Alert
{
    public enum Choice
    {
        Positive,
        Negative,
        Cancel
    }

    public record Button(string Text, Choice Choice, bool IsDestructive);

    public static Alert Builder => new();

    public string? Title { get; private set; }

    public string? Message { get; private set; }

    public List<Button> Buttons { get; } = [];

    public Alert SetTitle(string title)
    {
        Title = title;
        return this;
    }

    public Alert SetMessage(string message)
    {
        Message = message;
        return this;
    }

    public Alert SetMessage(Exception exception) => SetMessage(exception.Message);

    /// <summary>
    /// The error's title (an app error has its own), its message and an OK button.
    /// </summary>
    public Alert FromException(Exception exception) => SetTitle((exception as AppException)?.Title ?? Translate.error)
        .SetMessage(exception)
        .AddOkButton();

    public Alert AddPositiveButton(string text) => AddButton(text, Choice.Positive, false);

    public Alert AddNegativeButton(string text) => AddButton(text, Choice.Negative, false);

    public Alert AddDestructivePositiveButton(string text) => AddButton(text, Choice.Positive, true);

    public Alert AddDestructiveNegativeButton(string text) => AddButton(text, Choice.Negative, true);

    public Alert AddOkButton() => AddPositiveButton(Translate.ok);

    public Alert AddCancelButton() => AddButton(Translate.Cancel, Choice.Cancel, false);

    public Task<Choice> Show() => Mvx.IoCProvider!.Resolve<IAlertDisplay>().Show(this);

    private Alert AddButton(string text, Choice choice, bool isDestructive)
    {
        Buttons.Add(new Button(text, choice, isDestructive));
        return this;
    }
}
