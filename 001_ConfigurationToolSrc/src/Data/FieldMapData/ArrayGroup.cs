/*
 * Stores one group of solar panels in a field layout: its angle, rows and columns, offsets, cell
 * size, spacing, type code, panel model and the list of panel cells. Every public property maps to
 * a named XML element so the group can be written to and read from XML, and each list entry is
 * written as a repeated cell element. The copy constructor gives a new group the same settings and
 * its own list of cell objects.
 */
using System;
using System.Collections.Generic;

namespace ConfigurationTool.Src.Data.FieldMapData
{
    /// <summary>
    /// Array group class
    /// </summary>
    [Serializable()]
    public class ArrayGroup
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ArrayGroup() { CellItems = null; }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="group">The group to copy</param>
        public ArrayGroup(ArrayGroup group)
        {
            // Copying null yields a group left at default values: zero numbers, a null model and a
            // null cell list.
            if (group == null)
                return;

            // The fields are assigned directly rather than through the properties, which only
            // store the value.
            _angle = group.Angle;
            _columns = group.Columns;
            _rows = group.Rows;
            _xOffset = group.XOffset; ;
            _yOffset = group.YOffset; ;
            _cellWidth = group.CellWidth;
            _cellHeight = group.CellHeight;
            _type = group.Type;
            _panelModel = group.PanelModel;
            _xSpacing = group.XSpacing;
            _ySpacing = group.YSpacing;

            // A source without a cell list leaves this copy's list null too, rather than empty, so
            // a null list and an empty list stay distinct.
            if (group.CellItems == null)
                return;

            // Each cell is rebuilt with SolarPanelModuleCell's copy constructor, so adding or
            // removing cells in one group's list does not change the other group's list.
            this.CellItems = new List<SolarPanelModuleCell>(0);
            foreach (SolarPanelModuleCell cell in group.CellItems)
            {
                SolarPanelModuleCell aCell = new SolarPanelModuleCell(cell);
                this.CellItems.Add(aCell);
            }
        }

        /// <summary>
        /// Angle of the panel group
        /// </summary>
        private float _angle;
        /// <summary>
        /// XML element names are case sensitive, so these names must match the saved files exactly.
        /// </summary>
        [System.Xml.Serialization.XmlElement("angle")]
        public float Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        /// <summary>
        /// Number of columns in the group
        /// </summary>
        private int _columns;
        [System.Xml.Serialization.XmlElement("columns")]
        public int Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        /// <summary>
        /// Number of rows in the group
        /// </summary>
        private int _rows;
        [System.Xml.Serialization.XmlElement("rows")]
        public int Rows
        {
            get { return _rows; }
            set { _rows = value; }
        }

        /// <summary>
        /// X Offset of the group
        /// </summary>
        private float _xOffset;
        [System.Xml.Serialization.XmlElement("xoffset")]
        public float XOffset
        {
            get
            {
                return _xOffset;
            }
            set
            {
                _xOffset = value;
            }
        }

        /// <summary>
        /// Y Offset of the group
        /// </summary>
        private float _yOffset;
        [System.Xml.Serialization.XmlElement("yoffset")]
        public float YOffset
        {
            get
            {
                return _yOffset;
            }
            set
            {
                _yOffset = value;
            }
        }

        /// <summary>
        /// Cell width of the group
        /// </summary>
        private float _cellWidth;
        [System.Xml.Serialization.XmlElement("cellWidth")]
        public float CellWidth
        {
            get
            {
                return _cellWidth;
            }
            set
            {
                _cellWidth = value;
            }
        }

        /// <summary>
        /// Cell height of the group
        /// </summary>
        private float _cellHeight;
        /// <summary>
        /// The element is named cellSize, not cellHeight, so files must use that name for the
        /// height.
        /// </summary>
        [System.Xml.Serialization.XmlElement("cellSize")]
        public float CellHeight
        {
            get
            {
                return _cellHeight;
            }
            set
            {
                _cellHeight = value;
            }
        }

        /// <summary>
        /// Group type
        /// </summary>
        private int _type;
        [System.Xml.Serialization.XmlElement("type")]
        public int Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Panel Model
        /// </summary>
        private string _panelModel;
        [System.Xml.Serialization.XmlElement("panelmodel")]
        public string PanelModel
        {
            get
            {
                return _panelModel;
            }
            set
            {
                _panelModel = value;
            }
        }

        /// <summary>
        /// X Spacing
        /// </summary>
        private float _xSpacing;
        [System.Xml.Serialization.XmlElement("xspacing")]
        public float XSpacing
        {
            get
            {
                return _xSpacing;
            }
            set
            {
                _xSpacing = value;
            }
        }

        /// <summary>
        /// Y Spacing
        /// </summary>
        private float _ySpacing;
        [System.Xml.Serialization.XmlElement("yspacing")]
        public float YSpacing
        {
            get
            {
                return _ySpacing;
            }
            set
            {
                _ySpacing = value;
            }
        }

        /// <summary>
        /// A list of cell items
        /// </summary>
        private List<SolarPanelModuleCell> _cellItems;
        /// <summary>
        /// XmlElement on a list makes the serializer write each cell as its own cell element
        /// directly inside the group, with no wrapper element; a null list writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElement("cell")]
        public List<SolarPanelModuleCell> CellItems
        {
            get { return _cellItems; }
            // The setter stores the given list itself, so the caller and the group share it; only
            // the copy constructor builds a separate list.
            set { _cellItems = value; }
        }
    }
}
