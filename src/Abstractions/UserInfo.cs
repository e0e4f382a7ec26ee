namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// A user as seen by permission checks and approvals.
/// </summary>
public sealed class UserInfo
{
    public string Username { get; set; } = string.Empty;
}
