using System;

using Microsoft.Extensions.Logging;

using MvvmCross;
using MvvmCross.ViewModels;

using Waiter.Mobile.Core.Infrastructure.Logging;

namespace Waiter.Mobile.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            // Registered first so MvvmCross starts through AppStart; the crash handler is attached
            // only after the startup banner is logged.
            RegisterCustomAppStart<AppStart>();

            _logger.LogInformation("================= Waiter is starting =================");
            AppDomain.CurrentDomain.UnhandledException += LogUnhandledException;
        }

        private void LogUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            // ExceptionObject is typed object; this cast throws if something other than an
            // Exception was raised.
            var exception = (Exception) args.ExceptionObject;
            _logger.LogCritical(exception, "Unhandled exception");
        }

        private readonly ILogger<App> _logger = LogHost.GetLogger<App>();
    }
}
