/*
 * The result of comparing two software versions. CompareTo hands the value on as it is and Equals
 * tests it against 0, so less is negative, equal is 0 and greater is positive; undefined stands
 * apart from all three.
 */
namespace BellaZa.Definitions
{
    public enum VersionCompareResult
    {
        VERSION_IS_UNDEFINED = -2,
        VERSION_LESS_THAN = -1,
        VERSION_EQUAL = 0,
        VERSION_GREATER_THAN = 1
    }
}
