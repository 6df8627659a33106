/*
 * Declares the callback signature for handlers that receive DataInEventArgs from a sender.
 */
namespace AdvStream
{
  public delegate void DataInEventHandler(object Sender, DataInEventArgs e);
}
