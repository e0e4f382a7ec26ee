using BRAVANIA.Core.Abstractions;

namespace BRAVANIA.Core.Security;

/// <summary>
/// <see cref="ISecurityService"/> 的常用扩展：提供 EnsureHasPermission 便捷断言。
/// </summary>
public static class SecurityServiceExtensions
{
    /// <summary>
    /// 要求当前用户拥有指定权限；若无则抛出 <see cref="UnauthorizedAccessException"/>。
    /// </summary>
    public static void EnsureHasPermission(this ISecurityService service, string permissionCode)
    {
        // Throws instead of returning false. When nobody is logged in, the message shows a
        // placeholder in place of the username.
        if (!service.HasPermission(permissionCode))
            throw new UnauthorizedAccessException($"当前用户 {service.CurrentUser?.Username ?? "<未登录>"} 无权限执行 {permissionCode}");
    }
}
