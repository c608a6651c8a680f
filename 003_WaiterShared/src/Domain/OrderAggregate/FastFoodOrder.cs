/*
 * Fast-food order whose JSON carries a type discriminator ("fastfood", or "tab" for Tab) and whose
 * alias joins the localized order word and number.
 */
using System.Text.Json.Serialization;
using Waiter.Shared.Resources;

namespace Waiter.Shared.Domain.OrderAggregate
{
    [JsonDerivedType(typeof(Tab), "tab")]
    [JsonDerivedType(typeof(FastFoodOrder), "fastfood")]
    public record FastFoodOrder : Order
    {
        public const string GuestName = "NoGuest";
        public FastFoodOrder()
        {
        }
        [JsonIgnore]
        public override string Alias => $"{Translate.Order} {Number}";
    }
}
