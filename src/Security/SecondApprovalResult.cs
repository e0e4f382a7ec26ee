/*
 * Records whether a second approval was granted, by whom, or why not.
 */
using BRAVANIA.Core.Abstractions;

namespace BRAVANIA.Core.Security;

public sealed record SecondApprovalResult(bool Granted, UserInfo? Approver, string? DenialReason);
