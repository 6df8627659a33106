/*
 * Adds no members to SEException; only its type tells it apart.
 */
namespace SelvaVio.Exceptions
{
    #region Using Directives

    using BellaZa.Exceptions;

    #endregion

    public class SEExceptionUpgradeBsufRecordIdDoesNotMatchPortiaId : BellaZa.Exceptions.SEException { }
}
