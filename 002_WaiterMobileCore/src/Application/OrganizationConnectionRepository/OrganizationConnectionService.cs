using System.Runtime.ExceptionServices;
using Arbus.Network;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Mobile.Core.Infrastructure.Repositories;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Application.OrganizationConnectionRepository;

/// <summary>
/// Keeps the connected terminal's address in memory once it is known, reading it from the
/// repository only the first time.
/// </summary>
public class OrganizationConnectionService : IOrganizationConnectionService
{
    private readonly IOrganizationConnectionRepository _repository;
    private readonly HttpClient _httpClient;
    private readonly ILogger<OrganizationConnectionService> _logger = LogHost.GetLogger<OrganizationConnectionService>();

    private Uri? _uri;

    public OrganizationConnectionService(IOrganizationConnectionRepository repository, HttpClient httpClient)
    {
        _repository = repository;
        _httpClient = httpClient;
    }

    public bool IsConnected => GetCurrentUri() != null;

    public Uri GetUri() => GetCurrentUri() ?? throw new InvalidOperationException("No terminal is connected.");

    /// <summary>
    /// Tries the QR code's addresses in their order; the first whose plugin server tells its
    /// terminal wins and is saved. When none answers, the last address's error is thrown and the
    /// earlier connection, if any, stays.
    /// </summary>
    public async Task Connect(ConnectQr qr)
    {
        Exception? lastError = null;
        foreach (var uri in qr.Uris)
        {
            try
            {
                var context = new HttpClientContext(_httpClient, uri);
                var terminal = await context.RunEndpoint(new GetTerminalEndpoint()).ConfigureAwait(false);

                _repository.SaveConnection(uri, terminal);
                _uri = uri;
                _logger.LogInformation("Connected to terminal {Terminal} at {Uri}", terminal.Name, uri);
                return;
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, "Terminal at {Uri} did not answer", uri);
                lastError = e;
            }
        }

        if (lastError != null)
        {
            ExceptionDispatchInfo.Throw(lastError);
        }

        throw new ArgumentException("The QR code holds no address.", nameof(qr));
    }

    private Uri? GetCurrentUri() => _uri ??= _repository.GetConnection()?.Item2;
}
