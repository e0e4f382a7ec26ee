/*
 * Keyed secret string storage with try-get, set and remove.
 */
namespace BRAVANIA.Core.Abstractions;

public interface ISecretStore
{
    bool TryGet(string key, out string? value);

    void Set(string key, string value);

    void Remove(string key);
}
