/*
 * Holds the address string and port number of a host server endpoint, set either through the
 * properties or through the two-argument constructor.
 */
namespace GalroMex.AT.ConnectOne.Data {
    public class iChipHostServerEndPoint {
        private string _address;
        public string Address {
            get { return _address; }
            set { _address = value; }
        }

        private int _port;
        public int Port {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Leaves the address null and the port zero until they are set.
        /// </summary>
        public iChipHostServerEndPoint() {
        }

        public iChipHostServerEndPoint(string address, int port) {
            _address = address;
            _port = port;
        }
    }
}
