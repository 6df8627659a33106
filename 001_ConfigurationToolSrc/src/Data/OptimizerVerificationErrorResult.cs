/*
 * Lists the outcomes of checking an optimizer against the database, with OK as zero and every
 * failure nonzero.
 */
namespace ConfigurationTool.Src.Data
{
    public enum OptimizerVerificationErrorResult
    {
        OK = 0,
        SN_EMPTY,               // SN is empty string in the list, or Id read from the optimizer during verification is empty
        ID_CHECKSUM_MISMATCH,   // The checksum calculated from the ID read during the verification db not equals to the written checksum
        MISSING,                // Optimizer is missing in database
        DUPLICATE,              // Optimizer is duplicated in the database             
        NOT_HEX,
        /// <summary>
        /// COUNT is not an outcome; it equals the number of values before it, six.
        /// </summary>
        COUNT
    }
}
