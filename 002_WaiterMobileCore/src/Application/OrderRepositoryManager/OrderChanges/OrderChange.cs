/*
 * Abstract unit of order modification. ObjectId names the affected object, Save applies the change
 * through an IOrderRepository, and Name reports the runtime subclass name.
 */
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Repositories;

namespace Waiter.Mobile.Core.Application.OrderRepositoryManager.OrderChanges
{
    public abstract class OrderChange
    {
        public string Name => GetType().Name;

        public abstract Guid ObjectId { get; }
        public abstract Task Save(IOrderRepository orderRepository);
    }
}
