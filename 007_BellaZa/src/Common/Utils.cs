/*
 * Static helper routines for an energy-monitoring application; none of them keeps state beyond the
 * constants and the shared en-US culture. The 32-bit conversion helpers write a value into a
 * four-byte little-endian stream and read the same bits back as another type. The timestamp
 * helpers count whole seconds from a 1970 or a 2000 base, and the checksum helpers add bytes or
 * hex pairs and keep the low byte. The unit helpers come in pairs, one picking a suffix by
 * threshold and one dividing the value down, so callers must pass the same input to both.
 * GetTypeByTypeName maps a column type name to a CLR type that GetValueByType then uses to parse
 * raw text, and the lazy Combine and Append iterators feed GetCartesianProduct.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace BellaZa.Common
{
    public static class Utils
    {
        private const int MAX_BITS_TO_USE = 32;
        private const int BASE_10 = 10;
        private const int ASCII_DIFF = 48;
        private const int MSECS_IN_SEC = 1000;
        private const int SECS_IN_MIN = 60;
        private const int MINS_IN_HOUR = 60;
        /// <summary>
        /// Derived as 60 * 60 = 3600 seconds per hour.
        /// </summary>
        private const int SECS_IN_HOUR = (SECS_IN_MIN * MINS_IN_HOUR);

        /// <summary>
        /// Binary (1024-based) steps for file sizes. Each is a power of two, so even the terabyte
        /// value 1024^4 is exact in a float.
        /// </summary>
        private const float BYTE_TO_KB = 1024;
        private const float BYTE_TO_MB = BYTE_TO_KB * BYTE_TO_KB;
        private const float BYTE_TO_GB = BYTE_TO_MB * BYTE_TO_KB;
        private const float BYTE_TO_TB = BYTE_TO_GB * BYTE_TO_KB;

        /// <summary>
        /// Decimal (1000-based) steps shared by the power, VA, power-peak and energy helpers, so
        /// one threshold table serves W, VA, Wp and Wh alike.
        /// </summary>
        private const double WATT_TO_KW = 1000;
        private const double WATT_TO_MW = WATT_TO_KW * WATT_TO_KW;
        private const double WATT_TO_GW = WATT_TO_MW * WATT_TO_KW;
        private const double WATT_TO_TW = WATT_TO_GW * WATT_TO_KW;

        public const double WATT_TO_MW_HOUR = 1000000;


        private static readonly char[] HEX_TOP_ARR = new char[] { 'A', 'B', 'C', 'D', 'E', 'F' };
        private static readonly int[] HEX_TOP_ARR_NUMERIC = new int[] { 10, 11, 12, 13, 14, 15 };

        /// <summary>
        /// Base for TimestampToDate and DateToTimestamp; a raw value of 86400 maps to one day after
        /// this base.
        /// </summary>
        private static readonly DateTime TIMESTAMP_BASE = new DateTime(2000, 1, 1, 0, 0, 0);
        private static readonly DateTime TIMESTAMP_BASE_1970 = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// Prefixes indexed by how many factors of 1000 were divided out: index 0 has no prefix and
        /// index 4 is tera.
        /// </summary>
        public static readonly string[] UNIT_ARR = new string[] { "", "K", "M", "G", "T" };

        /// <summary>
        /// Literal text that GetValueByType treats like an empty value and turns into null.
        /// </summary>
        public const string NULL_VALUE = "NULL";
        /// <summary>
        /// Used by GetValueByType for integer and floating-point parsing, so '.' is the decimal
        /// separator whatever the machine culture is.
        /// </summary>
        public static CultureInfo EN_Cult = System.Globalization.CultureInfo.CreateSpecificCulture("En-Us");

        /// <summary>
        /// Column type names that GetTypeByTypeName turns into CLR types; T_NULL maps to no type at
        /// all.
        /// </summary>
        public enum TypeNames
        {
            T_NULL = 0,
            T_nvarchar = 1,
            T_char = 2,
            T_varchar = 3,
            T_float = 4,
            T_double = 5,
            T_real = 6,
            T_int = 7,
            T_bigint = 8,
            T_smallint = 9,
            T_integer = 10,
            T_boolean = 11,
            T_blob = 12,
            T_clob = 13,
            T_text = 14,
            T_bit = 15,
            T_time = 16,
            T_date = 17,
            T_datetime = 18,
            T_timestamp = 19,
            T_numeric = 20
        }

        /// <summary>
        /// Orders byte arrays by length first: a longer array always counts as bigger whatever its
        /// contents, so [9] is smaller than [0,0]. Equal-length arrays are compared byte by byte as
        /// unsigned values, and the first difference decides, so [1,2] against [1,3] gives
        /// B_BIGGER. A null argument throws when its Length is read.
        /// </summary>
        public static ArrayCompareResult ArrayCompare(byte[] a, byte[] b)
        {
            if(a.Length > b.Length)
            {
                return ArrayCompareResult.A_BIGGER;
            }
            else if(b.Length > a.Length)
            {
                return ArrayCompareResult.B_BIGGER;
            }


            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    if (a[i] > b[i])
                    {
                        return ArrayCompareResult.A_BIGGER;
                    }
                    else
                    {
                        return ArrayCompareResult.B_BIGGER;
                    }
                }
            }

            return ArrayCompareResult.EQUAL;
        }



        /// <summary>
        /// Null counts only as equal to null. Elements are compared with exact ==, with no
        /// tolerance, and under IEEE rules a NaN never equals itself, so arrays holding NaN are
        /// never equal.
        /// </summary>
        public static bool ArrayEquals(double[] a, double[] b)
        {
            if(a == null && b == null)
            {
                return true;
            }
            else if(a == null && b != null || a != null && b == null)
            {
                return false;
            }

            int len = a.Length;
            int len2 = b.Length;
            if(len != len2)
            {
                return false;
            }

            for(int i = 0; i < len; i++)
            {
                if(a[i] != b[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies both lists to arrays and hands them to the double[] overload, so the null and
        /// exact-equality rules are the same.
        /// </summary>
        public static bool ListEquals(List<double> a, List<double> b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null && b != null || a != null && b == null)
            {
                return false;
            }

            double[] arrA = a.ToArray();
            double[] arrB = b.ToArray();
            return ArrayEquals(arrA, arrB);
        }

        /// <summary>
        /// string.Compare with no options is culture-sensitive and case-sensitive; two null entries
        /// compare as 0 and so count as equal.
        /// </summary>
        public static bool ArrayEquals(string[] a, string[] b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null && b != null || a != null && b == null)
            {
                return false;
            }

            int len = a.Length;
            int len2 = b.Length;
            if (len != len2)
            {
                return false;
            }

            for (int i = 0; i < len; i++)
            {
                if (string.Compare(a[i],b[i]) != 0)
                {
                    return false;
                }
            }

            return true;
        }






        /// <summary>
        /// Encoding.Unicode is UTF-16 little-endian with no byte-order mark, so each char becomes
        /// two bytes and "AB" gives 41 00 42 00. A null input yields null instead of throwing.
        /// </summary>
        public static byte[] ConvertStringToBytes(string rawStr)
        {
            byte[] result = null;
            if(rawStr != null)
            {
                result = System.Text.Encoding.Unicode.GetBytes(rawStr);
            }
            return result;            
        }

        /// <summary>
        /// Inverse of ConvertStringToBytes, with the same UTF-16 little-endian layout and null
        /// passing straight through.
        /// </summary>
        public static string ConvertBytesToString(byte[] rawBytes)
        {
            string result = null;
            if (rawBytes != null)
            {
                result = System.Text.Encoding.Unicode.GetString(rawBytes);
            }
            return result;
        }






        /// <summary>
        /// Reinterprets the IEEE 754 bits of the float instead of converting its value: 1.0f gives
        /// 0x3F800000. The writer and reader share one four-byte stream, and rewinding Position to
        /// 0 between the write and the read is what lets the read see those bytes.
        /// </summary>
        public static uint ConvertFloatToUInt32(float f)
        {
            byte[] bytes = new byte[4];

            MemoryStream fs = new MemoryStream(bytes);
            BinaryWriter bw = new BinaryWriter(fs);
            BinaryReader br = new BinaryReader(fs);

            bw.Write(f);
            fs.Position = 0;

            return br.ReadUInt32();
        }

        /// <summary>
        /// Inverse bit reinterpretation: 0x3F800000 gives 1.0f. The same write, rewind, read order
        /// is needed.
        /// </summary>
        public static float ConvertUInt32ToFloat(uint n)
        {
            byte[] bytes = new byte[4];

            MemoryStream fs = new MemoryStream(bytes);
            BinaryWriter bw = new BinaryWriter(fs);
            BinaryReader br = new BinaryReader(fs);

            bw.Write(n);
            fs.Position = 0;

            return br.ReadSingle();
        }


        /// <summary>
        /// Keeps the two's-complement bits, so -1 becomes 0xFFFFFFFF and non-negative values come
        /// out unchanged.
        /// </summary>
        public static uint ConvertInt32ToUInt32(int i)
        {
            byte[] bytes = new byte[4];

            MemoryStream fs = new MemoryStream(bytes);
            BinaryWriter bw = new BinaryWriter(fs);
            BinaryReader br = new BinaryReader(fs);

            bw.Write(i);
            fs.Position = 0;

            return br.ReadUInt32();
        }

        /// <summary>
        /// Inverse of ConvertInt32ToUInt32: 0xFFFFFFFF becomes -1.
        /// </summary>
        public static int ConvertUInt32ToInt32(uint n)
        {
            byte[] bytes = new byte[4];

            MemoryStream fs = new MemoryStream(bytes);
            BinaryWriter bw = new BinaryWriter(fs);
            BinaryReader br = new BinaryReader(fs);

            bw.Write(n);
            fs.Position = 0;

            return br.ReadInt32();
        }


        /// <summary>
        /// Treats the integer's bits as a float pattern; it is not a numeric cast, so 0x3F800000
        /// written as an int reads back as 1.0f.
        /// </summary>
        public static float ConvertInt32ToFloat(int i)
        {
            byte[] bytes = new byte[4];

            MemoryStream fs = new MemoryStream(bytes);
            BinaryWriter bw = new BinaryWriter(fs);
            BinaryReader br = new BinaryReader(fs);

            bw.Write(i);
            fs.Position = 0;

            return br.ReadSingle();
        }

        /// <summary>
        /// Returns the float's raw bit pattern as a signed int, the same bits ConvertFloatToUInt32
        /// produces.
        /// </summary>
        public static int ConvertFloatToInt32(float f)
        {
            byte[] bytes = new byte[4];

            MemoryStream fs = new MemoryStream(bytes);
            BinaryWriter bw = new BinaryWriter(fs);
            BinaryReader br = new BinaryReader(fs);

            bw.Write(f);
            fs.Position = 0;

            return br.ReadInt32();
        }


        /// <summary>
        /// Fixed-point encoding with Q fractional bits: the value is scaled by 2^Q and truncated,
        /// so 1.5f with Q = 8 gives 384.
        /// </summary>
        public static uint ConvertFloatToQ(float f, int Q)
        {
            return (uint)(Math.Pow(2, Q) * f);
        }

        /// <summary>
        /// Decodes a fixed-point value with Q fractional bits: 384 with Q = 8 gives 1.5f.
        /// </summary>
        public static float ConvertQToFloat(uint N, int Q)
        {
            return ((float)N / (float)Math.Pow(2, Q));
        }

        /// <summary>
        /// Whole seconds since the 1970 base. The cast drops any fractional second, and the
        /// DateTime Kind is not taken into account.
        /// </summary>
        public static uint DateToTimestamp1970(DateTime Date)
        {
            TimeSpan Ts = (Date - TIMESTAMP_BASE_1970);
            uint Ret = (uint)Ts.TotalSeconds;
            return Ret;
        }

        public static DateTime Timestamp1970ToDate(uint Ts)
        {
            DateTime Date = TIMESTAMP_BASE_1970 + TimeSpan.FromSeconds(Ts);
            return Date;
        }

        /// <summary>
        /// Counts seconds from the 2000 base, not from 1970, so the same raw value gives a date 30
        /// years later than Timestamp1970ToDate does.
        /// </summary>
        public static DateTime TimestampToDate(uint Ts)
        {
            DateTime Date = TIMESTAMP_BASE + TimeSpan.FromSeconds(Ts);
            return Date;
        }

        /// <summary>
        /// Inverse of TimestampToDate; fractional seconds are truncated by the cast.
        /// </summary>
        public static uint DateToTimestamp(DateTime Date)
        {
            TimeSpan Ts = (Date - TIMESTAMP_BASE);
            uint Ret = (uint)Ts.TotalSeconds;
            return Ret;
        }
        /// <summary>
        /// Parses the "day-month-year hour:minute:second" text that GetDateString produces, with
        /// exactly one space between the date and the time. Fields may or may not have leading
        /// zeros. A wrong token count returns null early, and non-numeric parts or an impossible
        /// date throw inside the try, so they also end as null.
        /// </summary>
        public static DateTime? StringToTime(string timeStr)
        {
            DateTime? result = null;
            try
            {
                if (string.IsNullOrEmpty(timeStr))
                {
                    return null;
                }
                string[] tokens = timeStr.Split(new string[] { " " }, StringSplitOptions.None);
                if (tokens.Length != 2)
                {
                    return null;
                }

                string dateStr = tokens[0];
                string[] dateToks = dateStr.Split(new string[] { "-" }, StringSplitOptions.None);
                if (dateToks.Length != 3)
                {
                    return null;
                }
                int day = int.Parse(dateToks[0]);
                int month = int.Parse(dateToks[1]);
                int year = int.Parse(dateToks[2]);

                string timeSubStr = tokens[1];
                string[] timeToks = timeSubStr.Split(new string[] { ":" }, StringSplitOptions.None);
                if (timeToks.Length != 3)
                {
                    return null;
                }
                int hour = int.Parse(timeToks[0]);
                int minute = int.Parse(timeToks[1]);
                int seconds = int.Parse(timeToks[2]);

                result = new DateTime(year, month, day, hour, minute, seconds);
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static string GetDateString(DateTime date)
        {
            return GetDateString(date, true, true);
        }

        /// <summary>
        /// Day and month are not zero-padded but hour, minute and second are: day 5, month 3, hour
        /// 9, minute 7, second 3 gives "5-3-&lt;year&gt; 09:07:03". The separating space appears
        /// only when both parts are requested, and with both flags false the result is empty.
        /// </summary>
        public static string GetDateString(DateTime date, bool withDate, bool withTime)
        {
            string retVal = "";

            string dateStr = date.Day + "-" + date.Month + "-" + date.Year;
            string hourStr = (date.Hour >= BASE_10) ? (date.Hour + "") : ("0" + date.Hour);
            string minStr = (date.Minute >= BASE_10) ? (date.Minute + "") : ("0" + date.Minute);
            string secStr = (date.Second >= BASE_10) ? (date.Second + "") : ("0" + date.Second);
            string timeStr = hourStr + ":" + minStr + ":" + secStr;

            retVal = ((withDate) ? dateStr : "" ) + ((withDate && withTime != false) ? " " : "") + ((withTime) ? timeStr : "");

            return retVal;
        }

        /// <summary>
        /// Adds the four bytes of the value and keeps the low byte of the sum: 0x01020304 gives
        /// 1+2+3+4 = 0x0A. The sum can reach 1020, and the cast wraps anything past 255.
        /// </summary>
        public static byte GetChecksum(uint uiValue)
        {
            uint uiSum;
            byte byRet;


            uiSum = ((0xFF000000 & uiValue) >> 24)
            + ((0x00FF0000 & uiValue) >> 16)
            + ((0x0000FF00 & uiValue) >> 8)
            + (0x000000FF & uiValue);


            byRet = (byte)uiSum;

            return byRet;
        }

        /// <summary>
        /// Formats the serial as upper-case hex without leading zeros, at most eight digits, and
        /// defers to the string overload; a serial of 0 becomes "0" and gives "0".
        /// </summary>
        public static string GetCheckSum(uint serial)
        {
            string hexSerial = System.Convert.ToString(serial, 16).ToUpper();
            string chkSum = GetCheckSum(hexSerial);
            return chkSum;
        }


        /// <summary>
        /// Reads the hex serial from the right in two-character pairs. With an odd length the
        /// leading character forms a pair of its own, so "12345" splits into 45, 23 and 1, adds up
        /// to 0x69 and returns "69". Only the last two hex digits of the sum are kept, and a sum
        /// below 0x10 is not padded, so "1" returns "1". Null, empty or longer than nine characters
        /// gives null, and a non-hex character makes uint.Parse throw.
        /// </summary>
        public static string GetCheckSum(string serial)
        {
            if (string.IsNullOrEmpty(serial))
            {
                return null;
            }
            int len = serial.Length;

            if(len <= 0 || len > 9)
            {
                return null;
            }

            List<string> pairsList = new List<string>(0);

            int counter = len;
            string tok = "";
            StringBuilder sb = null;
            // Takes one character per pass, moving counter from the end toward the start. The
            // counter == 0 check below is what ends the loop.
            while(!string.IsNullOrEmpty(tok = serial[--counter] + ""))
            {
                // A new builder starts once the current pair is full. Because characters arrive
                // right to left, the second one is inserted in front, which keeps each pair in its
                // original order.
                if(sb == null || sb.Length >= 2)
                {
                    sb = new StringBuilder(0);
                }
                switch (sb.Length)
                {
                    case 0:
                        sb.Append(tok);
                        break;
                    case 1:
                        sb.Insert(0, tok);
                        break;
                }
                // A pair is stored when it is full, or when the first character is reached and
                // must stand alone.
                if(sb.Length == 2 || counter == 0)
                {
                    pairsList.Add(sb.ToString());
                }
                if(counter == 0)
                {
                    break;
                }
            }

            int k = pairsList.Count;
            uint sum = 0;
            for(int j = 0; j < k; j++)
            {
                string pairStr = pairsList[j];
                uint pair = uint.Parse(pairStr, System.Globalization.NumberStyles.HexNumber);
                sum += pair;
            }


            string hexSum = System.Convert.ToString(sum, 16).ToUpper();
            if (hexSum.Length > 2)
            {
                hexSum = hexSum.Substring(hexSum.Length - 2, 2);
            }

            return hexSum;
        }

        /// <summary>
        /// Zero or negative input returns the 1970 base itself instead of a date before it.
        /// </summary>
        public static DateTime GetDateTimeFromSeconds1970(int seconds)
        {
            if (seconds <= 0)
            {
                return TIMESTAMP_BASE_1970;
            }
            DateTime startDate = new DateTime(1970, 1, 1, 0, 0, 0);
            TimeSpan deltaTime = new TimeSpan(0, 0, seconds);
            DateTime time = startDate.Add(deltaTime);
            return time;
        }



        //returns the number of times the first char of valToCheckFor exists in the passed in string
        public static int GetNumOfOccurencesInString(string strToCheckIn, string valToCheckFor)
        {
            // Matches on the first char only, so "ab" counts occurrences of 'a'; null or empty
            // arguments give 0.
            int numOfOccurences = 0;

            if (!(string.IsNullOrEmpty(strToCheckIn) || string.IsNullOrEmpty(valToCheckFor)))
            {
                int len = strToCheckIn.Length;
                //loop through the given string char by char.....
                for (int i = 0; i < len; i++)
                {
                    //check if the current char is the same as the char to check for
                    if (strToCheckIn[i].Equals(valToCheckFor.ToCharArray()[0]))
                    {
                        //if they are the same increment the number of occurences
                        ++numOfOccurences;
                    }
                }
            }

            return numOfOccurences;
        }

        /// <summary>
        /// Accepts only the ASCII letters A-Z and a-z. Accented letters, digits and spaces fail the
        /// check, and null or empty input is false.
        /// </summary>
        public static bool IsTextOnly(string strToCheck)
        {
            bool onlyText = true;

            int A = Convert.ToInt32('A');
            int Z = Convert.ToInt32('Z');

            int a = Convert.ToInt32('a');
            int z = Convert.ToInt32('z');

            if (string.IsNullOrEmpty(strToCheck))
            {
                return false;
            }

            char[] array = strToCheck.ToCharArray();
            
            int len = array.Length;

            for (int i = 0; i < len; i++)
            {
                char ch = array[i];
                int ascii = Convert.ToInt32(ch);

                if (ascii < A || ascii > Z)
                {
                    if (ascii < a || ascii > z)
                    {
                        onlyText = false;
                        break;
                    }
                }
            }

            return onlyText;
        }

        /// <summary>
        /// Only the ASCII digits 0-9 pass, so signs, decimal points and spaces make it false, as
        /// does null or empty input; "007" is true.
        /// </summary>
        public static bool IsNumerical(string strToCheck)
        {
            bool onlyNum = true;

            int num0 = Convert.ToInt32('0');
            int num9 = Convert.ToInt32('9');

            if (string.IsNullOrEmpty(strToCheck))
            {
                return false;
            }

            char[] array = strToCheck.ToCharArray();

            int len = array.Length;

            for (int i = 0; i < len; i++)
            {
                char ch = array[i];
                int ascii = Convert.ToInt32(ch);

                if (ascii < num0 || ascii > num9)
                {
                    onlyNum = false;
                    break;
                }
            }

            return onlyNum;
        }

        /// <summary>
        /// Null stays null and empty stays empty. Otherwise the chars are reversed through a list,
        /// so "abc" gives "cba".
        /// </summary>
        public static string Reverse(string original)
        {
            if(original == null)
            {
                return null;
            }

            string retVal = "";

            if(String.IsNullOrEmpty(original))
            {
                return retVal;
            }

            char[] array = original.ToCharArray();

            List<char> rev = array.ToList<char>();
            rev.Reverse();

            array = rev.ToArray();

            int len = array.Length;
            for(int i = 0; i < len; i++)
            {
                char ch = array[i];
                retVal += ch.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// A null or zero-length array throws NullReferenceException. Entries that are null, empty,
        /// only spaces or equal to valToRemove are dropped and the rest keep their order. When nothing
        /// is left, the result is null rather than an empty array.
        /// </summary>
        public static string[] RemoveAllOccurences(string[] strList, string valToRemove)
        {
            string[] retVal = null;
            if(strList == null || strList.Length <= 0)
            {
                throw new NullReferenceException("No data in list or list is null");
            }

            List<String> validList = null;
            foreach(string cur in strList)
            {
                if(!string.IsNullOrEmpty(cur) && cur != valToRemove)
                {
                    if(!string.IsNullOrEmpty(cur.Replace(" ", "")))
                    {

                        if(validList == null)
                        {
                            validList = new List<string>(0);
                        }

                        validList.Add(cur);
                    }
                }
            }

            if(validList != null)
            {
                retVal = validList.ToArray();
            }

            return retVal;
        }



        /// <summary>
        /// Picks the largest binary unit the value reaches: 1536 bytes gives "kB" and 1023 gives
        /// "B". Use it with GetFileSizeConvertedValue on the same input.
        /// </summary>
        public static string GetFileSizeUnits(float valueInBytes)
        {
            string units = "B";


            if(valueInBytes >= BYTE_TO_TB)
            {
                units = "TB";
            }
            else if (valueInBytes >= BYTE_TO_GB)
            {
                units = "GB";
            }
            else if (valueInBytes >= BYTE_TO_MB)
            {
                units = "MB";
            }
            else if(valueInBytes >= BYTE_TO_KB)
            {
                units = "kB";
            }

            return units;
        }

        /// <summary>
        /// Divides by 1024 until the value is below 1024: 1536 gives 1.5 and 3 * 1024^3 gives 3.
        /// Values already below 1024, including negatives, come back unchanged.
        /// </summary>
        public static float GetFileSizeConvertedValue(float valueInBytes)
        {
            float converted = valueInBytes;

            while(converted >= BYTE_TO_KB)
            {
                converted /= BYTE_TO_KB;
            }

            return converted;

        }

        /// <summary>
        /// Thresholds step by 1000: 2,500,000 W gives "MW", which pairs with 2.5 from
        /// GetPowerConvertedValue. Values below 1000, including negatives, stay "W".
        /// </summary>
        public static string GetPowerUnits(double valueInWatts)
        {
            string converted = "W";


            if (valueInWatts >= WATT_TO_TW)
            {
                converted = "TW";
            }
            else if (valueInWatts >= WATT_TO_GW)
            {
                converted = "GW";
            }
            else if (valueInWatts >= WATT_TO_MW)
            {
                converted = "MW";
            }
            else if (valueInWatts >= WATT_TO_KW)
            {
                converted = "kW";
            }

            return converted;
        }

        /// <summary>
        /// Same thresholds as GetPowerUnits with VA suffixes, so 1500 gives "kVA".
        /// </summary>
        public static string GetPowerUnitsInVA(double valueInWatts)
        {
            string converted = "VA";


            if (valueInWatts >= WATT_TO_TW)
            {
                converted = "TVA";
            }
            else if (valueInWatts >= WATT_TO_GW)
            {
                converted = "GVA";
            }
            else if (valueInWatts >= WATT_TO_MW)
            {
                converted = "MVA";
            }
            else if (valueInWatts >= WATT_TO_KW)
            {
                converted = "kVA";
            }

            return converted;
        }

        /// <summary>
        /// Divides by 1000 until below 1000: 2,500,000 gives 2.5. It runs the same loop as the
        /// energy and power-peak converters.
        /// </summary>
        public static double GetPowerConvertedValue(double valueInWatts)
        {
            double converted = valueInWatts;

            while (converted >= WATT_TO_KW)
            {
                converted /= WATT_TO_KW;
            }

            return converted;
        }

        /// <summary>
        /// Returns the divisor that matches the unit GetEnergyUnits picks: 2,500,000 gives 1e6, and
        /// value / factor = 2.5. Below 1000 the factor is 1.
        /// </summary>
        public static double GetEnergyFactor(double valueInWatts)
        {
            double factor = 1;

            if (valueInWatts >= WATT_TO_TW)
            {
                factor = WATT_TO_TW;
            }
            else if (valueInWatts >= WATT_TO_GW)
            {
                factor = WATT_TO_GW;
            }
            else if (valueInWatts >= WATT_TO_MW)
            {
                factor = WATT_TO_MW;
            }
            else if (valueInWatts >= WATT_TO_KW)
            {
                factor = WATT_TO_KW;
            }

            return factor;
        }

        public static double GetEnergyConvertedValue(double valueInWattsHour)
        {
            double converted = valueInWattsHour;

            while (converted >= WATT_TO_KW)
            {
                converted /= WATT_TO_KW;
            }

            return converted;
        }

        /// <summary>
        /// Rounds to the nearest multiple of 5 and steps up one multiple when that fell below the
        /// input, which gives the ceiling. For 12: 2.4 rounds to 2, and 10 &lt; 12, so 15. For 10
        /// the result stays 10. For 12.5, Math.Round sends 2.5 to the even 2, and the check raises
        /// it to 15. For -12: -2.4 rounds to -2, and -10 is not below -12, so -10.
        /// </summary>
        public static int GetCeilingToNearest5(double number)
        {
            int round = (int)Math.Round((number / 5.0));
            if (((double)round) * 5 < number)
            {
                round++;
            }

            return round * 5;
        }

        /// <summary>
        /// Watt-hour suffix by the 1000-step thresholds: 2,500,000 Wh gives "MWh".
        /// </summary>
        public static string GetEnergyUnits(double valueInWattsHour)
        {
            string converted = "Wh";

            if (valueInWattsHour >= WATT_TO_TW)
            {
                converted = "TWh";
            }
            else if (valueInWattsHour >= WATT_TO_GW)
            {
                converted = "GWh";
            }
            else if (valueInWattsHour >= WATT_TO_MW)
            {
                converted = "MWh";
            }
            else if (valueInWattsHour >= WATT_TO_KW)
            {
                converted = "kWh";
            }

            return converted;
        }

        /// <summary>
        /// Same divide-by-1000 loop as the other converters, meant to be paired with
        /// GetPowerPeakUnits.
        /// </summary>
        public static double GetPowerPeakConvertedValue(double valueInWattsPeak)
        {
            double converted = valueInWattsPeak;

            while (converted >= WATT_TO_KW)
            {
                converted /= WATT_TO_KW;
            }

            return converted;
        }

        /// <summary>
        /// Peak-watt suffix by the same thresholds: 1500 gives "kWp".
        /// </summary>
        public static string GetPowerPeakUnits(double valueInWattsPeak)
        {
            string converted = "Wp";

            if (valueInWattsPeak >= WATT_TO_TW)
            {
                converted = "TWp";
            }
            else if (valueInWattsPeak >= WATT_TO_GW)
            {
                converted = "GWp";
            }
            else if (valueInWattsPeak >= WATT_TO_MW)
            {
                converted = "MWp";
            }
            else if (valueInWattsPeak >= WATT_TO_KW)
            {
                converted = "kWp";
            }

            return converted;
        }


        public static string ConvertToIPString(uint ip)
        {
            return ((ip >> 24) & 0xFF) + "." + ((ip >> 16) & 0xFF) + "." + ((ip >> 8) & 0xFF) + "." + ((ip >> 0) & 0xFF);
        }

        public static uint ConvertToIP(string ip)
        {
            uint ret = 0;
            if(!string.IsNullOrEmpty(ip))
            {
                string[] strSplit = ip.Split(new string[] { "." }, StringSplitOptions.None);
                if(strSplit != null && strSplit.Length == 4)
                {
                    string s1 = strSplit[0];
                    string s2 = strSplit[1];
                    string s3 = strSplit[2];
                    string s4 = strSplit[3];

                    uint n1 = uint.Parse(s1);
                    uint n2 = uint.Parse(s2);
                    uint n3 = uint.Parse(s3);
                    uint n4 = uint.Parse(s4);

                    ret = (n1 << (3 * 8)) + (n2 << (2 * 8)) + (n3 << (1 * 8)) + n4;
                }
                
            }

            return ret;
        }


        /// <summary>
        /// The local part allows letters, digits, underscore, hyphen and dot. The domain is either
        /// a bracketed three-octet numeric prefix or one or more dot-ended labels, and the match
        /// must end with 2-4 letters or 1-3 digits plus an optional ']'. The pattern is compiled on
        /// every call, and a null input makes IsMatch throw.
        /// </summary>
        public static bool IsEmail(string inputEmail)
        {
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
          @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))" +
          @"([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            Regex re = new Regex(strRegex);

            return re.IsMatch(inputEmail);
        }


        //Conversions


        /**** GETS ****/
        public static double GetMain(double coeff, double coeffPercent)
        {
            // Inverse of GetCoeff: GetMain(1000, 20) = (1000 / 1000 * 100) / 20 = 5. A zero
            // percent gives infinity or NaN under double rules.
            return ((coeff / WATT_TO_KW) * 100) / coeffPercent;
        }

        public static double GetCoeff(double mainValue, double coeffPercent)
        {
            // mainValue is scaled by 1000 and then by a percentage: GetCoeff(5, 20) = 5 * 1000 *
            // 20 / 100 = 1000.
            return ((mainValue * WATT_TO_KW) * coeffPercent) / 100.0;
        }

        public static double GetCoeffPercent(double mainValue, double coeff)
        {
            // Written as !(x > 0) so that zero, negative and NaN main values all return 0 instead
            // of dividing.
            if (!(mainValue > 0))
            {
                return 0;
            }

            return ((coeff / WATT_TO_KW) * 100) / mainValue;
        }




        /// <summary>
        /// Adds minutes / 60 and seconds / 3600: 12°30'0" gives 12.5.
        /// </summary>
        public static double ConvertDMSToDecimal(uint degrees, uint minutes, uint seconds)
        {
            double deg = (double)degrees;
            double min = (double)minutes;
            double sec = (double)seconds;

            return deg + (min / 60.0) + (sec / 3600.0);
        }

        /// <summary>
        /// Each component is floored, so fractional seconds are dropped: 12.5 gives {12, 30, 0}.
        /// The array always holds degrees, minutes and seconds in that order.
        /// </summary>
        public static uint[] ConvertDecimalToDMS(double decimalCoordinate)
        {
            uint[] convertedDMS = new uint[3];

            convertedDMS[0] = (uint)Math.Floor(decimalCoordinate);

            double decimalCoordOfRemainingMinutes = (decimalCoordinate - convertedDMS[0]) * 60;

            convertedDMS[1] = (uint)Math.Floor(decimalCoordOfRemainingMinutes);

            double decimalCoordOfRemainingSeconds = (decimalCoordOfRemainingMinutes - convertedDMS[1]) * 60;

            convertedDMS[2] = (uint)Math.Floor(decimalCoordOfRemainingSeconds);

            return convertedDMS;
        }

        /// <summary>
        /// Rounds through double, so Math.Round's default round-half-to-even applies, as in the
        /// double overload where 2.5 at precision 0 gives 2.
        /// </summary>
        public static decimal GetRoundedValue(decimal value, int precision)
        {
            return (decimal)Math.Round((double)value, precision);
        }

        public static double GetRoundedValue(double value, int precision)
        {
            return Math.Round(value, precision);
        }

        /// <summary>
        /// Both null counts as equal, exactly one null as unequal. Otherwise the values are
        /// compared after rounding.
        /// </summary>
        public static bool Equals(double? value1, double? value2, int precision)
        {
            if (value1 != null)
            {
                if (value2 == null)
                {
                    //value2 is NULL but value 1 isnt
                    return false;
                }
                return Equals((double)value1, (double)value2, precision);
            }
            else if (value2 != null)
            {
                //value1 is NULL but value 2 isnt
                return false;
            }

            //both are null
            return true;
        }

        /// <summary>
        /// Both values are rounded to the given decimals and then compared exactly: 1.004 and 1.001
        /// are equal at precision 2 but not at 3.
        /// </summary>
        public static bool Equals(double value1, double value2, int precision)
        {
            double value1Rounded = GetRoundedValue(value1, precision);
            double value2Rounded = GetRoundedValue(value2, precision);

            return value1Rounded == value2Rounded;
        }

        public static double DegreesToRadians(double degrees)
        {
            return (Math.PI * degrees) / 180.0;
        }

        public static double RadiansToDegrees(double radians)
        {
            return (radians * 180.0) / Math.PI;
        }

        /// <summary>
        /// Parses with the current culture, not EN_Cult, so the decimal separator depends on the
        /// machine. "100" gives 212, and unparsable text throws.
        /// </summary>
        public static double CelsiusToFahrenheit(string temperatureCelsius)
        {
            Double celsius = double.Parse(temperatureCelsius);

            return celsius * 9.0 / 5.0 + 32;
        }

        /// <summary>
        /// Same culture-dependent parsing: "212" gives 100.
        /// </summary>
        public static double FahrenheitToCelsius(string temperatureFahrenheit)
        {
            Double fahrenheit = double.Parse(temperatureFahrenheit);

            return (fahrenheit - 32.0) * 5.0 / 9.0;
        }


        /// <summary>
        /// char, nvarchar, varchar and text map to string; float and double to double; real to
        /// Single; int to int; smallint to short; bigint and integer to long; boolean and bit to
        /// bool; every time and date kind to DateTime; numeric to decimal; blob and clob to object.
        /// T_NULL and any unlisted value give null.
        /// </summary>
        public static Type GetTypeByTypeName(TypeNames typeName)
        {
            Type type = null;

            switch(typeName)
            {
                case TypeNames.T_NULL:
                    type = null;
                    break;
                case TypeNames.T_char:
                    type = typeof(string);
                    break;
                case TypeNames.T_nvarchar:
                    type = typeof(string);
                    break;
                case TypeNames.T_varchar:
                    type = typeof(string);
                    break;
                case TypeNames.T_float:
                    type = typeof(double);
                    break;
                case TypeNames.T_double:
                    type = typeof(double);
                    break;
                case TypeNames.T_real:
                    type = typeof(Single);
                    break;
                case TypeNames.T_int:
                    type = typeof(int);
                    break;
                case TypeNames.T_bigint:
                    type = typeof(long);
                    break;
                case TypeNames.T_smallint:
                    type = typeof(short);
                    break;
                case TypeNames.T_integer:
                    type = typeof(long);
                    break;
                case TypeNames.T_boolean:
                    type = typeof(bool);
                    break;
                case TypeNames.T_blob:
                    type = typeof(object);
                    break;
                case TypeNames.T_clob:
                    type = typeof(object);
                    break;
                case TypeNames.T_text:
                    type = typeof(string);
                    break;
                case TypeNames.T_bit:
                    type = typeof(bool);
                    break;
                case TypeNames.T_time:
                    type = typeof(DateTime);
                    break;
                case TypeNames.T_date:
                    type = typeof(DateTime);
                    break;
                case TypeNames.T_datetime:
                    type = typeof(DateTime);
                    break;
                case TypeNames.T_timestamp:
                    type = typeof(DateTime);
                    break;
                case TypeNames.T_numeric:
                    type = typeof(decimal);
                    break;
            }

            return type;
        }


        /// <summary>
        /// Null type, empty text or the literal "NULL" give null. Strings are returned as they are.
        /// The short, int, long, Single, double and decimal types parse with EN_Cult, while bool and
        /// DateTime parse without it, so DateTime follows the current culture. Any other type
        /// yields null, and bad text makes the matching Parse throw.
        /// </summary>
        public static object GetValueByType(string rawValue, Type dataType)
        {
            object retVal = null;

            if (dataType == null || String.IsNullOrEmpty(rawValue) || rawValue.Equals(NULL_VALUE))
            {
                retVal = null;
            }
            else
                if (dataType.Equals(typeof(string)))
                {
                    retVal = rawValue;
                }
                else
                    if (dataType.Equals(typeof(Int16)))
                    {
                        retVal = Int16.Parse(rawValue, Utils.EN_Cult);
                    }
                    else
                        if (dataType.Equals(typeof(Int32)))
                        {
                            retVal = Int32.Parse(rawValue, Utils.EN_Cult);
                        }
                        else
                            if (dataType.Equals(typeof(Int64)))
                            {
                                retVal = Int64.Parse(rawValue, Utils.EN_Cult);
                            }
                            else
                                if (dataType.Equals(typeof(Single)))
                                {
                                    retVal = Single.Parse(rawValue, Utils.EN_Cult);
                                }
                                else
                                    if (dataType.Equals(typeof(double)))
                                    {
                                        retVal = double.Parse(rawValue, Utils.EN_Cult);
                                    }
                                    else
                                        if (dataType.Equals(typeof(bool)))
                                        {
                                            retVal = bool.Parse(rawValue);
                                        }
                                        else
                                            if (dataType.Equals(typeof(DateTime)))
                                            {
                                                retVal = DateTime.Parse(rawValue);
                                            }
                                            else
                                                if (dataType.Equals(typeof(decimal)))
                                                {
                                                    retVal = decimal.Parse(rawValue, Utils.EN_Cult);
                                                }


            return retVal;
        }


        /// <summary>
        /// Lists every way to split n items into groups, as lists of group numbers starting at 1,
        /// in lexicographic order. For n = 3 the result is 111, 112, 121, 122, 123, which is five
        /// entries. n = 0 gives one empty list, and a negative n makes Enumerable.Repeat throw.
        /// Each entry is copied because Next changes kList in place.
        /// </summary>
        public static List<List<int>>  GetAllPossibleGroupCombinationIndices(int n)
        {
            List<int> kList = Enumerable.Repeat(1, n).ToList();
            List<int> mList = new List<int>(kList);
            List<List<int>> result = new List<List<int>>(0);
            result.Add(new List<int>(kList));
            bool notFinished = true;
            while (notFinished)
            {
                notFinished = Next(ref kList, ref mList, n);
                if (notFinished)
                {
                    result.Add(new List<int>(kList));
                }
            }

            return result;
        }

        /// <summary>
        /// kList[i] may exceed 1 only up to the largest earlier value plus one, and mList[i] tracks
        /// the largest value among kList[0..i]. Scanning from the right, the first position that
        /// can still grow is increased, and every later position resets to kList[0], which is 1,
        /// and inherits the new maximum. When no position can grow, the sequence is finished and
        /// false is returned.
        /// </summary>
        private static bool Next(ref List<int> kList, ref List<int> mList, int n)
        {
            bool notFinished = true;
            for (int i = n - 1; i > 0; i--)
            {
                if (kList[i] <= mList[i - 1])
                {
                    kList[i]++;
                    mList[i] = Math.Max(mList[i], kList[i]);
                    for (int j = i + 1; j < n; j++)
                    {
                        kList[j] = kList[0];
                        mList[j] = mList[i];
                    }
                    return notFinished;
                }
            }
            notFinished = false;
            return notFinished;
        }


        /// <summary>
        /// Wraps each element in a one-item sequence and pairs every A item with every B item,
        /// A-major: [a1,a2] and [b1,b2] give [a1,b1], [a1,b2], [a2,b1], [a2,b2]. An empty A yields
        /// B's items as single-item lists, and an empty B with a non-empty A yields nothing. Each
        /// result is copied into a List because the iterators are lazy.
        /// </summary>
        public static List<List<T>> GetCartesianProduct<T>(List<T> lstA, List<T> lstB)
        {
            IEnumerable<IEnumerable<T>> collA = Combinations<T>(lstA.AsEnumerable<T>());
            IEnumerable<IEnumerable<T>> collB = Combinations<T>(lstB.AsEnumerable<T>());

            IEnumerable<IEnumerable<T>> ret = Combine<T>(collA, collB);


            List<List<T>> retVal = new List<List<T>>(0);

            List<T> list = null;

            foreach (IEnumerable<T> cur in ret)
            {
                list = new List<T>();
                foreach (T item in cur)
                {
                    list.Add(item);
                }
                retVal.Add(list);
            }


            return retVal;
        }


        #region UnadulteratedCopy

        /// <summary>
        /// Lazy iterators: nothing runs until enumeration, and the enumerables passed in are walked
        /// again on every enumeration.
        /// </summary>
        public static IEnumerable<T> Combine<T>(T a, T b)
        {
            yield return a;
            yield return b;
        }
        /// <summary>
        /// Appends b to every sequence of a. When a is empty, b alone is yielded as a one-item
        /// sequence.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Combine<T>(IEnumerable<IEnumerable<T>> a, T b)
        {
            bool any = false;
            foreach (var aa in a)
            {
                any = true;
                yield return Append(aa, b);
            }
            if (!any)
                yield return new[] { b };
        }
        /// <summary>
        /// Puts a in front of every sequence of b, falling back to a alone when b is empty.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Combine<T>(T a, IEnumerable<IEnumerable<T>> b)
        {
            bool any = false;
            foreach (var bb in b)
            {
                any = true;
                yield return Append(a, bb);
            }
            if (!any)
                yield return new[] { a };
        }
        /// <summary>
        /// Prefixes each sequence of b with all of a. When b is empty, a itself is yielded once.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Combine<T>(IEnumerable<T> a, IEnumerable<IEnumerable<T>> b)
        {
            bool any = false;
            foreach (var bb in b)
            {
                any = true;
                yield return Append(a, bb);
            }
            if (!any)
                yield return a;
        }
        /// <summary>
        /// Suffixes each sequence of a with all of b. When a is empty, b itself is yielded once.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Combine<T>(IEnumerable<IEnumerable<T>> a, IEnumerable<T> b)
        {
            bool any = false;
            foreach (var aa in a)
            {
                any = true;
                yield return Append(aa, b);
            }
            if (!any)
                yield return b;
        }
        /// <summary>
        /// b is enumerated again for each item of a, so it must be re-enumerable. An empty a passes
        /// b's sequences through, while an empty b with a non-empty a produces nothing.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Combine<T>(IEnumerable<IEnumerable<T>> a, IEnumerable<IEnumerable<T>> b)
        {
            bool any = false;
            foreach (var aa in a)
            {
                any = true;
                foreach (var bb in b)
                    yield return Append(aa, bb);
            }
            if (!any)
            {
                foreach (var bb in b)
                    yield return bb;
            }
        }

        /// <summary>
        /// Concatenates a and then b, lazily.
        /// </summary>
        public static IEnumerable<T> Group<T>(IEnumerable<T> a, IEnumerable<T> b)
        {
            foreach (var aa in a)
                yield return aa;
            foreach (var bb in b)
                yield return bb;
        }

        /// <summary>
        /// Turns each input item into a one-item array. This is the starting shape the Combine
        /// overloads expect.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Combinations<T>(
    IEnumerable<T> input)
        {
            foreach (T item in input)
                yield return new T[] { item };
        }

        public static IEnumerable<T> Append<T>(T a, IEnumerable<T> b)
        {
            yield return a;
            foreach (T item in b)
                yield return item;
        }
        public static IEnumerable<T> Append<T>(IEnumerable<T> a, T b)
        {
            foreach (T item in a)
                yield return item;
            yield return b;
        }

        public static IEnumerable<T> Append<T>(IEnumerable<T> a, IEnumerable<T> b)
        {
            foreach (T item in a)
                yield return item;
            foreach (T item in b)
                yield return item;
        }


        /// <summary>
        /// Writes the items with no separator, then ends the line.
        /// </summary>
        public static void DisplayResult<T>(IEnumerable<T> subList)
        {
            foreach (var item in subList)
                Console.Write(item);
            Console.WriteLine();
        }

        /// <summary>
        /// Prints one line per inner sequence and then a blank line after the whole set.
        /// </summary>
        public static void DisplayResult<T>(IEnumerable<IEnumerable<T>> result)
        {
            foreach (var subList in result)
                DisplayResult(subList);
            Console.WriteLine();
        }
        #endregion


        /// <summary>
        /// Serialises using the object's runtime type, not the declared type. Any failure,
        /// including a null argument, is caught and the result is null. The finally block closes
        /// the writer in its own try, so a writer that was never created does not raise a second
        /// exception.
        /// </summary>
        public static string SerializeObjectToStringXML(Object data) 
        { 
               XmlSerializer xmlSerializer = null;
               StringWriter textWriter = null; 
               string retVal = null; 
               try
               { 
                   xmlSerializer = new XmlSerializer(data.GetType()); 
                    textWriter = new StringWriter(); 
                    xmlSerializer.Serialize(textWriter, data); 
                    retVal = textWriter.ToString(); 
               }
               catch (Exception) 
               { 
               } 
               finally 
               { 
                   xmlSerializer = null; 
                   try 
                   { 
                       textWriter.Close(); 
                       textWriter.Dispose(); 
                   }
                   catch (Exception) 
                   { 
                   } 
                   textWriter = null; 
               }
            return retVal; 
        } 
        /// <summary>
        /// The argument is cast to string before reading. Only InvalidOperationException is caught,
        /// which XmlSerializer raises both for types it cannot handle and for bad XML, and that
        /// case returns null. Other exceptions reach the caller.
        /// </summary>
        public static object DeserializeObjectFromStringXML(object XMLString, Type type) 
        {
            object retVal = null; 
            XmlSerializer xmlSerializer = null; 
            try 
            { 
                xmlSerializer = new XmlSerializer(type);                    
                retVal = xmlSerializer.Deserialize(new StringReader((string)XMLString)); 
            } 
            catch (System.InvalidOperationException) 
            {
            } 
            finally
            { 
                xmlSerializer = null; 
            } 
            return retVal; 
        } 

    }
}
