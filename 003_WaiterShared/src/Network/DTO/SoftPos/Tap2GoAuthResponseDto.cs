/*
 * Record of three strings: agent, an obsolete app password and a secret key.
 */
using System;

namespace Waiter.Shared.Network.DTO.SoftPos
{
    public record Tap2GoAuthResponseDto
    (
        string Agent, 

        [property: Obsolete]
        string AppPassword, 

        string SecretKey
    );
}
