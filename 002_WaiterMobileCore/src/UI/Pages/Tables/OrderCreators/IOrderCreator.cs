/*
 * Creates an order asynchronously for a given list of tables.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.Pages.Tables.OrderCreators;

public interface IOrderCreator
{
    Task CreateOrder(IReadOnlyList<Table> tables);
}
