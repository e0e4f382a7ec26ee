namespace BRAVANIA.Core.Security;

/// <summary>
/// 服务方法级权限豁免（参见 <see cref="NoPermissionAttribute"/>）。<see cref="Reason"/> 为说明文字。
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class NoServicePermissionAttribute : Attribute
{
    /// <summary>
    /// The service-layer counterpart of NoPermissionAttribute, also with a required reason.
    /// </summary>
    public NoServicePermissionAttribute(string reason)
    {
        Reason = reason;
    }

    public string Reason { get; }
}
