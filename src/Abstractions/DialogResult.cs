namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// 对话框结果。
/// </summary>
public enum DialogResult
{
    /// <summary>
    /// 无结果。
    /// </summary>
    None,

    /// <summary>
    /// 用户点击了 OK。
    /// </summary>
    OK,

    /// <summary>
    /// 用户点击了 Cancel。
    /// </summary>
    Cancel,

    /// <summary>
    /// 用户点击了 Yes。
    /// </summary>
    Yes,

    /// <summary>
    /// 用户点击了 No。
    /// </summary>
    No
}
