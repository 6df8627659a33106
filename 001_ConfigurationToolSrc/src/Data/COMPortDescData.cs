/*
 * Holds a COM port's caption and description as two strings that start empty, and can clone
 * another instance field by field.
 */
namespace ConfigurationTool.Src.Data
{
    /// <summary>
    /// This class contains the description of the COM port.
    /// The description is comprised from Caption and Description.
    /// </summary>
    public class COMPortDescData
    {
        private string _caption = "";
        private string _description = "";
        
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public COMPortDescData() { }

        /// <summary>Copy constructor</summary>
        public COMPortDescData(COMPortDescData data)
        {
            // A null source leaves both strings empty instead of throwing; strings are immutable,
            // so sharing them with the source is harmless.
            if (data != null)
            {
                _caption = data.Caption;
                _description = data.Description;
            }
        }
    }
}
