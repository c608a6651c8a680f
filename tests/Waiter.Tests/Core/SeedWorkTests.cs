/*
 * Tests of the app's seed work over a started AppHarness: building alerts and the choice they
 * return, commands that turn exceptions into alerts, handing a result from a closed screen back to
 * the caller's callback, and a view model's progress flag. The harness records every alert it
 * shows, in order, and answers each one with AlertAnswer, so the tests read alerts by index. Each
 * test disposes its own harness with await using.
 */
using MvvmCross.Navigation;
using Waiter.Mobile.Core.Application.Commands;
using Waiter.Mobile.Core.Application.Exceptions;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Extensions;
using Waiter.Mobile.Core.UI.SeedWork.ViewModels;
using Waiter.Shared.Resources;

namespace Waiter.Tests.Core;

public class SeedWorkTests
{
    /// <summary>
    /// An AppException whose overridden Title should replace the generic error title in the alert.
    /// </summary>
    class TitledError : AppException
    {
        public override string Title => "Order is busy";
    }

    /// <summary>
    /// A screen that receives a callback parameter and closes with a string result.
    /// </summary>
    class PickViewModel : ViewModelResult<ViewModelResultParameter<string>, string>;

    class SlowViewModel : ViewModel<object?>;

    [Fact]
    public async Task Alerts_give_back_the_chosen_button_and_show_errors()
    {
        await using var app = await AppHarness.Start();

        app.AlertAnswer = Alert.Choice.Negative;
        // The harness answers Negative, which is the destructive Leave button.
        var choice = await Alert.Builder.SetTitle("Leave?").AddPositiveButton("Stay").AddDestructiveNegativeButton("Leave").AddCancelButton().Show();
        await Alert.Builder.FromException(new TitledError()).Show();
        // A plain exception gets the generic error title, its own message and a single OK button.
        await Alert.Builder.FromException(new InvalidOperationException("broken")).Show();

        Assert.Equal(Alert.Choice.Negative, choice);
        Assert.Equal([Alert.Choice.Positive, Alert.Choice.Negative, Alert.Choice.Cancel], app.Alerts[0].Buttons.Select(x => x.Choice));
        Assert.True(app.Alerts[0].Buttons[1].IsDestructive);
        Assert.Equal("Order is busy", app.Alerts[1].Title);
        Assert.Equal((Translate.error, "broken"), (app.Alerts[2].Title, app.Alerts[2].Message));
        Assert.Equal(Translate.ok, Assert.Single(app.Alerts[2].Buttons).Text);
    }

    [Fact]
    public async Task Failing_command_shows_its_error_instead_of_crashing()
    {
        await using var app = await AppHarness.Start();

        // ExecuteAsync completes without throwing, and the translated text for the exception is
        // shown as the alert's message.
        await new TryCatchMvxAsyncCommand(() => throw new ObjectInUseException()).ExecuteAsync();

        Assert.Equal(Translate.fe_object_in_use, Assert.Single(app.Alerts).Message);
    }

    [Fact]
    public async Task Closing_with_a_result_hands_it_to_the_callers_callback()
    {
        await using var app = await AppHarness.Start();
        string? picked = null;
        await app.Resolve<IMvxNavigationService>().Navigate<PickViewModel, ViewModelResultParameter<string>>(new(x => picked = x));
        var page = Assert.IsType<PickViewModel>(app.CurrentScreen);

        // Closing with a result calls the callback passed at navigation and pops the screen,
        // leaving no screens.
        await page.NavigationService.CloseWithResult(page, "Anna");

        Assert.Equal("Anna", picked);
        Assert.Empty(app.Screens);
    }

    [Fact]
    public async Task Progress_is_visible_while_slow_work_runs()
    {
        await using var app = await AppHarness.Start();
        await app.Resolve<IMvxNavigationService>().Navigate<SlowViewModel>();
        var page = Assert.IsType<SlowViewModel>(app.CurrentScreen);
        var work = new TaskCompletionSource<int>();

        // This is not awaited yet, so the progress can be observed while the task is still
        // pending.
        var running = page.DoWithProgress(work.Task);
        Assert.True(await Eventually(() => page.IsProgressVisible));
        work.SetResult(5);

        Assert.Equal(5, await running);
        Assert.True(await Eventually(() => !page.IsProgressVisible));
    }

    /// <summary>
    /// Polls every 20 ms for up to 100 tries, about two seconds, then returns the last check so the
    /// caller can assert it.
    /// </summary>
    static async Task<bool> Eventually(Func<bool> condition)
    {
        for (var i = 0; i < 100 && !condition(); i++)
            await Task.Delay(20);
        return condition();
    }
}
