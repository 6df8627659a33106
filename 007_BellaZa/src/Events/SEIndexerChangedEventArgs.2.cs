/*
 * Interfaces that let a class expose events for an indexer changing and having changed.
 */
namespace BellaZa.Events
{
  public interface ISENotifyIndexerChanging
  {
    event SEIndexerChangingEventHandler SEIndexerChanging;
  }

  public interface ISENotifyIndexerChanged
  {
    event SEIndexerChangedEventHandler SEIndexerChanged;
  }

}
