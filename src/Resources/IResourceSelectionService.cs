/*
 * Turns a resource selection request into a result.
 */
namespace BRAVANIA.Core.Resources;

public interface IResourceSelectionService
{
    ResourceSelectionResult Select(ResourceSelectionRequest request);
}
