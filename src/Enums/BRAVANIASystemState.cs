/*
 * Overall system states, from not initialized through running and paused to alarm, emergency stop
 * and fault.
 */
namespace BRAVANIA.Core.Enums
{
    /// <summary>
    /// 系统状态
    /// </summary>
    public enum BRAVANIASystemState
    {
        NotInitialized,
        Initializing,
        Idle,
        Running,
        Paused,
        Stopping,
        Stopped,
        Alarmed,
        EmergencyStopped,
        Faulted
    }
}
