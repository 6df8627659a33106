using System;

using BellaZa.Common;

namespace SelvaVio.Data
{
    public class DataCountry
    {
        public SWVersion MinimumVersion
        {
            get { return _minVersion; }
            set { _minVersion = value; }
        }

        public string Name
        {
            get { return _countryName; }
            set { _countryName = value; }
        }

        public string ShortName
        {
            get { return _countryShortName; }
            set { _countryShortName = value; }
        }

        public int Index
        {
            get { return _countryIndex; }
            set { _countryIndex = value; }
        }

        public int Zone
        {
            get { return _countryZone; }
            set { _countryZone = value; }
        }

        private SWVersion   _minVersion     = new SWVersion(0, 0, 0, 0);
        private string      _countryName    = "";
        private string      _countryShortName = "";
        private int         _countryIndex;
        private int _countryZone;

        public DataCountry() { }

        /// <summary>
        /// minVer is stored as passed; unlike the copy constructor, no new SWVersion is built from
        /// it.
        /// </summary>
        public DataCountry(SWVersion minVer, string name, string shortName, int index, int zone)
        {
            _minVersion = minVer;
            _countryName = name;
            _countryShortName = shortName;
            _countryIndex = index;
            _countryZone = zone;
        }

        /// <summary>
        /// A null source leaves every default in place rather than throwing.
        /// </summary>
        public DataCountry(DataCountry dataCountry)
        {
            if(dataCountry != null)
            {
                _minVersion = new SWVersion(dataCountry.MinimumVersion);
                _countryName = dataCountry.Name;
                _countryShortName = dataCountry.ShortName;
                _countryIndex = dataCountry.Index;
                _countryZone = dataCountry.Zone;
            }
        }
    }
}
