/*
 * Declares the delegate and the interface publishing it; SEBindingList raises it after an indexed
 * assignment.
 */
namespace BellaZa.Events
{
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	public delegate void SEIndexerChangedEventHandler(object sender, SEIndexerChangedEventArgs e);

	public interface ISENotifyIndexerChanged
	{
		event SEIndexerChangedEventHandler SEIndexerChanged;
	}

}
