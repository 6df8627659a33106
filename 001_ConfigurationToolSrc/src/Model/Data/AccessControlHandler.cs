/*
 * Holds exclusive-control state as plain values with no logic: whether control is currently held,
 * whether it is wanted, and when the last keep-alive for it was sent.
 */
namespace ConfigurationTool.Src.Model.Data
{
    public class AccessControlHandler
    {
        /// <summary>
        /// Starts true, while the wanted flag starts false and the keep-alive time starts at zero.
        /// </summary>
        private bool _isExclusivelyControlling = true;

        private bool _shouldControlExclusively;

        private long _lastExclusiveControlKeepAliveSentTime;

        public bool IsExclusivelyControling
        {
            get { return _isExclusivelyControlling; }
            set { _isExclusivelyControlling = value; }
        }

        public bool ControlExclusively
        {
            get { return _shouldControlExclusively; }
            set
            {
                _shouldControlExclusively = value;
            }
        }

        public long LastExclusiveControlKeepAliveSent
        {
            get { return _lastExclusiveControlKeepAliveSentTime; }
            set { _lastExclusiveControlKeepAliveSentTime = value; }
        }

        public AccessControlHandler()
        {
        }
    }
}
