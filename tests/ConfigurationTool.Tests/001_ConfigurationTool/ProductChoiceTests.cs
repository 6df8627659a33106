/*
 * Checks how GetProductByPortia picks a product object from a communication board, a mode and
 * access data. Each board is built with only the family and type of its identity set. The tests
 * expect the identity to choose the product class even against the mode. For a single-phase
 * battery inverter they expect the mode to decide, and no product at all when the mode is
 * unchecked.
 */
using BellaZa.Common;
using ConfigurationTool.Src.Model.Devices;
using ConfigurationTool.Src.Model.Devices.Base;
using SelvaVio.Data;
using SelvaVio.Devices;
using SelvaVio.Records.UnifiedControl;
using SESecurity;
using Xunit;

namespace ConfigurationTool.Tests.ToolTests
{
    public class ProductChoiceTests
    {
        /// <summary>
        /// Builds a board with a fixed 0x1A2B, a default software version and UNKNOWN mode, so only
        /// the identity's family and type differ between calls.
        /// </summary>
        private static SEPortia CommBoard(CalroLiaProductFamily family, CalroLiaProductType type)
        {
            SEPortia portia = new SEPortia(null, 0x1A2B, null, new SWVersion(), POLESTAR_MODE.UNKNOWN, false, false);
            SEGetIdentityResponse identity = new SEGetIdentityResponse();
            // The response holds family and type as raw ushorts, so the enum values are cast.
            identity.ProductFamily = (ushort)family;
            identity.ProductType = (ushort)type;
            portia.Identity = new PortiaIdentity(identity);
            return portia;
        }

        [Fact]
        public void IdentityChoosesTheProductAndTheModeDecidesWhenItCannot()
        {
            // A multi-phase identity with a SINGLE_PHASE mode still yields Inverter3Phase.
            SEProduct threePhase = SEProduct.GetProductByPortia(CommBoard(CalroLiaProductFamily.MULTIPLE_PHASE_INVERTER, CalroLiaProductType.MULTIPLE_PHASE_INVERTER),
                POLESTAR_MODE.SINGLE_PHASE, new AccessLevelData());
            Assert.IsType<Inverter3Phase>(threePhase);
            // A guest's user name on the product is the board ID with its checksum.
            Assert.Equal("00001A2B-" + Utils.GetCheckSum("00001A2B").ToUpper(), threePhase.AccessLevelData.UserName);

            // A battery-inverter identity has no class of its own here, so the mode passed in
            // decides.
            SEPortia batteryInverter = CommBoard(CalroLiaProductFamily.SINGLE_PHASE_INVERTER, CalroLiaProductType.SINGLE_PHASE_BATTERY_INVERTER);
            Assert.IsType<Inverter3Phase>(SEProduct.GetProductByPortia(batteryInverter, POLESTAR_MODE.MULTI_PHASE, new AccessLevelData()));
            // UNCHECKED leaves the choice open, and null comes back.
            Assert.Null(SEProduct.GetProductByPortia(batteryInverter, POLESTAR_MODE.UNCHECKED, new AccessLevelData()));
        }
    }
}
