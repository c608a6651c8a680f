/*
 * AppException that overrides both Title and Message with translated resources, so neither depends
 * on constructor input.
 */
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.Application.Exceptions
{
    public class ParentOrderNotFoundException : AppException
    {
        public override string Title => Translate.NoOrdersYet;
        public override string Message => Translate.NoPreviousOrdersOnTableCreateNew;
    }
}
