/*
 * Exception type with no members of its own beyond the SEException base.
 */
namespace SelvaVio.Exceptions {
    public class SEExceptionUpgradeBsufRecordIsNull : BellaZa.Exceptions.SEException {
        public SEExceptionUpgradeBsufRecordIsNull() {
        }
    }
}
