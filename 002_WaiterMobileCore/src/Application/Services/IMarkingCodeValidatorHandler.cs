using System;
using System.Threading.Tasks;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Application.Services
{
    /// <summary>
    /// Checks a scanned marking code and hands a valid one to the caller.
    /// </summary>
    public interface IMarkingCodeValidatorHandler
    {
        Task Handle(string markingCode, Func<MarkingCodeInfo, Task> onValidMark);
    }
}
