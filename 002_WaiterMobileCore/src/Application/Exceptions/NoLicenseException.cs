/*
 * Exception whose message is the translated license-limit text, set in its constructor.
 */
using System;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.Application.Exceptions
{
    public class NoLicenseException : Exception
    {
        public NoLicenseException() : base(Translate.mc_license_limit)
        {
        }
    }
}
