/*
 * Connection-lost exception type with only a parameterless constructor and no members of its own.
 */
using BellaZa.Exceptions;

namespace GalroMex.SDP {
    public class SEExceptionConnectionLostException : SEException
    {
        public SEExceptionConnectionLostException() {
        }

    }
}
