namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// 对话框按钮组合。
/// </summary>
public enum DialogButtons
{
    /// <summary>
    /// 显示 OK 按钮。
    /// </summary>
    OK,

    /// <summary>
    /// 显示 OK 和 Cancel 按钮。
    /// </summary>
    OKCancel,

    /// <summary>
    /// 显示 Yes 和 No 按钮。
    /// </summary>
    YesNo,

    /// <summary>
    /// 显示 Yes、No 和 Cancel 按钮。
    /// </summary>
    YesNoCancel
}
