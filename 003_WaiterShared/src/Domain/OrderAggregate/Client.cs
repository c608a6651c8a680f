/*
 * Init-only record of customer contact details.
 */
using System.Text.Json.Serialization;

namespace Waiter.Shared.Domain.OrderAggregate
{
    public record Client
    {
        public Client()
        {
        }
        public Client(string name)
        {
            Name = name;
        }
        public string Name { get; init; }
        public string Comment { get; init; }
        public string Surname { get; init; }
        /// <summary>
        /// Trim removes the joining space when a part is null or empty, e.g. Name "Ann" with a null
        /// Surname gives "Ann".
        /// </summary>
        [JsonIgnore]
        public string FullName => (Name + " " + Surname).Trim();
        public string Email { get; init; }
        public string Phone { get; init; }
    }
}
