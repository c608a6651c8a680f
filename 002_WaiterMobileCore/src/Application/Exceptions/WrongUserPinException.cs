/*
 * Exception whose message is the translated incorrect-PIN text, supplied through the base
 * constructor.
 */
using System;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.Application.Exceptions
{
    public class WrongUserPinException : Exception
    {
        public WrongUserPinException() : base(Translate.pincode_incorrect)
        {
        }
    }
}
