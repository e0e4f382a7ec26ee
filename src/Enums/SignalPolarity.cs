/*
 * Whether a signal counts as active at the high or the low level.
 */
namespace BRAVANIA.Core.Enums
{
    public enum SignalPolarity
    {
        ActiveHigh,
        ActiveLow
    }
}
