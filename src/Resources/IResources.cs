/*
 * Typed resource lookup by path in plain and try forms, listing by type or in full, and existence
 * checks.
 */
namespace BRAVANIA.Core.Resources;

public interface IResources
{
    T Get<T>(string path) where T : class;
    bool TryGet<T>(string path, out T? value) where T : class;
    IReadOnlyList<ResourceRow> List<T>() where T : class;
    bool Exists(string path);
    IReadOnlyList<ResourceRow> List();
}
