/*
 * Sizes of the combiner's tables.
 */
namespace CombiTelemDefs
{
    public enum ECombiConsts
    {
        // parameters each string of a combiner has
        SIZE_OF_STRING_DEF_PARAM_TABLE = 8,
    }
}
