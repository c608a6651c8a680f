/*
 * Mobile notification payload that carries a token string for one user and department.
 */
using System;

namespace Waiter.Shared.Network.DTO.MobileNotifications;

/// <summary>
/// UserId and DepartmentId go to the base record's constructor.
/// </summary>
public record PluginAuthenticationNotificationDto
    ( Guid UserId
    , Guid DepartmentId
    , string Token
    ) : MobileNotificationBaseDto(UserId, DepartmentId);
