/*
 * Holds a four-part software version with an optional checksum and a beta flag, and can parse it
 * from text, order and compare it, and render it back to text. Every property setter raises
 * PropertyChanging before it stores a value and PropertyChanged after, and the constructors, Clone
 * and the string parser all assign through those setters. Ordering, the operators, CompareTo and
 * Equals share one recursive routine, CheckVersions, which walks the six values from GetArray
 * field by field, starting at Major. Formatting reads the same array, so GetArray's slot order has
 * to match the FieldEnums order that both comparison and formatting use as an index.
 */
using System;
using System.Linq;

using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

using BellaZa.Definitions;
using BellaZa.Exceptions;

namespace BellaZa.Common
{
    /// <summary>
    /// Marked for binary serialization. XML serialization goes through the XmlElement-tagged
    /// read/write properties and the public parameterless constructor, so the get-only CheckSumHEX
    /// is not written.
    /// </summary>
    [Serializable]
    public class SWVersion : INotifyPropertyChanging, INotifyPropertyChanged, ICloneable, IComparable, IComparable<SWVersion>, IEquatable<SWVersion>, ISEEqualForComparable<SWVersion>
    {
        /// <summary>
        /// Written before a hex checksum, and recognised case-insensitively at the front of a
        /// bracketed checksum when parsing.
        /// </summary>
        private const string HEX_PREFIX = "0x";

        /// <summary>
        /// Marks a beta build. Parsing matches it case-insensitively as a whole space-separated
        /// token, and formatting appends it after a space.
        /// </summary>
        private const string BETA_KEY = "(Beta)";

        /// <summary>
        /// Separates the version, checksum and beta tokens. The parser splits on each single space,
        /// so two spaces in a row yield an empty token.
        /// </summary>
        private const string SPACE = " ";
        /// <summary>
        /// Left-pad character used when a numeric field is shorter than its requested padding
        /// width.
        /// </summary>
        private const string PAD_ZERO = "0";

        public const bool WITH_DECIMAL_CHECKSUM = true;
        public const bool WITH_HEX_CHECKSUM = false;

        /// <summary>
        /// A width of zero, meaning a field is written with no leading zeros.
        /// </summary>
        public const int DEF_PADDING = 0;

        /// <summary>
        /// A null padding array, which GetSWVersionAsString treats like a missing entry: width 0
        /// for every field. A const of array type can only be null.
        /// </summary>
        public const int[] NO_PADDING = null;

        /// <summary>
        /// Raised by every setter before the backing field changes, even when the new value equals
        /// the old one.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after the backing field has been updated, again with no check for an unchanged
        /// value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private uint _major = 0;
        /// <summary>
        /// Compared first in CheckVersions, so it decides the ordering before any other field.
        /// </summary>
        [XmlElement("Major")]
        public uint Major
        {
            set
            {
                // Handlers see the old value during PropertyChanging and the new one during
                // PropertyChanged. The null-conditional invoke skips the call when no handler is
                // attached.
                PropertyChanging?.Invoke(this, new PropertyChangingEventArgs("Major"));
                _major = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Major"));
            }
            get
            {
                return _major;
            }
        }

        private uint _minor = 0;
        /// <summary>
        /// Second slot of GetArray, compared only when the Major values tie.
        /// </summary>
        [XmlElement("Minor")]
        public uint Minor
        {
            set
            {
                PropertyChanging?.Invoke(this, new PropertyChangingEventArgs("Minor"));
                _minor = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Minor"));
            }
            get
            {
                return _minor;
            }
        }

        private uint _build = 0;
        /// <summary>
        /// Third slot, compared only when Major and Minor both tie.
        /// </summary>
        [XmlElement("Build")]
        public uint Build
        {
            set
            {
                PropertyChanging?.Invoke(this, new PropertyChangingEventArgs("Build"));
                _build = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Build"));
            }
            get
            {
                return _build;
            }
        }

