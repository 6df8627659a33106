/*
 * Declares two exceptions derived from SEException that add no data or message, so callers can
 * tell the two cases apart only by catching the specific type.
 */
using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
        public class SEExceptionUpgradeBsufRecordIsNotValid : SEException
        {
			public SEExceptionUpgradeBsufRecordIsNotValid()
                : base()
            {
            }
        }

        public class SEExceptionUpgradeCommBoardIsNull : SEException
        {
            public SEExceptionUpgradeCommBoardIsNull()
                : base()
            {
            }
        }
}
