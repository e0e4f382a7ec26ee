/*
 * File system helpers for creating directories, deleting files and directories, testing existence,
 * reading and writing text (including an atomic write), and listing files by pattern.
 */
namespace BRAVANIA.Core.Abstractions;

public interface IFileStorageService
{
    void EnsureDirectory(string path);
    void SafeDeleteFile(string path);
    void SafeDeleteDirectory(string path);
    bool Exists(string path);
    string ReadAllText(string path);
    void WriteAllText(string path, string content);
    void WriteAllTextAtomic(string path, string content);
    IEnumerable<string> GetFiles(string path, string searchPattern);
}
