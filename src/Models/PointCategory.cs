/*
 * Whether a point belongs to the system or to work.
 */
namespace BRAVANIA.Core.Models
{
    public enum PointCategory
    {
        System,
        Work
    }
}
