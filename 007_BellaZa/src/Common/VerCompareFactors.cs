/*
 * Interfaces for checking data equality and for comparing through an EqualForCompareOwner.
 */
namespace BellaZa.Common
{
  public interface ISEDataEqual<T>
  {
    bool IsDataEqual(T other);    
  }

  public interface ISEEqualForComparable<T>
  {
     void EqualsForCompare(EqualForCompareOwner owner, T other);

  }
}
