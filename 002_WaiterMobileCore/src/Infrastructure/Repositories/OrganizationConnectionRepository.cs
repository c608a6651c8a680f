using System;
using System.Text.Json;
using Arbus.Network;
using Microsoft.Maui.Storage;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Repositories
{
    /// <summary>
    /// Keeps the connection in the app's preferences under two keys: the server address and the
    /// terminal as JSON. Preferences cannot remove a key, so an empty value means no connection.
    /// </summary>
    public class OrganizationConnectionRepository : IOrganizationConnectionRepository
    {
        private const string UrlKey = "organization_connection_url";
        private const string TerminalKey = "organization_connection_terminal";

        public void Clear()
        {
            Preferences.Default.Set(UrlKey, string.Empty);
            Preferences.Default.Set(TerminalKey, string.Empty);
        }

        /// <summary>
        /// Null unless both values are there and readable.
        /// </summary>
        public (Terminal, Uri)? GetConnection()
        {
            var url = Preferences.Default.Get(UrlKey, string.Empty);
            var terminalJson = Preferences.Default.Get(TerminalKey, string.Empty);
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(terminalJson)
                || !Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return null;
            }

            try
            {
                var terminal = JsonSerializer.Deserialize<Terminal>(terminalJson, GlobalJsonSerializerOptions.Options);
                return terminal == null ? null : (terminal, uri);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public void SaveConnection(Uri url, Terminal terminalInfo)
        {
            Preferences.Default.Set(UrlKey, url.AbsoluteUri);
            Preferences.Default.Set(TerminalKey, JsonSerializer.Serialize(terminalInfo, GlobalJsonSerializerOptions.Options));
        }
    }
}
