/*
 * Stores, reads and clears a server address paired with its terminal; reading returns a nullable
 * tuple.
 */
using System;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.Infrastructure.Repositories
{
    public interface IOrganizationConnectionRepository
    {
        void Clear();

        (Terminal, Uri)? GetConnection();

        void SaveConnection(Uri url, Terminal terminalInfo);
    }
}
