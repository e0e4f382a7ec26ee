namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// 对话框图标类型。
/// </summary>
public enum DialogIcon
{
    /// <summary>
    /// 不显示图标。
    /// </summary>
    None,

    /// <summary>
    /// 信息图标（蓝色 i）。
    /// </summary>
    Information,

    /// <summary>
    /// 警告图标（黄色 !）。
    /// </summary>
    Warning,

    /// <summary>
    /// 错误图标（红色 ×）。
    /// </summary>
    Error,

    /// <summary>
    /// 问号图标（通常用于 YesNo 场景）。
    /// </summary>
    Question
}
