/*
 * Immutable guest profile: identity, birth date, allergens, favors, a note, suggested and favorite
 * dishes as products, and legacy suggestion texts.
 */
using System;
using System.Collections.Generic;
using Waiter.Shared.Domain.MenuAggregate;

namespace Waiter.Shared.Network.DTO.Loyalty;

public record GuestInfoResponseDto(
    string Name,
    string Photo,
    string Type,
    DateTime DateOfBirth,
    IReadOnlyList<string> Allergens,
    IReadOnlyList<string> Favors,
    string Note,
    IReadOnlyList<Product> DishSuggestions,
    IReadOnlyList<Product> FavoriteDishes,
    IReadOnlyList<string> LegacySuggestionTexts);
