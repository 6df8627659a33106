/*
 * Numbers the selectable country settings and maps each number to a display name by its position
 * in a parallel array.
 */
namespace JupiterGeneral
{    
    public class XCountry
    {
        public enum ECountry
        {
	        //General
	        COUNTRY_FIRST,
	        /// <summary>
	        /// General parameters take value 0 and each later member counts up by one, so Australia
	        /// is 1 and Japan 60Hz is 27.
	        /// </summary>
	        COUNTRY_GENERAL_PARAMS = COUNTRY_FIRST,  /* General Params */
	        
	        //Australia
	        COUNTRY_AUSTRALIA,

	        //France
	        COUNTRY_FRANCE,

	        //Germany
	        COUNTRY_GERMANY,

	        //Greece
	        COUNTRY_GREECE_CONTINENT,
	        COUNTRY_GREECE_ISLANDS,

	        //Israel
	        COUNTRY_ISRAEL,

	        //Italy
	        COUNTRY_ITALY,
	        
	        //Spain
	        COUNTRY_SPAIN,
	        
	        //UK
	        COUNTRY_UK,
	        
	        //USA
	        COUNTRY_US_AUTO,
	        COUNTRY_US_208V,
	        COUNTRY_US_240V,
	        COUNTRY_US_208V_NO_NEUTRAL,
	        COUNTRY_US_240V_NO_NEUTRAL,

	        //Other Countries
	        COUNTRY_BULGARIA, 
	        COUNTRY_CZECH_REPUBLIC, 
	        COUNTRY_CYPRESS,
	        COUNTRY_BELGIUM,
	        COUNTRY_NETHERLANDS,
	        COUNTRY_PORTUGAL,
	        COUNTRY_AUSTRIA,

	        COUNTRY_THAILAND_MEA,
	        COUNTRY_SINGAPORE,
	        COUNTRY_KOREA,
	        COUNTRY_JAPAN_AUTO,
	        COUNTRY_JAPAN_50HZ,
	        COUNTRY_JAPAN_60HZ,
            /// <summary>
            /// COUNTRY_LAST repeats 27, and the next member continues from it, so Taiwan through
            /// Thailand PEA are 28 to 31 and lie above COUNTRY_LAST.
            /// </summary>
            COUNTRY_LAST = COUNTRY_JAPAN_60HZ,
            COUNTRY_TAIWAN,
            COUNTRY_DENMARK,
            COUNTRY_SWEDEN, 
            COUNTRY_THAILAND_PEA,	
	        /// <summary>
	        /// Equals 32, the number of real members and the length of Names.
	        /// </summary>
	        COUNTRY_NUM_OF_COUNTRIES,
	        /// <summary>
	        /// Fixed at 32767, outside the range of Names, so GetCountryName cannot be used for it.
	        /// </summary>
	        COUNTRY_SELECT_COUNTRY = 32767
        };

	
	    public string[] Names = new string[]
	    {
            "General",
		    "Australia",
		    "France",
		    "Germany",
		    "Greece Continent",
		    "Greece Islands",
		    "Israel",
		    "Italy",
		    "Spain",
		    "United Kingdom",
		    "USA Auto Detect",
		    "USA 208V",
		    "USA 240V",
		    "USA 208V No Neutral",
		    "USA 240V No Neutral",
		    "Bulgaria",
		    "Czech Republic",
		    "Cypress",
		    "Belgium",
		    "Netherlands",
		    "Portugal",
		    "Austria",
		    "Thailand MEA",
		    "Singapore",
		    "Korea",
		    "Japan Auto",
		    "Japan 50Hz",
		    "Japan 60Hz",
            "Taiwan",
            "Denmark",
            "Sweden", 
            "Thailand PEA"	

	    };

        /// <summary>
        /// Indexes Names with no range check, e.g. COUNTRY_ITALY (7) returns "Italy";
        /// COUNTRY_NUM_OF_COUNTRIES or COUNTRY_SELECT_COUNTRY throws IndexOutOfRangeException.
        /// </summary>
        public string GetCountryName(ECountry Country)
	    {
		    return Names[(int)Country];
	    }
    }
}
