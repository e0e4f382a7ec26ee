/*
 * Declares on a class the permission code needed to load its view, plus an optional fallback view
 * id set by initializer; neither value is validated here.
 */
namespace BRAVANIA.Core.Security;

/// <summary>
/// ViewModel 权限声明：标注加载该视图所需的权限码。
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class RequiresPermissionForViewAttribute : Attribute
{
    public RequiresPermissionForViewAttribute(string permissionCode)
    {
        PermissionCode = permissionCode;
    }

    /// <summary>所需的权限码。</summary>
    public string PermissionCode { get; }

    /// <summary>
    /// 视图被权限拒绝时推荐重定向到的 ViewId；为空表示无推荐目标。
    /// </summary>
    public string? FallbackViewId { get; init; }
}
