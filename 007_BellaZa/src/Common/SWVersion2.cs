/*
 * Enums for comparisons: outcome codes in two numberings, numeric bases whose values equal the
 * radix, and indices for version fields.
 */
using System.Xml.Serialization;


namespace BellaZa.Common
{
  public enum ArrayCompareResult
  {
    EQUAL = 0,
    A_BIGGER = 1,
    B_BIGGER = 2
  }

  public enum BaseTypes
  {
    BASE_2 = 2,
    BASE_8 = 8,
    BASE_10 = 10,
    BASE_16 = 16
  }

  public enum FieldEnums
  {
    MAJOR_ENUM = 0,
    MINOR_ENUM = 1,
    BUILD_ENUM = 2,
    REVISION_ENUM = 3,
    CHECKSUM_ENUM = 4,
    BETA_ENUM = 5,
    /// <summary>
    /// COUNT_ENUM equals the six field indices above it.
    /// </summary>
    COUNT_ENUM = 6
  }

  public enum ResultEnums
  {
    SMALL_THAN = -1,
    EQUAL = 0,
    GREATER_THAN = 1
  }


}
