/*
 * Holds a name and a refresh interval in milliseconds; both stay settable after either
 * constructor, and neither value is checked.
 */
namespace BellaZa.Common
{
    /// <summary>
    /// Holds all the data required to run a SEThread.
    /// </summary>
    public class SEThreadData
    {
        /// <summary>
        /// Starts empty rather than null, so the parameterless constructor leaves Name as an empty
        /// string.
        /// </summary>
        private string _name = "";
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _refreshIntervalMiliSecs;
        public int RefreshIntervalInMiliSecs
        {
            get { return _refreshIntervalMiliSecs; }
            set { _refreshIntervalMiliSecs = value; }
        }

        public SEThreadData()
        {
        }

        public SEThreadData(string name, int intervalInMiliSecs)
        {
            this.Name = name;
            this.RefreshIntervalInMiliSecs = intervalInMiliSecs;
        }
    }
}
