/*
 * Command exception base deriving from SEException, with a NACK subtype that it also catches.
 */
using BellaZa.Exceptions;


namespace SelvaVio.Exceptions
{
    public class SEExceptionCommand : SEException
    {
        public SEExceptionCommand() : base() { }
    }

    public class SEExceptionCommandNackReceived : SEExceptionCommand
    {
        public SEExceptionCommandNackReceived() : base() { }
    }
}
