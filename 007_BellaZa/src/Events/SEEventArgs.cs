using System.Runtime.InteropServices;

namespace BellaZa.Events
{
    /// <summary>
    /// Base class for event argument classes.
    /// </summary>
    [ComVisibleAttribute(true)]public abstract class SEEventArgs
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SEEventArgs"/> class.
        /// </summary>
        public SEEventArgs()
        {}
        #endregion
    }
}
