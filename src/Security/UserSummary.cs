/*
 * Read-only view of a user account with roles, status flags and timestamps.
 */
namespace BRAVANIA.Core.Security;

public sealed record UserSummary
{
    public int Id { get; init; }
    public string Username { get; init; } = string.Empty;
    public string DisplayName { get; init; } = string.Empty;
    public IReadOnlyList<string> Roles { get; init; } = Array.Empty<string>();
    /// <summary>
    /// First listed role, or an empty string when there are none, so callers need no count check.
    /// </summary>
    public string PrimaryRole => Roles.Count > 0 ? Roles[0] : string.Empty;
    public string Department { get; init; } = string.Empty;
    public string Email { get; init; } = string.Empty;
    public bool IsDisabled { get; init; }
    public bool IsLockedOut { get; init; }
    public DateTime? LastLoginTime { get; init; }
    public DateTime CreatedTime { get; init; }
}
