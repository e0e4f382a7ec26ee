namespace BRAVANIA.Core.Security;

/// <summary>
/// 服务方法级权限声明，以编译期常量给出权限码。
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class RequiresServicePermissionAttribute : Attribute
{
    /// <summary>
    /// 初始化服务级权限特性。
    /// </summary>
    /// <param name="permissionCode">权限码字符串字面量。</param>
    public RequiresServicePermissionAttribute(string permissionCode)
    {
        // Stored exactly as given, with no check or normalisation.
        PermissionCode = permissionCode;
    }

    /// <summary>
    /// 获取服务级权限码常量。
    /// </summary>
    public string PermissionCode { get; }
}
