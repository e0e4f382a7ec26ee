/*
 * Declares a method-level permission exemption; the constructor stores the given reason text
 * unchanged.
 */
namespace BRAVANIA.Core.Security;

/// <summary>
/// 方法级权限豁免声明。Reason 为说明文字。
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class NoPermissionAttribute : Attribute
{
    public NoPermissionAttribute(string reason)
    {
        Reason = reason;
    }

    public string Reason { get; }
}
