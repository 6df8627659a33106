/*
 * Stand-in for the device: one parameter of a board. It holds the value in use, the value saved
 * in the board's memory (what a reset brings back) and the factory default, as a number (the
 * bits of a float for a float parameter) or as text for a string parameter.
 */
namespace DeviceStandIn
{
    public class StandInParam
    {
        /// <summary>
        /// The name the board reports for the parameter.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The parameter type as sent on the wire (the project's ParamType).
        /// </summary>
        public short Type { get; set; }

        /// <summary>
        /// Value in use.
        /// </summary>
        public uint Value { get; set; }

        /// <summary>
        /// Text in use, for a string parameter.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Lowest value the parameter takes, as reported by the info request.
        /// </summary>
        public uint Min { get; set; }

        /// <summary>
        /// Highest value the parameter takes, as reported by the info request.
        /// </summary>
        public uint Max { get; set; }

        private uint _saved;
        private string _savedText;
        private uint _default;
        private string _defaultText;

        public StandInParam(string name, short type, uint value, string text)
        {
            Name = name;
            Type = type;
            Value = _saved = _default = value;
            Text = _savedText = _defaultText = text;
            Max = uint.MaxValue;
        }

        /// <summary>
        /// Keeps the value in use in the board's memory.
        /// </summary>
        public void Save()
        {
            _saved = Value;
            _savedText = Text;
        }

        /// <summary>
        /// Brings back the saved value, as a reset does.
        /// </summary>
        public void Restore()
        {
            Value = _saved;
            Text = _savedText;
        }

        /// <summary>
        /// Sets and saves the factory default.
        /// </summary>
        public void ResetToDefault()
        {
            Value = _default;
            Text = _defaultText;
            Save();
        }

        /// <summary>
        /// Factory default, as reported by the info request.
        /// </summary>
        public uint Default
        {
            get { return _default; }
        }
    }
}
