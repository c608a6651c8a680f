/*
 * Exception that overrides Message to return the translated object-in-use text.
 */
using System;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.Application.Exceptions
{
    public class ObjectInUseException : Exception
    {
        public override string Message => Translate.fe_object_in_use;
    }
}
