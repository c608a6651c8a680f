/*
 * Fast-food order kept as a named tab, whose alias is simply its name.
 */
using System.Text.Json.Serialization;

namespace Waiter.Shared.Domain.OrderAggregate
{
    public record Tab : FastFoodOrder
    {
        public string Name { get; set; }

        public Tab(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Left out of JSON because it only mirrors Name.
        /// </summary>
        [JsonIgnore]
        public override string Alias => Name;
    }
}
