/*
 * Passes the terminal's connect code straight to the organization connection service, which does
 * the connecting and keeps the connection.
 */
using Waiter.Mobile.Core.Application.OrganizationConnectionRepository;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.Pages.Begin;

public class BeginViewModelService(IOrganizationConnectionService connectionService) : IBeginViewModelService
{
    public Task ConnectToTerminal(ConnectQr connectQr) => connectionService.Connect(connectQr);
}
