/*
 * Failure kinds: no match at -1, then too low and too high.
 */
using BellaZa.Common;

namespace BellaZa.Exceptions
{
  public enum SWFailType
  {
    NO_MATCH = -1,
    TOO_LOW = 0,
    TOO_HIGH = 1
  }

}
