/*
 * Selects where a cfg file lives: the shared root or the per-machine folder.
 */
namespace BRAVANIA.Core.Cfg;

public enum CfgScope
{
    Root,       // <root>/cfg/
    Machine     // <root>/cfg/<machine>/cfg/
}
