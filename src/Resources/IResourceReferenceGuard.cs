/*
 * Finds what refers to a resource path and returns the results as a list of strings.
 */
namespace BRAVANIA.Core.Resources;

public interface IResourceReferenceGuard
{
    IReadOnlyList<string> FindReferences(string path);
}
