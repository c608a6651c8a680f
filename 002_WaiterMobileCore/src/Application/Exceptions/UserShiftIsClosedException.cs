/*
 * Exception that exposes a get-only User property alongside the standard Exception members.
 */
using System;
using Waiter.Shared.Domain.Users;

namespace Waiter.Mobile.Core.Application.Exceptions
{
    public class UserShiftIsClosedException : Exception
    {
        public User User { get; }
    }
}
