/*
 * Typed cfg file access: load whole files or named sections into types with a parameterless
 * constructor, save them back, and watch a file for changes through a disposable handle.
 */
namespace BRAVANIA.Core.Cfg;

public interface ICfgFile
{
    T Load<T>(string file, CfgScope scope = CfgScope.Root) where T : new();
    T LoadSection<T>(string file, string section, CfgScope scope = CfgScope.Root) where T : new();
    void Save<T>(string file, T value, CfgScope scope = CfgScope.Root);
    void SaveSection<T>(string file, string section, T value, CfgScope scope = CfgScope.Root);
    IDisposable Watch(string file, CfgScope scope, Action onChange);
}
