/*
 * Kinds of node in the system resource tree.
 */
namespace BRAVANIA.Resources.Models;

public enum ResourceNodeKind
{
    Folder,
    Recipe,
    Flow,
    Rule,
    Variable
}
