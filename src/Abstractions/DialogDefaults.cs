/*
 * Holds the default dialog titles and file filter that the dialog service methods use as optional
 * parameter values.
 */
namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// 弹窗系统契约默认值。
/// <para>既用于抽象层零依赖 fallback，也用于应用层首次启动极早期的输入/日志显示。</para>
/// </summary>
public static class DialogDefaults
{
    public const string InfoTitle = "信息";
    public const string WarningTitle = "警告";
    public const string ErrorTitle = "错误";
    public const string ConfirmTitle = "确认";
    public const string InputTitle = "输入";
    public const string SelectFolderTitle = "选择文件夹";
    public const string OpenFileTitle = "打开文件";
    public const string SaveFileTitle = "保存文件";
    /// <summary>
    /// Filter text follows the display-name|pattern form; this single pair matches every file.
    /// </summary>
    public const string AllFilesFilter = "所有文件|*.*";
}
