using BellaZa.Events;
namespace BellaZa.Events
{
   	/// <summary>
    /// The method that will handle the SEIndexerChanging event raised when
    /// the value of an index is about to change.
    /// </summary>
    public delegate void SEIndexerChangingEventHandler(object sender, SEIndexerChangingEventArgs e);
    /// <summary>
    /// The method that will handle the
    /// 	<see cref="ISENotifyIndexerChanged.SEIndexerChanged"/>
    /// event raised when the value of an index has changed.
    /// </summary>
    public delegate void SEIndexerChangedEventHandler(object sender, SEIndexerChangedEventArgs e);
}
