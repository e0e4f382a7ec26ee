/*
 * Declares on a view model property the permission code that governs its visibility; the code is
 * stored as given.
 */
namespace BRAVANIA.Core.Security;

/// <summary>
/// 作用在 ViewModel 属性上的「可见性权限码」声明。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class PermissionVisibleAttribute : Attribute
{
    public PermissionVisibleAttribute(string permissionCode)
    {
        PermissionCode = permissionCode;
    }

    public string PermissionCode { get; }
}
