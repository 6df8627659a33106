/*
 * Holds system-level status read from a product: the model name and serial number, the comm
 * board's software version, the total energy figure and whether the comm board can be replaced.
 * Every member is a plain get/set over a private field with no checks or conversion, and the
 * constructor hands the product to the DeviceData base.
 */
using ConfigurationTool.Src.Model.Devices.Base;
using BellaZa.Common;

namespace ConfigurationTool.Src.Model.Data
{
    /// <summary>
    /// Represents a data received from the system.
    /// </summary>
    public class SystemStatus : DeviceData 
    {
        #region Vars

        /// <summary>
        /// Backs CommBoardVersion.
        /// </summary>
        private SWVersion _cpuVer;

        /// <summary>
        /// Stored as given; no unit or range is enforced here.
        /// </summary>
        private float _totalEnergy;

        private bool _commBoardReplacable;

        #endregion //Vars

        #region Methods

        public string ProductModel
        {
            get
            {
                return _productModel;
            }
            set
            {
                _productModel = value;
            }
        }

        public string ProductSerialNumber
        {
            get
            {
                return _productSerialNumber;
            }
            set
            {
                _productSerialNumber = value;
            }
        }


        public SWVersion CommBoardVersion
        {
            get
            {
                return _cpuVer;
            }
            set
            {
                _cpuVer = value;
            }
        }

        public float TotalEnergy
        {
            get
            {
                return _totalEnergy;
            }
            set
            {
                _totalEnergy = value;
            }
        }

        public bool CommBoardReplacable
        {
            get
            {
                return _commBoardReplacable;
            }
            set
            {
                _commBoardReplacable = value;
            }
        }

        /// <summary>
        /// These start as empty strings, so reading the model or serial before any set gives an
        /// empty string rather than null.
        /// </summary>
        private string _productModel = "";
        private string _productSerialNumber = "";

        #endregion //Methods

        #region Constructor
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="product"></param>
        public SystemStatus(SEProduct product)
            : base(product)
        {}
        #endregion //Constructor

    }
}