        private uint _revision = 0;
        /// <summary>
        /// Fourth and last numeric slot. It is also the point at which formatting applies
        /// trailing-zero trimming.
        /// </summary>
        [XmlElement("Revision")]
        public uint Revision
        {
            set
            {
                PropertyChanging?.Invoke(this, new PropertyChangingEventArgs("Revision"));
                _revision = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Revision"));
            }
            get
            {
                return _revision;
            }
        }

        /// <summary>
        /// Null means no checksum. GetArray maps null to 0, so ordering, the operators, CompareTo
        /// and Equals treat a missing checksum and a checksum of 0 as the same. EqualsForCompare
        /// compares the nullable values and tells them apart.
        /// </summary>
        private uint? _checkSum = null;
        [XmlElement("Checksum")]
        public uint? CheckSum
        {
            set
            {
                PropertyChanging?.Invoke(this, new PropertyChangingEventArgs("Checksum"));
                _checkSum = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Checksum"));
            }
            get
            {
                return _checkSum;
            }
        }

        /// <summary>
        /// Uppercase hex digits of the checksum without the 0x prefix, so 255 gives FF. Returns
        /// null when there is no checksum. Having no setter, it is left out of XML serialization.
        /// </summary>
        public string CheckSumHEX
        {
            get
            {
                string retVal = null;

                if (_checkSum != null)
                {
                    uint val = _checkSum.Value;
                    retVal = Convert.ToString(val, 16).ToUpper();
                }

                return retVal;
            }
        }

        /// <summary>
        /// A beta build sorts below the non-beta build with the same numbers, because GetArray
        /// stores Beta as 0 and non-beta as 1 in the last slot.
        /// </summary>
        private bool _isBeta = false;
        [XmlElement("Beta")]
        public bool Beta
        {
            set
            {
                PropertyChanging?.Invoke(this, new PropertyChangingEventArgs("Beta"));
                _isBeta = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Beta"));
            }
            get
            {
                return _isBeta;
            }
        }

        #region ctors

        /// <summary>
        /// Parameterless constructor, also needed by XmlSerializer and used by Clone. All numeric
        /// fields start at 0, with no checksum and not beta.
        /// </summary>
        public SWVersion() : this(0, 0, 0, 0, null, false) { }
        public SWVersion(uint major) : this(major, 0, 0, 0, null, false) { }
        public SWVersion(uint major, uint minor) : this(major, minor, 0, 0, null, false) { }
        public SWVersion(uint major, uint minor, uint build) : this(major, minor, build, 0, null, false) { }
        public SWVersion(uint major, uint minor, uint build, uint revision) : this(major, minor, build, revision, null, false) { }
        public SWVersion(uint major, uint minor, uint build, uint revision, uint? checkSum) : this(major, minor, build, revision, checkSum, false) { }
        /// <summary>
        /// Every chained overload ends here. It assigns through the setters, but no handler can be
        /// attached yet, so the events reach no one.
        /// </summary>
        public SWVersion(uint major, uint minor, uint build, uint revision, uint? checkSum, bool isBeta)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;

