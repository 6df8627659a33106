/*
 * Script command that sends a program image held in a DATFile to a device. PopulateSusCommand
 * fills the DATFile from a generic command's parameter list. RunCommand later passes the image's
 * bytes and checksum to the device's DoUpgrade, so populating the command, or using the DATFile
 * constructor, must come first; otherwise the run does nothing.
 */
using SelvaVio.Exceptions;

namespace SelvaVio.UpgradeScript {
    public class SUSCommandUpgrade : SUSCommand {
        #region Constants

        /// <summary>
        /// Minimum number of parameters PopulateSusCommand needs: data, checksum and type, in that
        /// order.
        /// </summary>
        public const int NUM_PARAMS = 3;
        #endregion

        #region Members

        private DATFile _datFile;

        #endregion

        #region Properties

        public DATFile DATFile {
            get { return _datFile; }
            set { _datFile = value; }
        }

        #endregion

        #region Constructor

        public SUSCommandUpgrade()
            : base() {
        }

        public SUSCommandUpgrade(DATFile datFile)
            : this() {
            _datFile = new DATFile(datFile);
        }

        #endregion

        #region Public Methods

        public override void RunCommand(Devices.ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier) {
            // With nothing to send, the command returns without touching the device or the
            // notifier.
            if (null == commDevice || null == _datFile || null == _datFile.ProgramData || _datFile.ProgramData.Length <= 0) {
                return;
            }

            uint originalTimeout = commDevice.DeviceDefaultTimeout;
            // The device timeout is doubled only while the upgrade runs, for example 3000 becomes
            // 6000. It is restored on both the success path and the exception path.
            commDevice.DeviceDefaultTimeout = originalTimeout * 2;

            int bank = 0;
            // susData is read only when the device is an SEInverterDSP. For VENUS_POWER or
            // JUPITER_POWER scripts the upgrade then uses its BankPower instead of the general
            // Bank.
            if (commDevice is Devices.SEInverterDSP &&
                (susData.DeviceType == Devices.DeviceType.VENUS_POWER || susData.DeviceType == Devices.DeviceType.JUPITER_POWER)) {
                bank = ((Devices.SEInverterDSP)commDevice).BankPower;
            } else {
                bank = commDevice.Bank;
            }

            try {
                commDevice.DoUpgrade(0, _datFile.ProgramData, _datFile.ProgramData.Length, 0, _datFile.CheckSum, bank, notifier);
            } catch (System.Exception ex) {
                commDevice.DeviceDefaultTimeout = originalTimeout;
                throw ex;
            }

            commDevice.DeviceDefaultTimeout = originalTimeout;
        }

        /*
         * override the PopulateSusCommand in order to provide the specific code for dat file
         * */
        public override void PopulateSusCommand(SUSGenericCommand genericCommand) {
            if (null == genericCommand) {
                throw new Exceptions.SEExceptionUpgradeCommandIsNullException();
            }

            // With no parameter list, or fewer than three parameters, the existing DATFile is left
            // as it was.
            if (null != genericCommand.CommandParams && genericCommand.CommandParams.Count >= NUM_PARAMS) {
                _datFile = new DATFile();

                // populate the dat file data
                byte[] datData = (byte[])genericCommand.CommandParams[0];
                // Parameter 0 must already be a byte array. Parameters 1 and 2 are parsed from
                // their ToString text, so a boxed number and its text form both work. A failure at
                // any of these steps leaves _datFile as a new, partly filled object.
                uint checksum = uint.Parse(genericCommand.CommandParams[1].ToString());

                _datFile.ProgramData = datData;
                _datFile.CheckSum = checksum;
                _datFile.Type = (DATFile.DATType)int.Parse(genericCommand.CommandParams[2].ToString());
            }
        }

        #endregion
    }
}
