/*
 * Verifies a marking code for a given product asynchronously and returns the verification response
 * DTO.
 */
using System;
using System.Threading.Tasks;
using Waiter.Shared.Network.DTO.MarkingVerification;

namespace Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode;

public interface IMarkingCodeService
{
    Task<MarkingVerificationResponseDto> VerifyMark(Guid productId, string markingCode);
}
