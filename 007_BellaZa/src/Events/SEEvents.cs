/*
 * COM-visible delegates: one for sender-based events, and one for notifications with a caption,
 * type and any number of arguments.
 */
using System.Runtime.InteropServices;

namespace BellaZa.Events
{
  [ComVisible(true)]
  public delegate void SEEventHandler(object sender, SEEventArgs e);

  [ComVisible(true)]
  public delegate void SENotifyEventHandler(string caption, MessageType type, params SENotifyEventArgs[] e);
}
