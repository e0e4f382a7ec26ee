/*
 * Device states that an OEE service is given through SetDeviceState.
 */
namespace BRAVANIA.Core.Abstractions;

public enum OeeDeviceState
{
    Idle,
    Running,
    WaitingMaterial,
    Maintenance,
    Alarm
}
