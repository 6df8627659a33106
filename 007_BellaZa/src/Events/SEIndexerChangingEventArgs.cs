namespace BellaZa.Events
{
    /// <summary>
    /// Provides data for the
    /// 	<see cref="BellaZa.Common.SEDictionary&lt;TKey,TValue&gt;.SEIndexerChanging"/>
    /// and
    /// 	<see cref="BellaZa.Common.SEList&lt;T&gt;.SEIndexerChanging"/>
    /// events.
    /// </summary>
    public class SEIndexerChangingEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SEIndexerChangingEventArgs"/> class.
        /// </summary>
		public SEIndexerChangingEventArgs(object key)
		{
		}
    }
}
