/*
 * COM-visible delegates for progress starting, updating and ending, each passed the reporting
 * object and its own argument type.
 */
using System.Runtime.InteropServices;

namespace BellaZa.Events
{
  [ComVisible(true)]
  public delegate void SEProgressEndedEventHandler(object reporter, SEProgressEndedEventArgs e);
  [ComVisible(true)]
  public delegate void SEProgressStartedEventHandler(object reporter, SEProgressStartedEventArgs e);
  [ComVisible(true)]
  public delegate void SEProgressUpdatedEventHandler(object reporter, SEProgressUpdatedEventArgs e);
}
