/*
 * Exception with a fixed, untranslated English message passed to the base constructor.
 */
using System;

namespace Waiter.Mobile.Core.Application.Exceptions
{
    public class UnauthorizedUserException : Exception
    {
        public UnauthorizedUserException() : base("User authorization has failed.")
        {
        }
    }
}
