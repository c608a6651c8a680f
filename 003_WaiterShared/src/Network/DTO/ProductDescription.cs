/*
 * Record of a product's description text, caloricity, carbohydrate, protein and fat values,
 * allergen list and photo.
 */
using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO
{
    public record ProductDescription
    (
        string Description, 
        decimal Caloricity, 
        decimal Carbohydrate, 
        decimal Protein, 
        decimal Fat, 
        IReadOnlyList<string> Allergens, 
        string Photo
    );
}
