/*
 * Counterpart delegate and interface for the notice SEBindingList raises before an indexed
 * assignment takes effect.
 */
namespace BellaZa.Events
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public delegate void SEIndexerChangingEventHandler(object sender, SEIndexerChangingEventArgs e);

    public interface ISENotifyIndexerChanging
    {
        event SEIndexerChangingEventHandler SEIndexerChanging;
    }
}
