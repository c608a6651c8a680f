// Stand-in for the restaurant POS plugin server (not available here): an order's discounts, its checkout and its payment.
using System.Text.Json;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Domain.OrderPaymentAggregate;
using Waiter.Shared.Network.DTO;
using static PluginServer.Routes.OrderLookup;

namespace PluginServer.Routes;

public static class PaymentRoutes
{
    public static void Map(IEndpointRouteBuilder api)
    {
        var one = api.MapGroup("/v2/orders/{orderId:guid}");

        // A discount the waiter may apply: its percent of the subtotal, or the sum given for a flexible one, off the
        // total; applied again, it replaces itself. Answers the order's discounts.
        one.MapPost("/discounts", (Guid orderId, OrderDiscountDto dto, PluginState state) => Edit(state, orderId, order =>
        {
            var node = state.Discounts.AsArray().FirstOrDefault(x => x!["id"]!.GetValue<Guid>() == dto.DiscountId);
            var discount = node?.Deserialize<Discount>(PluginJson.Options);
            if (discount is not { IsActive: true, CanApplyManually: true })
                return Results.NotFound();
            if (discount.IsFlexibleSum ? dto.Sum is not > 0 : dto.Sum != null)
                return Results.BadRequest();

            var sum = dto.Sum ?? Math.Round(order.GetSubtotal(Menu(state)) * node!["percent"]!.GetValue<decimal>() / 100, 2);
            order.Discounts.RemoveAll(x => x.DiscountId == discount.Id);
            order.Discounts.Add(new OrderDiscount(-sum, discount.Id));
            return PluginJson.Ok(order.Discounts);
        }));

        one.MapDelete("/discounts/{discountId:guid}", (Guid orderId, Guid discountId, PluginState state) => Edit(state, orderId, order =>
            order.Discounts.RemoveAll(x => x.DiscountId == discountId) > 0 ? PluginJson.Ok(order.Discounts) : Results.NotFound()));

        // Both checkout routes of the plugin's versions answer alike, from the order as the server holds it.
        api.MapGet("/v1/orders/{orderId:guid}/payment/checkout", (Guid orderId, PluginState state) => Edit(state, orderId, order => PluginJson.Ok(Checkout(state, order))));
        api.MapGet("/op/orderpayproto/{orderId:guid}/token", (Guid orderId, PluginState state) => Edit(state, orderId, order => PluginJson.Ok(Checkout(state, order))));

        // Pays what is left of the order with one of the restaurant's payment types; the paid order is closed.
        one.MapPost("/payment", (Guid orderId, OrderPaymentDto dto, PluginState state) => Edit(state, orderId, order =>
        {
            var checkout = Checkout(state, order);
            if (checkout.PaymentItems.All(x => x.Id != dto.PaymentTypeId))
                return Results.NotFound();
            if (dto.Sum != checkout.Total - checkout.Prepayment)
                return Results.Conflict();

            state.Orders.Remove(order);
            state.Payments.Add((order.Id, dto));
            return Results.NoContent();
        }));
    }

    private static OrderCheckout Checkout(PluginState state, Order order)
    {
        var menu = Menu(state);
        var paymentTypes = state.PaymentTypes.Deserialize<List<PaymentTypeV0>>(PluginJson.Options)!;
        return new OrderCheckout(order.Id, order.Number, paymentTypes, 0, order.DiscountsSum, order.GetSubtotal(menu), order.GetTotal(menu), new EReceipt(string.Empty, string.Empty));
    }
}
