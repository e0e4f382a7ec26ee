namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// One security audit record; QueryAsync filters on Timestamp, Username and Action.
/// </summary>
public sealed class SecurityAuditEntry
{
    public DateTime Timestamp { get; set; }
    public string Username { get; set; } = string.Empty;
    public string Action { get; set; } = string.Empty;
}
