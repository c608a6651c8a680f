/*
 * Exception whose message is the translated order-not-found text, passed to the base constructor.
 */
using System;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.Application.Exceptions
{
    public class OrderNotFoundException : Exception
    {
        public OrderNotFoundException() : base(Translate.OrderNotFound)
        {
        }
    }
}
