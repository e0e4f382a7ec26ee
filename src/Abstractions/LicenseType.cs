/*
 * License tiers, numbered upward from Trial at zero.
 */
namespace BRAVANIA.Core.Abstractions;

public enum LicenseType
{
    Trial = 0,
    Standard = 1,
    Professional = 2,
    Enterprise = 3
}
