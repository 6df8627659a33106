/*
 * Defines a base domain exception that can carry an extra object and a boolean flag, plus four
 * specific exceptions that only pass a message and an inner exception on to it. An integer code
 * turns into the message text through ToString. Only the three- and four-argument constructors, or
 * the property setters, fill the extra object and flag.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SEException : Exception
    {
        /// <summary>
        /// These stay null and false unless the longer constructors or the setters assign them.
        /// </summary>
        private object _obj;
        private bool _bool;

        public object ExceptionObject
        {
            get { return _obj; }
            set { _obj = value; }
        }

        public bool ExceptionBoolean
        {
            get { return _bool; }
            set { _bool = value; }
        }

        public SEException()
            : base()
        {
        }

        /// <summary>
        /// The message-only form chains to the two-argument constructor with a null inner
        /// exception.
        /// </summary>
        public SEException(string message)
            : this(message, null)
        {
        }

        public SEException(int code)
            : this(code, null)
        {
        }

        public SEException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The code becomes the Message text, so code 42 gives the message "42".
        /// </summary>
        public SEException(int code, Exception innerException)
            : base(code.ToString(), innerException)
        {
        }

        public SEException(string message, Exception innerException, object obj)
            : this(message, innerException)
        {
            _obj = obj;
            // Setting false explicitly matches the field's default, so this overload differs from
            // the four-argument one only in fixing the flag to false.
            _bool = false;
        }

        public SEException(string message, Exception innerException, object obj, bool bol)
            : this(message, innerException)
        {
            _obj = obj;
            _bool = bol;
        }
    }

    /// <summary>
    /// The derived types expose only the three standard constructors, so ExceptionObject and
    /// ExceptionBoolean can be set on them only through the setters after creation.
    /// </summary>
    public class SESolarArrayNumberPanelsTruncatedToZeroException : SEException
    {
        public SESolarArrayNumberPanelsTruncatedToZeroException() : base() { }

        public SESolarArrayNumberPanelsTruncatedToZeroException(string message) : base(message) { }

        public SESolarArrayNumberPanelsTruncatedToZeroException(string message, System.Exception innerException) : base(message, innerException) { }
    }

    public class SENoUserPermissionDoDownloadFromServerException : SEException
    {
        public SENoUserPermissionDoDownloadFromServerException() : base() { }

        public SENoUserPermissionDoDownloadFromServerException(string message) : base(message) { }
        public SENoUserPermissionDoDownloadFromServerException(string message, System.Exception innerException) : base(message, innerException) { }
    }

    public class SEGridNotSupported : SEException
    {
        public SEGridNotSupported() : base() { }

        public SEGridNotSupported(string message) : base(message) { }
        public SEGridNotSupported(string message, System.Exception innerException) : base(message, innerException) { }
    }

    public class SESolarPanelNotSupported : SEException
    {
        public SESolarPanelNotSupported() : base() { }

        public SESolarPanelNotSupported(string message) : base(message) { }
        public SESolarPanelNotSupported(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
