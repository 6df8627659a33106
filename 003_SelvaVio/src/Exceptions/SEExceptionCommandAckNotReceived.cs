/*
 * A distinct SEExceptionCommand subtype with no members of its own, so this case can be caught by
 * type.
 */
namespace SelvaVio.Exceptions
{
    #region Using Directives


    #endregion

    public class SEExceptionCommandAckNotReceived : SEExceptionCommand
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SEExceptionCommandAckNotReceived()
        {
        }

        #endregion //Constructors
    }
}
