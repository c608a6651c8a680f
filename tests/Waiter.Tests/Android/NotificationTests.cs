/*
 * Checks the phone's notifications. Push messages of each known type must post a notification with
 * that type's title and text, while a message of another type, or one with no type, posts nothing.
 * A dish readied through the server's staff route must show both as a notification and as the
 * item's status on the open order. Dispose ends the session after each test.
 */
using Android.App;
using Android.StandIn;
using AndroidHost;
using PluginServer;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Tests.Android;

public class NotificationTests : IDisposable
{
    public void Dispose() => PhoneSession.Close();

    /// <summary>
    /// Group summaries are left out, so the counts and searches see only the notifications the
    /// messages posted.
    /// </summary>
    static List<Notification> Shown() => Phone.Notifications.Where(x => !x.Notification.IsGroupSummary).Select(x => x.Notification).ToList();

    static void Push(string type, string payload)
        => Phone.ReceiveMessage(new Dictionary<string, string> { ["notificationType"] = type, ["notificationPayload"] = payload });

    [Fact]
    public async Task Push_messages_post_the_notification_of_their_type()
    {
        await using var server = await PluginServerHost.StartAsync();
        Assert.True(PhoneSession.Open(server, "1234"));

        Push("WaiterCall", """{"table":4}""");
        // The same table's call is sent twice; Assert.Single below requires a single notification
        // for it.
        Push("WaiterCall", """{"table":4}""");
        Push("WaiterCallCard", """{"table":2}""");
        Push("NewOrder", """{"tableNumber":7}""");
        // Five dishes are sent: the notification shows the first three and a line "+ 2" for the
        // rest.
        Push("DishesOutOfStock", """{"dishes":["Soup","Pie","Cake","Tea","Cola"]}""");
        Push("OrderPaid", """{"tableNumber":3,"orderNumber":15,"leftToPay":200}""");
        // leftToPay above zero reads as partially paid, with the sum left; zero reads as paid.
        Push("OrderPaid", """{"tableNumber":3,"orderNumber":16,"leftToPay":0}""");
        // The list is taken before the last two messages, so the equal count afterwards shows that
        // neither of them posted anything.
        var posted = Shown();
        Push("GuestsAreSeated", """{"table":4}""");
        Phone.ReceiveMessage(new Dictionary<string, string> { ["notificationPayload"] = """{"table":4}""" });

        Assert.Equal(posted.Count, Shown().Count);
        Assert.Single(posted, x => x.Title == "Table 4 is calling you");
        Assert.Contains(posted, x => (x.Title, x.Text) == ("Table 2", "Card payment"));
        Assert.Contains(posted, x => (x.Title, x.Text) == ("Table 7", "New order"));
        Assert.Contains(posted, x => x.Title == "Out-of-stock list" && x.Lines.SequenceEqual(["Soup", "Pie", "Cake", "+ 2"]));
        Assert.Contains(posted, x => (x.Title, x.Text) == ("Table 3", "Order 15 is partially paid, $200.00 left to pay"));
        Assert.Contains(posted, x => x.Text == "Order 16 was paid");
        // This phone posts no group summaries, so each notification alerts itself.
        Assert.All(posted, x => Assert.False(x.Silent));
    }

    [Fact]
    public async Task A_dish_the_kitchen_readies_shows_ready_on_its_open_order_and_in_a_notification()
    {
        await using var server = await PluginServerHost.StartAsync();
        Assert.True(PhoneSession.Open(server, "1234"));
        Assert.True(Phone.WaitUntil(() => Phone.Find("101") != null));
        PhoneHost.Execute("tap 101");
        var order = server.State.Orders.Single(x => x.Number == 101);
        // Tomato soup must be the only such product across all guests of order 101.
        var soup = order.Guests.SelectMany(x => x.Items).OfType<OrderProduct>().Single(x => x.Product.Name == "Tomato soup");

        // Sent again until the app's hub connection, made after login, hears it.
        using var http = new HttpClient { BaseAddress = server.Address };
        // At most 100 tries, 100 ms apart. The route answers 409 while the item is still new, and
        // EnsureSuccessStatusCode turns that into a failure, so the seed's soup must already be
        // sent.
        for (var i = 0; i < 100 && !Shown().Any(x => (x.Title, x.Text) == ("Table 1", "Tomato soup")); i++)
        {
            (await http.PostAsync($"staff/orders/{order.Id}/items/{soup.Id}/ready", null)).EnsureSuccessStatusCode();
            await Task.Delay(100);
        }

        // The id of every drawable the app ships; the notification's small icon must be one of
        // them.
        var drawables = typeof(WaiterAndroid.Resource.Drawable).GetFields().Select(x => (int)x.GetValue(null)!);
        Assert.Contains(Shown(), x => (x.Title, x.Text) == ("Table 1", "Tomato soup") && drawables.Contains(x.SmallIcon));
        // The open order's item must show "ready" in its item_status view.
        Assert.True(Phone.WaitUntil(() => Phone.Find("ready") is { } status && Phone.IdName(status.Id) == "item_status"));
    }
}
