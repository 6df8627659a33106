/*
 * Bit-flag options: each value is a distinct bit, and MAX combines all four into 15.
 */
namespace BellaZa.Common
{
  public enum VersionOptions
  {
    NONE = 0,
    TRIM_TRAIL = 1,
    ADD_CHECKSUM_DECIMAL = 2,
    ADD_CHECKSUM_HEX = 4,
    ADD_BETA_INDICATION = 8,
    MAX = TRIM_TRAIL | ADD_CHECKSUM_DECIMAL | ADD_CHECKSUM_HEX | ADD_BETA_INDICATION
  }
}
