namespace BellaZa.Events
{
    /// <summary>
    /// Provides data for the <see cref="BellaZa.Common.SEDictionary&lt;TKey,TValue&gt;.SEIndexerChanged"/>
    /// and <see cref="BellaZa.Common.SEList&lt;T&gt;.SEIndexerChanged"/> events.
    /// </summary>
    public class SEIndexerChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SEIndexerChangedEventArgs"/> class.
        /// </summary>
		public SEIndexerChangedEventArgs(object key)
		{
		}
    }
}
