/*
 * Modal input prompts for text, a single or multiple list pick, a combo box, a date and a
 * filterable list, returning the entered value or the chosen indices.
 */
namespace BRAVANIA.Core.Abstractions;

/// <summary>
/// Selection methods report positions in the items sequence rather than the strings themselves, so
/// callers must keep that sequence in the same order to map results back. The multi-select variant
/// returns an array of indices.
/// </summary>
public interface IInputDialogService
{
    /// <summary>
    /// 业务意义：显示文本输入窗口。
    /// </summary>
    string? ShowInput(
        string message,
        string title = DialogDefaults.InputTitle,
        string defaultValue = "");

    /// <summary>
    /// 业务意义：显示列表选择窗口。
    /// </summary>
    int ShowListSelection(
        string message,
        string title,
        IEnumerable<string> items,
        int selectedIndex = 0);

    /// <summary>
    /// 业务意义：显示多选列表窗口。
    /// </summary>
    int[] ShowMultiSelection(
        string message,
        string title,
        IEnumerable<string> items,
        IEnumerable<int>? checkedIndices = null);

    /// <summary>
    /// 业务意义：显示下拉框选择窗口。
    /// </summary>
    int ShowComboBoxSelection(
        string message,
        string title,
        IEnumerable<string> items,
        int selectedIndex = 0);

    /// <summary>
    /// 业务意义：显示日期选择窗口。
    /// </summary>
    DateTime? ShowDatePicker(
        string message,
        string title,
        DateTime? defaultDate = null);

    /// <summary>
    /// 业务意义：显示可筛选列表窗口。
    /// </summary>
    int ShowFilterableList(
        string message,
        string title,
        IEnumerable<string> items,
        int selectedIndex = 0);
}
