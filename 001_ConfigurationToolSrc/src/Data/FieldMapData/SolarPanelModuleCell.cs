/*
 * Describes one panel position in a field map as XmlSerializer reads and writes it. The XML
 * element names differ from the property names, so the file must match the names in the XmlElement
 * attributes, not the properties.
 */
using System;

using System.Xml.Serialization;


namespace ConfigurationTool.Src.Data.FieldMapData
{
    public class SolarPanelModuleCell
    {
        #region Members

        private string _barCode;
        private int _inverterNumber;
        private int _stringNumber;
        private int _panelNumber;
        private int _type;
        private int _enabled;
        /// <summary>
        /// Starts at -1 rather than 0, so a cell read from XML without a part element keeps -1.
        /// </summary>
        private int _part = -1;

        #endregion

        #region Prop / Public

        [XmlElement("barcode")]
        public string BarCode { get { return _barCode; } set { _barCode = value; } }
        [XmlElement("inverterName")]
        public int InverterNumber { get { return _inverterNumber; } set { _inverterNumber = value; } }
        [XmlElement("stringName")]
        public int StringNumber { get { return _stringNumber; } set { _stringNumber = value; } }
        [XmlElement("instrnum")]
        public int PanelNumber { get { return _panelNumber; } set { _panelNumber = value; } }
        [XmlElement("type")]
        public int Type { get { return _type; } set { _type = value; } }
        [XmlElement("enable")]
        public int Enabled { get { return _enabled; } set { _enabled = value; } }
        [XmlElement("part")]
        public int Part { get { return _part; } set { _part = value; } }

        #endregion

        #region CC

        public SolarPanelModuleCell()
        {
        }

        /// <summary>
        /// Copies every field from another cell; a null source leaves the defaults, including Part
        /// at -1.
        /// </summary>
        public SolarPanelModuleCell(SolarPanelModuleCell cell)
        {
            if (cell != null)
            {
                this._barCode = cell.BarCode;
                this._stringNumber = cell.StringNumber;
                this._inverterNumber = cell.InverterNumber;
                this._panelNumber = cell.PanelNumber;
                this._type = cell.Type;
                this._enabled = cell.Enabled;
                this._part = cell.Part;
            }
        }

        #endregion
    }
}
