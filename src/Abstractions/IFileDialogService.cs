/*
 * Declares folder, open-file and save-file dialogs whose titles and filters default to
 * DialogDefaults constants, so callers pass only the values that differ.
 */
namespace BRAVANIA.Core.Abstractions;

public interface IFileDialogService
{
    string? ShowFolderBrowser(
        string title = DialogDefaults.SelectFolderTitle,
        string? initialPath = null);

    /// <summary>
    /// Returns an array so that multiSelect can yield several paths.
    /// </summary>
    string[]? ShowOpenFileDialog(
        string title = DialogDefaults.OpenFileTitle,
        string filter = DialogDefaults.AllFilesFilter,
        string? initialPath = null,
        bool multiSelect = false);

    string? ShowSaveFileDialog(
        string title = DialogDefaults.SaveFileTitle,
        string filter = DialogDefaults.AllFilesFilter,
        string? defaultFileName = null,
        string? initialPath = null);
}
