/*
 * Abstract base exception with an overridable display title that defaults to Translate.error.
 */
using System;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.Application.Exceptions
{
    public abstract class AppException : Exception
    {
        public virtual string Title => Translate.error;
    }
}
