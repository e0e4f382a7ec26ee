/*
 * Immutable set of editable user fields, each defaulting to an empty string, not null.
 */
namespace BRAVANIA.Core.Security;

public sealed record UserEditModel
{
    public string DisplayName { get; init; } = string.Empty;
    public string Role { get; init; } = string.Empty;
    public string Department { get; init; } = string.Empty;
    public string Email { get; init; } = string.Empty;
}
