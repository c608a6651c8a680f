/*
 * Marker exception with no members beyond Exception, told apart by its type alone.
 */
using System;

namespace Waiter.Mobile.Core.Application.Exceptions
{
    public class FailedToUpdateOutOfStockListException : Exception
    {
    }
}
