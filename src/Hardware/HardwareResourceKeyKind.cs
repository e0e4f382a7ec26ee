/*
 * Kinds of hardware resource that a key can refer to.
 */
namespace BRAVANIA.Core.Hardware;

public enum HardwareResourceKeyKind
{
    Card,
    Axis,
    Di,
    Do,
    Ai,
    Ao,
    Comm
}
