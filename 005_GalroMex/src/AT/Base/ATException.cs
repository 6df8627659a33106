/*
 * Exception that carries only a message, passed to the base Exception.
 */
using System;

namespace GalroMex.AT.Base
{
    public class ATException : Exception
    {
        public ATException(string message): base(message)
        {
        }
    }
}
