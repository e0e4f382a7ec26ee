/*
 * Generic JSON persistence: read a typed value or its default, or write one atomically.
 */
namespace BRAVANIA.Core.Abstractions;

public interface IJsonStore
{
    T ReadOrDefault<T>(string path);
    void WriteAtomic<T>(string path, T value);
}
