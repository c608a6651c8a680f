/*
 * Boots the MvvmCross app. Initialize names AppStart as the first step and fills the IoC
 * container, then hooks the process-wide unhandled-exception event into the log. Session data,
 * HTTP access, repositories and page services become shared singletons, each built on first
 * resolve with its constructor dependencies taken from the same container. The per-page handlers
 * are registered so that every resolve returns a new object.
 */
using System;

using Microsoft.Extensions.Logging;

using Arbus.Network;

using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;

using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Application.MenuRepositoryManager;
using Waiter.Mobile.Core.Application.OrderRepositoryManager;
using Waiter.Mobile.Core.Application.OrganizationConnectionRepository;
using Waiter.Mobile.Core.Application.Services;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Notifications.PushNotifications.Local;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Mobile.Core.UI.Pages.Begin;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Mobile.Core.UI.Pages.ModifiersPage;
using Waiter.Mobile.Core.UI.Pages.OrderItemSplitPage;
using Waiter.Mobile.Core.UI.Pages.OrderPage.TableService;
using Waiter.Mobile.Core.UI.Pages.OrdersPage;
using Waiter.Mobile.Core.UI.Pages.OutOfStockListPage;
using Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            RegisterCustomAppStart<AppStart>();
            // The ! assumes MvvmCross setup has created the IoC provider before Initialize runs.
            RegisterServices(Mvx.IoCProvider!);

            _logger.LogInformation("================= Waiter is starting =================");
            // Hooked last, so an exception thrown while services register does not reach this
            // handler. After this point, every exception that reaches the AppDomain unhandled is
            // logged as critical.
            AppDomain.CurrentDomain.UnhandledException += LogUnhandledException;
        }

        /// <summary>
        /// The app's own services; the platform's setup registers its part (alerts, push
        /// notifications, analytics) beside them.
        /// </summary>
        private static void RegisterServices(IMvxIoCProvider ioc)
        {
            // One object backs both registrations, so code asking for LoginSession and code asking
            // for ILoginSession share the same login state. The RestaurantConfiguration factory
            // below reads that same state.
            var loginSession = new LoginSession();
            ioc.RegisterSingleton(loginSession);
            ioc.RegisterSingleton<ILoginSession>(loginSession);
            // Read on every resolve, so it follows the restaurant of the current login.
            ioc.RegisterType<RestaurantConfiguration>(() => loginSession.Configuration);

            ioc.RegisterSingleton(new HttpClient());
            // The context wraps the single HttpClient registered on the line above and is created
            // once, when first resolved.
            ioc.RegisterSingleton<IHttpClientContext>(() => new HttpClientContext(ioc.Resolve<HttpClient>()));
            // Lazy singletons: each is constructed the first time it is resolved. The order of
            // these lines therefore does not matter, as long as every dependency is registered
            // before anything resolves it.
            ioc.LazyConstructAndRegisterSingleton<IOrganizationConnectionRepository, OrganizationConnectionRepository>();
            ioc.LazyConstructAndRegisterSingleton<IOrganizationConnectionService, OrganizationConnectionService>();
            ioc.LazyConstructAndRegisterSingleton<IPluginHttpContext, PluginHttpContext>();
            ioc.LazyConstructAndRegisterSingleton<IOrderRepository, OrderRepository>();
            ioc.LazyConstructAndRegisterSingleton<IOrderService, OrderService>();
            ioc.LazyConstructAndRegisterSingleton<IMenuService, MenuService>();
            ioc.LazyConstructAndRegisterSingleton<IBeginViewModelService, BeginViewModelService>();
            ioc.LazyConstructAndRegisterSingleton<ILoginViewModelService, LoginViewModelService>();
            ioc.LazyConstructAndRegisterSingleton<ILocalPushNotifications, LocalPushNotifications>();
            ioc.LazyConstructAndRegisterSingleton<OrdersViewModelService, OrdersViewModelService>();
            ioc.LazyConstructAndRegisterSingleton<IRestaurantRepository, RestaurantRepository>();
            ioc.LazyConstructAndRegisterSingleton<IUserRepository, UserRepository>();
            ioc.LazyConstructAndRegisterSingleton<IDiscountsRepository, DiscountsRepository>();
            ioc.LazyConstructAndRegisterSingleton<IDiscountsService, DiscountsService>();
            ioc.LazyConstructAndRegisterSingleton<IOrderItemSplitViewModelService, OrderItemSplitViewModelService>();
            ioc.LazyConstructAndRegisterSingleton<IMarkingCodeService, MarkingCodeService>();
            // One a page: it keeps which dishes were stopped when the page opened.
            ioc.RegisterType<IOutOfStockListViewModelService, OutOfStockListViewModelService>();
            // One a page: it keeps whether the order's section cooks by courses.
            ioc.RegisterType<ICourseHandler, CourseHandler>();
            // Registered per type like the two above, so every resolve builds a new
            // ModifiersHandler.
            ioc.RegisterType<IModifiersHandler, ModifiersHandler>();
        }

        /// <summary>
        /// Runs for exceptions that no code caught; it only writes to the log.
        /// </summary>
        private void LogUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            var exception = (Exception) args.ExceptionObject;
            _logger.LogCritical(exception, "Unhandled exception");
        }

        /// <summary>
        /// A field initializer, so the logger exists before Initialize writes the startup line.
        /// </summary>
        private readonly ILogger<App> _logger = LogHost.GetLogger<App>();
    }
}
