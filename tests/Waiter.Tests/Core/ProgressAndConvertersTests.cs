/*
 * Tests for the delayed progress helper, several binding value converters and the factory that
 * builds an order line with its default modifiers. Converters are called through
 * IMvxValueConverter with a shared helper, so each case uses the same entry point a binding would.
 * The decimal formatting test first sets a fresh MvvmCross IoC container holding a restaurant
 * configuration as the global provider. Its expected comma separator comes from the registered
 * ru-RU culture, not from the invariant culture passed to Convert.
 */
using System.Collections;
using System.Globalization;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.IoC;
using Waiter.Mobile.Core.UI;
using Waiter.Mobile.Core.UI.Pages.OrderPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.Converters;
using Waiter.Mobile.Core.UI.ValueConverters;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Tests.Core;

public class ProgressAndConvertersTests
{
    /// <summary>
    /// Passes object as the target type, a null parameter and the invariant culture, so only the
    /// value changes from case to case.
    /// </summary>
    static object? Convert(IMvxValueConverter converter, object? value) =>
        converter.Convert(value, typeof(object), null!, CultureInfo.InvariantCulture);

    [Fact]
    public async Task Progress_shows_only_for_slow_work_and_stays_a_while()
    {
        // shown counts calls of the show callback. hidden completes when the hide callback runs,
        // so the test can await the hide even if it arrives after DoWithProgress has returned.
        var shown = 0;
        var hidden = new TaskCompletionSource();

        // Work that finishes at once hands back its result, and the show callback never runs.
        Assert.Equal(1, await DelayedProgressBar.DoWithProgress(() => Task.FromResult(1), () => shown++, () => hidden.TrySetResult()));
        await hidden.Task;
        Assert.Equal(0, shown);

        // A new source is needed because the first one has already completed.
        hidden = new TaskCompletionSource();
        var started = DateTime.UtcNow;
        // A one-second task is slow enough for the progress to be shown exactly once.
        await DelayedProgressBar.DoWithProgress(() => Task.Delay(1000), () => shown++, () => hidden.TrySetResult());
        await hidden.Task;
        Assert.Equal(1, shown);
        // The time elapsed since start must cover both the wait before showing and the minimum
        // time the progress stays shown.
        Assert.True(DateTime.UtcNow - started >= DelayedProgressBar.BeforeProgressDelay + DelayedProgressBar.ShowProgressAtLeastFor);
    }

    [Fact]
    public async Task Progress_hides_at_once_when_the_work_fails()
    {
        var hidden = new TaskCompletionSource();
        // The work is started before the call and fails after 450 ms.
        var work = Task.Run(async () => { await Task.Delay(450); throw new InvalidOperationException(); });

        await Assert.ThrowsAsync<InvalidOperationException>(() => DelayedProgressBar.DoWithProgress(work, () => { }, () => hidden.TrySetResult()));
        // The hide callback must have run by the time the exception reaches the caller, with no
        // minimum display wait.
        Assert.True(hidden.Task.IsCompleted);
    }

    [Fact]
    public void Converters_through_their_interface()
    {
        // AnyInCollection and CollectionIsEmpty both give false for null, so null counts as
        // neither a non-empty nor an empty collection.
        Assert.Equal(false, Convert(new AnyInCollection(), null));
        Assert.Equal(true, Convert(new AnyInCollection(), new ArrayList { 1 }));
        Assert.Equal(false, Convert(new CollectionIsEmpty(), null));
        Assert.Equal(true, Convert(new CollectionIsEmpty(), new ArrayList()));
        Assert.Equal(false, Convert(new InvertBool(), true));
        // A single space counts as not empty for the emptiness converters but as white space for
        // the white-space converter, which inverts it to false.
        Assert.Equal(false, Convert(new IsStringEmpty(), " "));
        Assert.Equal(true, Convert(new IsStringEmptyInvert(), " "));
        Assert.Equal(false, Convert(new IsStringWhiteSpaceInvert(), " "));
        // Ready converts to true and Kitchen to false.
        Assert.Equal(false, Convert(new OrderItemStatusToVisibilityValueConverter(), OrderItemStatusInternal.Kitchen));
        Assert.Equal(true, Convert(new OrderItemStatusToVisibilityValueConverter(), OrderItemStatusInternal.Ready));

        IMvxValueConverter intToString = new IntToString();
        Assert.Equal("7", Convert(intToString, 7));
        // ConvertBack turns white space into 0 but throws FormatException for text that is not a
        // number.
        Assert.Equal(0, intToString.ConvertBack(" ", typeof(int), null!, CultureInfo.InvariantCulture));
        Assert.Equal(12, intToString.ConvertBack("12", typeof(int), null!, CultureInfo.InvariantCulture));
        Assert.Throws<FormatException>(() => intToString.ConvertBack("x", typeof(int), null!, CultureInfo.InvariantCulture));
    }

    [Fact]
    public void General_number_drops_trailing_zeros_in_the_restaurants_culture()
    {
        // The new container replaces the global IoC provider for this test.
        var container = new MvxIoCContainer();
        container.RegisterSingleton(new RestaurantConfiguration { Culture = "ru-RU" });
        Mvx.IoCProvider = container;

        Assert.Equal("2,5", Convert(new DecimalToGStringConverter(), 2.50m));
        // Null passes through as null rather than as an empty string.
        Assert.Null(Convert(new DecimalToGStringConverter(), null));
    }

    [Fact]
    public void New_product_gets_the_modifiers_with_a_default_amount()
    {
        // The dish has two simple modifiers, one with a default amount of 1 and one without, plus
        // a group holding one modifier with a default amount of 2.
        var dish = new Product { Id = Guid.NewGuid() };
        var group = Guid.NewGuid();
        var menu = new Menu
        {
            SimpleModifiers = { [dish.Id] = [new ModifierChild(new Product()) { DefaultAmount = 1 }, new ModifierChild(new Product())] },
            GroupModifiers = { [dish.Id] = [new ModifierGroupChild(group, [new ModifierChild(new Product()) { DefaultAmount = 2 }])] }
        };

        var line = OrderProductFactory.CreateWithDefaultModifiers(Guid.NewGuid(), dish, menu);

        // Only modifiers with a default amount are added. The simple one carries Guid.Empty as its
        // group id, and the grouped one carries the group's id.
        Assert.Equal([(Guid.Empty, 1), (group, 2)], line.Modifiers.Select(x => (x.ModifierGroupFixedId, x.Amount)));
    }
}
