/*
 * Error severity, rising from Info at zero to Critical at three.
 */
namespace BRAVANIA.Core.Exceptions
{
    /// <summary>
    /// 错误严重等级
    /// </summary>
    public enum ErrorSeverity
    {
        Info = 0,
        Warning = 1,
        Error = 2,
        Critical = 3
    }
}
