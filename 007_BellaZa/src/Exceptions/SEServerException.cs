/*
 * Exception whose message is an error code, given as an integer turned into decimal text or as a
 * string.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SEServerException : Exception
    {
        #region Constructors
        public SEServerException(int code)
            : base(code.ToString())
        {
        }

        public SEServerException(string code)
            : base(code)
        {

        }
        #endregion
    }
}
