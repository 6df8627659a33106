/*
 * Three message severities, numbered from zero and used by notification handlers.
 */
namespace BellaZa.Events
{
  public enum MessageType
  {
    ERROR = 0,
    INFORMATION = 1,
    WARNING = 2
  }
}
