/*
 * Links a source action Guid to suggestion text and product code strings.
 */
using System;

namespace Waiter.Shared.Network.DTO
{
    public class Upsale
    {
        public Guid SourceActionId { get; set; }
        public string SuggestionText { get; set; }
        public string[] ProductCodes { get; set; }
    }
}
