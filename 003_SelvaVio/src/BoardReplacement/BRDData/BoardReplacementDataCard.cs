using SelvaVio.Devices;

namespace SelvaVio.BoardReplacement.BRDData
{
    // This class describes a board based on the actual model it represents
    // One thing that differs it from model:: ObneViaBoard is that board, relates to "Commboard" which is the actual
    // data structure which can be taken from BRD file

    // Model:: ObneViaBoard is the base model which has some data arrangers for specific board types
    public class BoardReplacementDataCard
    {
        public DeviceType SoftwareType
        {
            get { return _softwareType; }
            set { _softwareType = value; }
        }

        public string BRDDataPath
        {
            get { return _brdDataPath; }
            set { _brdDataPath = value; }
        }

        public SEPortia CommBoard
        {
            get { return _commBoard; }
            set { _commBoard = value; }
        }

        public ObneViaDevice CommDeviceToReplace
        {
            get { return _commDeviceToReplace; }
            set { _commDeviceToReplace = value; }
        }

        private DeviceType _softwareType = DeviceType.COUNT;
        private SEPortia _commBoard;
        private ObneViaDevice _commDeviceToReplace;
        private string _brdDataPath;

        public BoardReplacementDataCard()
        {
        }

        public BoardReplacementDataCard(SEPortia commBoard, ObneViaDevice commDeviceToReplace, string brdDataPath)
        {
            _commBoard = commBoard;
            _commDeviceToReplace = commDeviceToReplace;

            _brdDataPath = brdDataPath;
        }
    }
}
