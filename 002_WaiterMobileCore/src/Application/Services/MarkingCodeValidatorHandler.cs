/*
 * Checks a scanned marking code against a fixed order and product and either accepts it or shows
 * an alert. The code must pass format, uniqueness-within-the-order and product-match checks in
 * that order. After that it is either handed to an online verification page or passed straight to
 * the caller's callback, depending on the session configuration. Failures never propagate to the
 * caller. Validation failures are recorded as analytics events, other errors are logged, and both
 * end in an alert built from the exception.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Analytics;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.AlertDialog;
using Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;
using Waiter.Shared.Marking;
using Waiter.Shared.Marking.Exceptions;

namespace Waiter.Mobile.Core.Application.Services
{
    public class MarkingCodeValidatorHandler : IMarkingCodeValidatorHandler
    {
        private readonly ILoginSession _loginSession;
        private readonly IMvxNavigationService _navigationService;
        private readonly Order _order;
        private readonly Product _product;
        
        public MarkingCodeValidatorHandler(ILoginSession loginSession, IMvxNavigationService navigationService, Order order, Product product)
        {
            _loginSession = loginSession;
            _navigationService = navigationService;
            _order = order;
            _product = product;
        }

        /// <summary>
        /// Fetched from LogHost on each access rather than stored.
        /// </summary>
        private ILogger<MarkingCodeValidatorHandler> Logger => LogHost.GetLogger<MarkingCodeValidatorHandler>();

        public Task Handle(string markingCode, Func<MarkingCodeInfo, Task> onValidMark)
        {
            // A new validator is created for each call; the overload below lets a different
            // validator be supplied.
            var markingCodeValidator = new MarkingCodeValidator();
            
            return Handle(markingCode, onValidMark, markingCodeValidator);
        }

        public async Task Handle(string markingCode,
            Func<MarkingCodeInfo, Task> onValidMark,
            IMarkingCodeValidator validator)
        {
            try
            {
                // The first failing check throws, so later checks are skipped.
                validator.EnsureMarkingCodeInValidFormat(markingCode);
                validator.EnsureMarkingCodeIsUnique(markingCode, _order);
                validator.EnsureMarkingCodeBelongsToProduct(markingCode, _product);

                // With online verification on, the callback is handed to the verification page
                // rather than invoked here.
                if (_loginSession.Configuration.OnlineMarkingCodeVerificationEnabled)
                {
                    await VerifyMarkingCode(markingCode, onValidMark).ConfigureAwait(false);
                    return;
                }

                // Offline acceptance passes null as the second MarkingCodeInfo value.
                await onValidMark.Invoke(new MarkingCodeInfo(markingCode, null)).ConfigureAwait(false);
            }
            catch (MarkingCodeValidationException markingCodeValidationException)
            {
                TrackMarkingCodeValidationException(markingCodeValidationException);
                await ShowAlertAboutException(markingCodeValidationException).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                Logger.LogError(exception, "Failed to add marking code");
                await ShowAlertAboutException(exception).ConfigureAwait(false);
            }
        }

        private static void TrackMarkingCodeValidationException(MarkingCodeValidationException markingCodeValidationException)
        {
            // Only these three validation exception types produce an event; other validation
            // exceptions still get the alert.
            switch (markingCodeValidationException)
            {
                case MarkingCodeInvalidFormatException:
                    AppAnalytics.TrackEvent("mark_scanned", "status", "This is not a marking code");
                    break;
                case MarkingCodeIsNotUniqueException:
                    AppAnalytics.TrackEvent("mark_scanned", "status", "This marking code has already been used");
                    break;
                case MarkingCodeBelongsToAnotherProductException:
                    AppAnalytics.TrackEvent("mark_scanned", "status", "The marking code belongs to another item");
                    break;
            }
        }

        private Task VerifyMarkingCode(string markingCode, Func<MarkingCodeInfo, Task> onSaleAllowed)
        {
            var parameter = new VerifyMarkingCodeViewModel.Parameter(_order, _product, markingCode, onSaleAllowed);
            return _navigationService.Navigate<VerifyMarkingCodeViewModel, VerifyMarkingCodeViewModel.Parameter>(parameter);
        }

        private Task ShowAlertAboutException(Exception exception) =>
            Alert
                .Builder
                .FromException(exception)
                .Show();
    }
}
