/*
 * An SEException subtype with no members, told apart only by its type.
 */
namespace SelvaVio.Exceptions
{
    using BellaZa.Exceptions;

    public class SEExceptionSUFDataCouldNotBeLoadedException : BellaZa.Exceptions.SEException { }
}
