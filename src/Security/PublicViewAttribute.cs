/*
 * Parameterless marker for public views; it carries no data, so only its presence matters.
 */
namespace BRAVANIA.Core.Security;

/// <summary>
/// 视图级公共面板声明。
/// 典型场景：登录面板、关于面板、空态占位面板。
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class PublicViewAttribute : Attribute
{
    public PublicViewAttribute()
    {
    }
}