            CheckSum = checkSum;
            Beta = isBeta;
        }
        /// <summary>
        /// Copy constructor. A null source raises NullReferenceException with its own message
        /// before any property is read.
        /// </summary>
        public SWVersion(SWVersion version)
        {
            if (version == null)
            {
                throw new NullReferenceException("No version to copy from");
            }

            Major = version.Major;
            Minor = version.Minor;
            Build = version.Build;
            Revision = version.Revision;

            CheckSum = version.CheckSum;
            Beta = version.Beta;
        }
        /// <summary>
        /// Provided string should have format "xx.xx.xx.xx [0xFF] (Beta)"
        /// </summary>
        /// <param name="version"></param>
        public SWVersion(string version)
        {
            if (version == null)
            {
                throw new NullReferenceException("version string is null!");
            }
            if (version.Equals(""))
            {
                return;
            }

            // get version
            string[] ver1Split = version.Split(new[] { SPACE }, StringSplitOptions.None);
            // Example: "1.4.8.6595 [0xFF] (Beta)" splits into three tokens. The first fills Major
            // 1, Minor 4, Build 8 and Revision 6595; the second loses its brackets and FF parses
            // as 255; the third sets Beta.
            int ver1SplitLen = ver1Split != null ? ver1Split.Length : 0;
            // These flags form a small state machine. The first token is always taken as the
            // version; a later non-beta token is tried as the checksum until one parses; any later
            // beta token sets Beta.
            bool ver1Found = false;
            bool ver2Found = false;
            bool verBetaFound = false;
            for (int i = 0; i < ver1SplitLen; i++)
            {
                string vert1 = ver1Split[i];

                // Runs only for the very first token, even when that token is empty or
                // unparseable. A leading space therefore leaves Major at 0 and sends the real
                // numbers on to the checksum branch.
                if (!(ver1Found || ver2Found || verBetaFound))
                {
                    // the first part is sw version, split to major, minor, ... etc eg. 1.4.8.6595
                    if (vert1.Contains("."))
                    {
                        string[] ver2Split = vert1.Split(new[] { "." }, StringSplitOptions.None);

                        // Each dot-separated part is parsed on its own. A part that fails to parse
                        // leaves its field unchanged while later parts still apply, so "1.x.3"
                        // gives 1.0.3.0.
                        for (int j = 0, count = ver2Split != null ? ver2Split.Length : 0; j < count; j++)
                        {
                            try
                            {
                                string vert2 = ver2Split[j];
                                uint verOrign = uint.Parse(vert2);

                                // The part's position is cast straight to FieldEnums and matched
                                // against the four numeric fields. A position with no matching
                                // case, such as a fifth part, is dropped.
                                switch ((FieldEnums)j)
                                {
                                    case FieldEnums.MAJOR_ENUM:
                                        Major = verOrign;
                                        break;
                                    case FieldEnums.MINOR_ENUM:
                                        Minor = verOrign;
                                        break;
                                    case FieldEnums.BUILD_ENUM:
                                        Build = verOrign;
                                        break;
                                    case FieldEnums.REVISION_ENUM:
                                        Revision = verOrign;
                                        break;
                                }
                            }
                            catch (Exception)
                            {
                                // probably unusable number
                            }
                        }
                    }
                    else
                    {
                        // A token without dots is read as Major alone, leaving the other fields at
                        // 0.
                        try
                        {
                            Major = uint.Parse(vert1);
                        }
                        catch (Exception)
                        {
                            // probably unusable number
                        }
                    }

                    // Set even when parsing failed, so the first token is never retried as a
                    // version.
                    ver1Found = true;
                }
                else if (ver1Found && !ver2Found && !verBetaFound && !vert1.Equals(BETA_KEY, StringComparison.CurrentCultureIgnoreCase))
                {
                    // The first and last characters are dropped whatever they are, so "[255]" and
                    // "(255)" both read as 255. A token shorter than three characters leaves
                    // nothing parseable; the resulting exception is caught and the token ignored.
                    try
                    {
                        // get rid of junk: '[' and ']'
                        vert1 = vert1.Substring(1, vert1.Length - 2);

                        bool isSubtype_HEX = vert1.StartsWith(HEX_PREFIX, StringComparison.CurrentCultureIgnoreCase);
                        uint chksum = 0;

                        // With the 0x prefix the rest is parsed as base 16, so 0xFF gives 255.
                        // Without it the text is parsed as a decimal number.
                        if (isSubtype_HEX)
                        {
                            string hexStr = vert1.Substring(2);
                            chksum = Convert.ToUInt32(hexStr, 16);
                        }
                        else
                        {
                            chksum = Convert.ToUInt32(vert1);
                        }

                        CheckSum = chksum;
                        // Set only after a successful parse, so a malformed checksum token lets a
                        // later token be tried instead.
                        ver2Found = true;
                    }
                    catch (Exception)
                    {
                        // probably unusable number
                    }
                }
                else if (ver1Found && vert1.Equals(BETA_KEY, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Once Beta is seen, the checksum branch no longer runs, so a checksum token
                    // has to come before the beta marker.
                    verBetaFound = true;
                    Beta = true;
                }
            }
        }


        #endregion

        public override string ToString()
        {
            return ToString(FieldEnums.COUNT_ENUM);
        }
        public string ToString(FieldEnums upToVersionPart)
        {
            return ToString(upToVersionPart, NO_PADDING);
        }
        public string ToString(FieldEnums upToVersionPart, int[] padding)
        {
            // Same defaults as the parameterless ToString, but it limits which numeric fields
            // appear and lets each one be zero-padded.
            return ToString(upToVersionPart, padding, VersionOptions.TRIM_TRAIL | VersionOptions.ADD_BETA_INDICATION);
        }
        
        public string ToString(FieldEnums upToVersionPart, int[] padding, VersionOptions options)
        {
            return GetSWVersionAsString(upToVersionPart, padding, options);
        }

        /// <summary>
        /// Accessor for version enums. Fastest way to get valus assigned and related to various enums.
        /// Should avoid using -1.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public int this[FieldEnums field]
        {
            get
            {
                // Stays -1 for the checksum, beta and any field whose value is not below
                // CHECKSUM_ENUM, and for anything the switch does not match.
                int retVal = -1;

                if ((int)field < (int)FieldEnums.CHECKSUM_ENUM)
                {
                    switch ((field))
                    {
                        case FieldEnums.MAJOR_ENUM:
                            // The uint is cast to int, so in the default unchecked context a value
                            // above int.MaxValue comes back negative.
                            retVal = (int)Major;
                            break;
                        case FieldEnums.MINOR_ENUM:
                            retVal = (int)Minor;
                            break;
                        case FieldEnums.BUILD_ENUM:
                            retVal = (int)Build;
                            break;
                        case FieldEnums.REVISION_ENUM:
                            retVal = (int)Revision;
                            break;
                    }
                }

                return retVal;
            }
        }

        #region Custom operators

        public static bool operator !=(SWVersion v1, SWVersion v2)
        {
            /**
            * Version check needs to be done until the firt not matching field occurs
            */
            bool retVal = true;

            // The negation of a full field-by-field equality from CheckVersions, so a missing
            // checksum and a checksum of 0 count as equal here too.
            retVal = (CheckVersions(v1, v2, FieldEnums.MAJOR_ENUM) != (int)VersionCompareResult.VERSION_EQUAL);

            return retVal;
        }

        public static bool operator <(SWVersion v1, SWVersion v2)
        {
            /**
            * Version check needs to be done until the firt not matching field occurs
            */
            bool retVal = true;

            // True only when the first differing field is smaller in v1. A null operand sorts
            // below any non-null version.
            retVal = (CheckVersions(v1, v2, FieldEnums.MAJOR_ENUM) == (int)VersionCompareResult.VERSION_LESS_THAN);

            return retVal;
        }

        public static bool operator <=(SWVersion v1, SWVersion v2)
        {
            /**
            * Version check needs to be done until the firt not matching field occurs
            */
            bool retVal = true;

            int res = CheckVersions(v1, v2, FieldEnums.MAJOR_ENUM);
            retVal = (res == (int)VersionCompareResult.VERSION_LESS_THAN
                || res == (int)VersionCompareResult.VERSION_EQUAL);

            return retVal;
        }

        public static bool operator ==(SWVersion v1, SWVersion v2)
        {
            /**
            * Version check needs to be done until the firt not matching field occurs
            */
            bool retVal = true;

            // Because == is overloaded, null checks such as version1 == null elsewhere in this
            // class also run through CheckVersions. Its null handling returns equal only when both
            // sides are null.
            retVal = (CheckVersions(v1, v2, FieldEnums.MAJOR_ENUM) == (int)VersionCompareResult.VERSION_EQUAL);

            return retVal;
        }

        public static bool operator >(SWVersion v1, SWVersion v2)
        {
            /**
            * Version check needs to be done until the firt not matching field occurs
            */
            bool retVal = true;

            retVal = (CheckVersions(v1, v2, FieldEnums.MAJOR_ENUM) == (int)VersionCompareResult.VERSION_GREATER_THAN);

            return retVal;
        }

        public static bool operator >=(SWVersion v1, SWVersion v2)
        {
            /**
            * Version check needs to be done until the firt not matching field occurs
            */
            bool retVal = true;

            int res = CheckVersions(v1, v2, FieldEnums.MAJOR_ENUM);
            retVal = (res == (int)VersionCompareResult.VERSION_GREATER_THAN
                || res == (int)VersionCompareResult.VERSION_EQUAL);

            return retVal;
        }

        #endregion

        #region ICloneable
        public object Clone()
        {
            // Builds a separate instance with the same six values through the setters. The clone
            // starts with no event subscribers.
            SWVersion ver = new SWVersion
            {
                Major = Major,
                Minor = Minor,
                Build = Build,
                Revision = Revision,

                CheckSum = CheckSum,
                Beta = Beta
            };

            return ver;
        }
        #endregion

        #region IComparable

        public int CompareTo(object version)
        {
            // A non-SWVersion argument makes the cast throw InvalidCastException. Null casts to
            // null and compares as lower, so CompareTo(null) returns the greater-than result.
            SWVersion ver1 = (SWVersion)version;

            return CheckVersions(this, ver1, FieldEnums.MAJOR_ENUM);
        }

        public int CompareTo(SWVersion value)
        {
            return CheckVersions(this, value, FieldEnums.MAJOR_ENUM);
        }


        #endregion

        #region IEquatable<>

        public bool Equals(SWVersion obj)
        {
            // Treats a CheckVersions result of 0 as equal, which covers all six slots with a
            // missing checksum read as 0.
            return (CheckVersions(this, obj, FieldEnums.MAJOR_ENUM) == 0);
        }

        public override bool Equals(object obj)
        {
            bool retVal = true;

            SWVersion ver1 = null;
            // Unlike CompareTo(object), an argument of another type becomes null here, so the
            // result is false instead of an exception.
            ver1 = obj as SWVersion;
            retVal = (CheckVersions(this, ver1, FieldEnums.MAJOR_ENUM) == 0);

            return retVal;
        }

        public static bool Equals(SWVersion version1, SWVersion version2)
        {
            // Two nulls, or the same instance twice, are equal without any field comparison. The
            // null check below goes through the overloaded == operator.
            if (ReferenceEquals(version1, version2))
            {
                return true;
            }

            if (version1 == null)
            {
                return false;
            }

            return version1.Equals(version2);
        }

        public static bool Equals(SWVersion version1, SWVersion version2, FieldEnums upToVersionPartAndIncluding)
        {
            if (ReferenceEquals(version1, version2))
            {
                return true;
            }

            if (version1 == null || version2 == null)
            {
                return false;
            }

            bool retVal = true;

            // Only fields whose FieldEnums value is up to and including the argument are compared,
            // so passing REVISION_ENUM checks Major, Minor, Build and Revision.
            for (int i = 0; i <= (int)upToVersionPartAndIncluding; i++)
            {
                FieldEnums fenum = (FieldEnums)i;

                switch (fenum)
                {
                    case FieldEnums.MAJOR_ENUM:
                        retVal &= version1.Major == version2.Major;
                        break;
                    case FieldEnums.MINOR_ENUM:
                        retVal &= version1.Minor == version2.Minor;
                        break;
                    case FieldEnums.BUILD_ENUM:
                        retVal &= version1.Build == version2.Build;
                        break;
                    case FieldEnums.REVISION_ENUM:
                        retVal &= version1.Revision == version2.Revision;
                        break;
                    case FieldEnums.CHECKSUM_ENUM:
                        // A nullable comparison: here a missing checksum does not equal 0, unlike
                        // in CheckVersions.
                        retVal &= version1.CheckSum == version2.CheckSum;
                        break;
                    case FieldEnums.BETA_ENUM:
                        retVal &= version1.Beta == version2.Beta;
                        break;
                }

                // stop if not matched
                if (!retVal)
                {
                    // Stops at the first mismatch, since retVal can no longer become true.
                    break;
                }
            }

            return retVal;
        }
        #endregion

        #region ISEEqualForCompareAble<>

        public void EqualsForCompare(EqualForCompareOwner owner, SWVersion swVer)
        {
            // Wraps the caller's owner with a SWVersion link, so the exception's owner chain shows
            // where in the object graph the mismatch was found.
            var myOwner = new EqualForCompareOwner(owner, "SWVersion");

            //------------------------------- comparing existing to null is not possible, therefore comparsion from the other way (-------------------------------
            if (swVer == null)
            {
                // The flags report that this side is present and the other side is null.
                throw new SEEqualityFailedException(myOwner.GetOwnerChain(), false, true);
            }

            //------------------------------- comparison to itself -------------------------------
            if (object.ReferenceEquals(this, swVer))
            {
                return;
            }

            // Fields are checked in the same priority as ordering. The first mismatch throws an
            // exception naming that field with both values; returning normally means all six
            // matched exactly.
            bool retVal = true;

            //-------------------------------
            retVal = Major == swVer.Major;

            if (!retVal) { throw new SEEqualityFailedException(myOwner.GetOwnerChain(), "Major", this.Major, swVer.Major); }

            //-------------------------------
            retVal = Minor == swVer.Minor;

            if (!retVal) { throw new SEEqualityFailedException(myOwner.GetOwnerChain(), "Minor", this.Minor, swVer.Minor); }

            //-------------------------------
            retVal = Build == swVer.Build;

            if (!retVal) { throw new SEEqualityFailedException(myOwner.GetOwnerChain(), "Build", this.Build, swVer.Build); }

            //-------------------------------
            retVal = Revision == swVer.Revision;

            if (!retVal) { throw new SEEqualityFailedException(myOwner.GetOwnerChain(), "Revision", this.Revision, swVer.Revision); }

            //-------------------------------
            retVal = CheckSum == swVer.CheckSum;

            // Nullable equality, so a missing checksum and a checksum of 0 are reported as a
            // mismatch.
            if (!retVal) { throw new SEEqualityFailedException(myOwner.GetOwnerChain(), "Checksum", this.CheckSum, swVer.CheckSum); }

            //-------------------------------
            retVal = Beta == swVer.Beta;

            if (!retVal) { throw new SEEqualityFailedException(myOwner.GetOwnerChain(), "Beta", this.Beta, swVer.Beta); }

        }

        public static void EqualsForCompare(EqualForCompareOwner owner, SWVersion c1, SWVersion c2)
        {
            // Both null, or the same instance, count as equal.
            if(ReferenceEquals(c1, c2))
            {
                return;
            }

            var myOwner = new EqualForCompareOwner(owner, "SWVersion");

            if (c1 == null)
            {
                // Only c1 can be null here, because the reference check above already caught the
                // both-null case. The flags carry which sides are null.
                throw new SEEqualityFailedException(myOwner.GetOwnerChain(), c1 == null, c2 == null);
            }

            // Passes the caller's owner, not myOwner, because the instance overload adds its own
            // SWVersion link. myOwner here serves only the null report above.
            c1.EqualsForCompare(owner, c2);
        }
        #endregion

        private static int CheckVersions(SWVersion ver1, SWVersion ver2, FieldEnums state)
        {
            int retVal = (int)VersionCompareResult.VERSION_IS_UNDEFINED;
            uint[] array1 = null;
            uint[] array2 = null;

            try
            {
                // Calling GetArray on a null reference throws NullReferenceException, and the
                // nested catches use that as the null test. Null against non-null is less,
                // non-null against null is greater, and both null are equal.
                array1 = ver1.GetArray();

                try
                {
                    array2 = ver2.GetArray();
                }
                catch (NullReferenceException)
                {
                    return (int)VersionCompareResult.VERSION_GREATER_THAN;
                }
            }
            catch (NullReferenceException)
            {
                try
                {
                    array2 = ver2.GetArray();

                    return (int)VersionCompareResult.VERSION_LESS_THAN;
                }
                catch (NullReferenceException)
                {
                    return (int)VersionCompareResult.VERSION_EQUAL;
                }
            }

            // state doubles as the array index, so GetArray's slots must follow the FieldEnums
            // order.
            uint u1 = array1[(int)state];
            uint u2 = array2[(int)state];

            if (u1 > u2)
            {
                retVal = (int)VersionCompareResult.VERSION_GREATER_THAN;
            }
            else if (u1 < u2)
            {
                retVal = (int)VersionCompareResult.VERSION_LESS_THAN;
            }
            else if ((int)state < (int)FieldEnums.BETA_ENUM) // lets try next state
            {
                // Recursion goes at most six levels, one per slot, and each level rebuilds both
                // arrays.
                retVal = CheckVersions(ver1, ver2, state + 1);
            }
            else
            {
                // all version fields are equal
                retVal = (int)VersionCompareResult.VERSION_EQUAL;
            }

            return retVal;
        }

        private uint[] GetArray()
        {
            // Six slots in comparison order: Major, Minor, Build, Revision, the checksum with null
            // as 0, and a beta slot that is 0 for beta and 1 otherwise, so beta sorts lower.
            uint[] ver = new uint[6];

            ver[0] = Major;
            ver[1] = Minor;
            ver[2] = Build;
            ver[3] = Revision;
            ver[4] = CheckSum.HasValue ? CheckSum.Value : 0;
            ver[5] = (uint)(Beta ? 0 : 1);

            return ver;
        }

        private string GetTrimmedVersion(string verStr)
        {
            string retVal = "";

            if (verStr == null)
            {
                throw new NullReferenceException("No string to trim!");
            }

            string[] verParts = verStr.Split(new string[] { "." }, StringSplitOptions.None);
            int len = verParts.Length;

            // Scans from the end, blanking zero parts until the first non-zero one. A part that
            // fails to parse stays in place but does not end the scan.
            for (int i = len - 1; i >= 0; i--)
            {
                try
                {
                    string verStrPart = verParts[i];

                    int verPart = int.Parse(verStrPart);

                    if (verPart == 0)
                    {
                        verParts[i] = null;
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                    // ignore exception cos the string needs to be unbroken and unchanged
                }
            }

            // Rejoins the parts with dots, stopping at the first blanked part.
            for (int i = 0; i < len; i++)
            {
                string verStrPart = verParts[i];

                if (verStrPart == null)
                {
                    break;
                }

                retVal += (i > 0 ? "." : "") + verParts[i];
            }

            return retVal;
        }

        /// <summary>
        /// Returns nice string describing version of SW
        /// </summary>
        /// <returns></returns>
        private string GetSWVersionAsString(FieldEnums upToVersionPart, int[] padding, VersionOptions options)
        {
            string retVal = "";

            uint[] versionValues = GetArray();

            // Either checksum flag extends the loop to the checksum slot. The beta flag extends it
            // to the last slot, which also passes the checksum slot.
            bool addChecksumInfo = ((options & VersionOptions.ADD_CHECKSUM_DECIMAL) == VersionOptions.ADD_CHECKSUM_DECIMAL
                || (options & VersionOptions.ADD_CHECKSUM_HEX) == VersionOptions.ADD_CHECKSUM_HEX);
            bool addBetaIndication = (options & VersionOptions.ADD_BETA_INDICATION) == VersionOptions.ADD_BETA_INDICATION;

            // The last slot index the loop must reach: BETA_ENUM when the beta marker is wanted,
            // else CHECKSUM_ENUM when a checksum is wanted, else upToVersionPart capped at BETA_ENUM.
            FieldEnums stupip = (FieldEnums)(addBetaIndication 
                ? (int)FieldEnums.BETA_ENUM 
                : (addChecksumInfo ? (int)FieldEnums.CHECKSUM_ENUM : Math.Min((int)upToVersionPart, (int)FieldEnums.BETA_ENUM)));

            for (int i = 0, count = (int)stupip + 1; i < count; i++)
            {
                uint value = versionValues[i];

                switch (i)
                {
                    case (int)FieldEnums.MAJOR_ENUM:        // fall through
                    case (int)FieldEnums.MINOR_ENUM:        // fall through
                    case (int)FieldEnums.BUILD_ENUM:        // fall through
                    case (int)FieldEnums.REVISION_ENUM:
                        // Numeric fields beyond upToVersionPart are skipped, even when the loop
                        // runs further to reach the checksum or beta slot.
                        if (i <= (int)upToVersionPart)
                        {
                            // padding
                            string valueInString = "";
                            // The width comes from padding[i]. A null array, an array too short
                            // for this field, or a width no wider than the digits adds no zeros.
                            // Example: padding {0, 2, 3} turns 1.4.8 into 1.04.008.
                            int paddingReferenced = ((padding != null && i < padding.Length) ? padding[i] : 0);
                            string verStr = value.ToString();

                            int pad = paddingReferenced - verStr.Length;
                            for (int p = 0; p < pad; p++)
                            {
                                valueInString += PAD_ZERO;
                            }
                            valueInString += verStr;

                            // Every field except Major gets a leading dot.
                            retVal += ((i > (int)FieldEnums.MAJOR_ENUM && i < (int)FieldEnums.CHECKSUM_ENUM) ? "." : "") + valueInString;

                            // Trimming runs only once Revision has been appended, so it never
                            // applies when upToVersionPart stops before Revision.
                            if (i == (int)FieldEnums.REVISION_ENUM && (options & VersionOptions.TRIM_TRAIL) == VersionOptions.TRIM_TRAIL)
                            {
                                retVal = GetTrimmedVersion(retVal);
                            }
                        }
                        break;
                    case (int)FieldEnums.CHECKSUM_ENUM:
                        if ((options & VersionOptions.ADD_CHECKSUM_DECIMAL) == VersionOptions.ADD_CHECKSUM_DECIMAL
                            || (options & VersionOptions.ADD_CHECKSUM_HEX) == VersionOptions.ADD_CHECKSUM_HEX)
                        {
                            // The checksum is written in parentheses. The string constructor drops
                            // any first and last character, so this form parses back.
                            retVal += " (";

                            // When both checksum flags are set, the decimal form wins. A missing
                            // checksum prints as 0 in decimal and as 0x0 in hex; 255 prints as
                            // "(255)" or "(0xFF)".
                            if ((options & VersionOptions.ADD_CHECKSUM_DECIMAL) == VersionOptions.ADD_CHECKSUM_DECIMAL)
                            {
                                retVal += value.ToString();
                            }
                            else
                            {
                                string chSum = CheckSumHEX;
                                retVal += (HEX_PREFIX + (string.IsNullOrEmpty(chSum) ? "0" : chSum));
                            }

                            retVal += ")";
                        }
                        break;
                    case (int)FieldEnums.BETA_ENUM:
                        // add beta info
                        if ((options & VersionOptions.ADD_BETA_INDICATION) == VersionOptions.ADD_BETA_INDICATION)
                        {
                            // The beta slot holds 0 for a beta build, which appends " (Beta)";
                            // non-beta versions get nothing.
                            retVal += (value == 0 ? SPACE + BETA_KEY : "");
                        }
                        break;
                }

            }

            return retVal;
        }
    }
}
