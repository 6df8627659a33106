/*
 * Holds one RS485 setting, whether this side is the bus master; it starts false and carries no
 * other state or logic.
 */
namespace ConfigurationTool.Src.Model.Data
{
    public class CommDataRS485
    {
        #region Private Memeber Variable(s)
        private bool _isRS485Master;
        #endregion Private Member Variable(s)

        public bool Master
        {
            get { return _isRS485Master; }
            set { _isRS485Master = value; }
        }

        #region Constructor(s)
        public CommDataRS485()
        {
        }
        #endregion Constructor(s)
    }
}
