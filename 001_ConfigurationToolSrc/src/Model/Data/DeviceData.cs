/*
 * Base of the data objects a product keeps (status, regional, comm, combi and optimizer data):
 * each belongs to the product that built it and passes that product here.
 */
using ConfigurationTool.Src.Model.Devices.Base;

namespace ConfigurationTool.Src.Model.Data
{
    public abstract class DeviceData
    {
        private readonly SEProduct _owner;

        /// <summary>
        /// The product this data belongs to.
        /// </summary>
        public SEProduct Owner
        {
            get { return _owner; }
        }

        protected DeviceData(SEProduct owner)
        {
            _owner = owner;
        }
    }
}
