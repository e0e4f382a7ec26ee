namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// Permission checks for the logged-in user, implemented by the host; CurrentUser is null when
/// nobody is logged in.
/// </summary>
public interface ISecurityService
{
    UserInfo? CurrentUser { get; }
    bool HasPermission(string permissionCode);
}
