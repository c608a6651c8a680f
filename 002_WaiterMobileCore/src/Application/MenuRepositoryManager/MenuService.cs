/*
 * Keeps the last menu and out-of-stock list fetched through the plugin HTTP context, and answers
 * every lookup from those copies without calling the server. Until UpdateMenu or
 * UpdateOutOfStockList succeeds, lookups see the initial Menu instance and an empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin;
using Waiter.Mobile.Core.Infrastructure.Network.Plugin.Endpoints;
using Waiter.Shared.Domain;
using Waiter.Shared.Domain.Food.OutOfStock;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Mobile.Core.Application.MenuRepositoryManager
{
    /// <summary>
    /// Loads the menu at login and the remaining amounts when the order page asks.
    /// </summary>
    public class MenuService : IMenuService
    {
        /// <summary>
        /// The GS1 application identifier of the GTIN that starts a marking code.
        /// </summary>
        private const string GtinPrefix = "01";

        private readonly IPluginHttpContext _context;
        private readonly ILogger<MenuService> _logger = LogHost.GetLogger<MenuService>();

        public MenuService(IPluginHttpContext context)
        {
            _context = context;
        }

        public Menu Menu { get; private set; } = new();

        public IReadOnlyList<OutOfStockPosition> OutOfStockList { get; private set; } = [];

        public async Task UpdateMenu()
        {
            // Exceptions from the endpoint reach the caller, unlike in UpdateOutOfStockList, and
            // Menu keeps its previous value.
            Menu = await _context.RunEndpoint(new GetMenuEndpoint()).ConfigureAwait(false);
        }

        public async Task<bool> UpdateOutOfStockList()
        {
            try
            {
                // If the request throws, this assignment never runs, so the previous list stays in
                // use.
                OutOfStockList = await _context.RunEndpoint(new GetRemainingAmountsEndpoint()).ConfigureAwait(false);
                return true;
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, "Failed to update the out-of-stock list.");
                return false;
            }
        }

        /// <summary>
        /// Null when no entry has the product's id; the first matching entry wins.
        /// </summary>
        public decimal? GetRemainingAmount(Product product) => OutOfStockList.FirstOrDefault(x => x.Id == product.Id)?.Amount;

        /// <summary>
        /// Zero or less reads as STOP. G29 drops trailing zeros, so 2.50m shows as 2.5, with the
        /// current culture's decimal separator.
        /// </summary>
        public string GetRemainingAmountText(decimal? amount) => amount switch
        {
            null => string.Empty,
            <= 0 => "STOP",
            _ => amount.Value.ToString("G29", CultureInfo.CurrentCulture)
        };

        /// <summary>
        /// Case-insensitive substring match in the current culture; an empty query returns every
        /// product of the section.
        /// </summary>
        public IEnumerable<Product> SearchForProducts(string query, Section section) => Menu.AllProducts
            .Where(x => x.IncludedInSection(section) && x.Name.Contains(query, StringComparison.CurrentCultureIgnoreCase));

        /// <summary>
        /// First throws InvalidOperationException when no group lists the product.
        /// </summary>
        public ProductGroup GetProductGroup(Product product) =>
            Menu.AllGroups().First(x => x.Products.Any(p => p.Id == product.Id));

        /// <summary>
        /// A scanned marking code holds the product's 14-digit barcode after "01".
        /// </summary>
        public Task<Product?> GetItemByBarcode(string barcode, Section section)
        {
            // The first product in menu order wins. A stored 14-digit code 04601234567890 matches
            // the scan 0104601234567890 followed by anything. Codes of other lengths match only
            // when they equal the whole scan.
            var product = Menu.AllProducts.FirstOrDefault(x => x.IncludedInSection(section) && x.Barcodes.Any(code =>
                code == barcode || code.Length == 14 && barcode.StartsWith(GtinPrefix + code, StringComparison.Ordinal)));
            return Task.FromResult(product);
        }
    }
}
