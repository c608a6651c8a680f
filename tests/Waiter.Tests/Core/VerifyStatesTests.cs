/*
 * Tests of the marking code verification states, driven by a test plugin that returns queued
 * answers. Each state's MoveNext takes a code and returns the next state. An allowed answer ends
 * in a sale-allowed state that stays put. A forbidden answer gives a state whose next step
 * verifies another copy. A failed request gives a could-not-verify state whose next step asks the
 * plugin again.
 */
using Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode;
using Waiter.Mobile.Core.UI.Pages.VerifyMarkingCode.VerifyStates;
using Waiter.Shared.Network.DTO.MarkingVerification;

namespace Waiter.Tests.Core;

public class VerifyStatesTests
{
    /// <summary>The plugin's answers in turn; an exception is no answer.</summary>
    class Plugin(params object[] answers) : IMarkingCodeService
    {
        /// <summary>
        /// Each VerifyMark call takes the next answer, so each test queues exactly the calls it
        /// expects. A further call makes Dequeue throw.
        /// </summary>
        readonly Queue<object> _answers = new(answers);

        public Task<MarkingVerificationResponseDto> VerifyMark(Guid productId, string markingCode) => _answers.Dequeue() switch
        {
            Exception e => Task.FromException<MarkingVerificationResponseDto>(e),
            var answer => Task.FromResult((MarkingVerificationResponseDto)answer),
        };
    }

    /// <summary>
    /// Starts from the verifying state with a random product id and verifies the code "code".
    /// </summary>
    static Task<IMarkingCodeVerifyState> Verify(IMarkingCodeService plugin) =>
        new VerifyingMarkingCodeState(plugin, Guid.NewGuid()).MoveNext("code", CancellationToken.None);

    [Fact]
    public async Task An_allowed_code_ends_in_sale_allowed_with_the_plugins_answer()
    {
        var answer = new MarkingVerificationResponseDto(true);
        var state = Assert.IsType<SaleAllowedMarkingCodeState>(await Verify(new Plugin(answer)));
        Assert.Equal(("code", answer), (state.MarkingCodeInfo.Code, state.MarkingCodeInfo.VerificationResult));
        // Sale allowed is final: MoveNext with another code returns the same instance.
        Assert.Same(state, await state.MoveNext("other", CancellationToken.None));
    }

    [Fact]
    public async Task A_forbidden_code_moves_on_to_verifying_the_next_copy()
    {
        var state = await Verify(new Plugin(new MarkingVerificationResponseDto(false), new MarkingVerificationResponseDto(true)));
        Assert.IsType<SaleForbiddenMarkingCodeState>(state);
        Assert.IsType<SaleAllowedMarkingCodeState>(await state.MoveNext("copy", CancellationToken.None));
    }

    [Fact]
    public async Task No_answer_is_could_not_verify_and_repeating_asks_again()
    {
        // The first request fails with HttpRequestException, and the repeat gets an allowed
        // answer.
        var state = await Verify(new Plugin(new HttpRequestException(), new MarkingVerificationResponseDto(true)));
        Assert.IsType<CouldNotVerifyMarkingCodeState>(state);
        Assert.IsType<SaleAllowedMarkingCodeState>(await state.MoveNext("code", CancellationToken.None));
    }
}
