/*
 * Host lifecycle states, from not started through stopping to stopped or faulted.
 */
namespace BRAVANIA.Core.Hosting;

public enum BRAVANIAHostState
{
    NotStarted,
    Starting,
    Running,
    Stopping,
    Stopped,
    Faulted
}
