/*
 * Pairs a software version with a comparison rule, such as equal or greater-or-equal, and converts
 * a rule's text form to RuleType. RULE_TYPE_ARR lists the operator strings in the same order as
 * the enum values, so an operator's array index is its RuleType. Equality compares the version
 * through SWVersion.Equals and then the rule. Nothing here evaluates a rule against a device's
 * version.
 */
namespace SelvaVio.UpgradeScript
{
    #region Using Directives

    using System;
    using System.Xml.Serialization;
    using BellaZa.Common;

    #endregion

    [Serializable]
    public class MatchingDeviceVersionType : IEquatable<MatchingDeviceVersionType>
    {
        #region Public Fields

        /// <summary>
        /// Entry i must stay at the position of RuleType value i, and the final empty string sits
        /// at Count's position. The array is public and not readonly, so any change to its contents
        /// changes what GetMatchingRuleType returns.
        /// </summary>
        public static string[] RULE_TYPE_ARR = new string[]
                                                          {
                                                              "==",
                                                              ">=",
                                                              "<=",
                                                              ">",
                                                              "<",
                                                              "!=",
                                                              ""
                                                          };

        public enum RuleType : int
        {
            Equal = 0,
            GreaterOrEqualThan,
            SmallerOrEqualThan,
            Greater,
            Smaller,
            NotEqual,
            /// <summary>
            /// Count is 6. GetMatchingRuleType returns it for text that matches no operator.
            /// </summary>
            Count
        };
        #endregion //Public Fields

        #region Private Fields

        /// <summary>
        /// A new object has a fresh version and the rule Equal, which is the default value 0.
        /// </summary>
        private SWVersion _matchignVersion = new SWVersion();
        private RuleType _versionRuleType;

        #endregion // Private Fields

        #region Public Properties

        [XmlElement("MatchingVersion")]
        public SWVersion MatchingVersion
        {
            get { return _matchignVersion; }
            set { _matchignVersion = value; }
        }

        [XmlElement("VersionRuleType")]
        public RuleType VersionRuleType
        {
            get { return _versionRuleType; }
            set { _versionRuleType = value; }
        }

        #endregion // Public Properties

        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public MatchingDeviceVersionType()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MatchingDeviceVersionType(SWVersion version, RuleType type)
        {
            // The version goes through SWVersion's constructor rather than being stored as passed.
            _matchignVersion = new SWVersion(version);
            _versionRuleType = type;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public MatchingDeviceVersionType(MatchingDeviceVersionType type)
        {
            if (type != null)
            {
                // A null version in the source stays null here instead of becoming a new
                // SWVersion, unlike the parameterless constructor.
                _matchignVersion = (type.MatchingVersion != null) ? new SWVersion(type.MatchingVersion) : null;
                _versionRuleType = type.VersionRuleType;
            }
        }

        /// <summary>
        /// Matching is exact. "&gt;=" is at index 1 and gives GreaterOrEqualThan, while " &gt;="
        /// with a leading space matches nothing and gives Count. Null gives Count, and so does the
        /// empty string, because it sits at index 6.
        /// </summary>
        public static RuleType GetMatchingRuleType(string type)
        {
            RuleType retType = RuleType.Count;

            if (type != null)
            {
                for (int i = 0, len = RULE_TYPE_ARR.Length; i < len; i++)
                {
                    string str = RULE_TYPE_ARR[i];
                    if (str.Equals(type))
                    {
                        retType = (RuleType)i;
                        break;
                    }
                }
            }
            return retType;
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public override bool Equals(object obj)
        {
            try
            {
                // An argument of another type fails the cast, the exception is caught, and the
                // result is false. A null obj also gives false.
                return this.Equals((MatchingDeviceVersionType)obj);
            }
            catch (Exception)
            {
                return this.Equals((MatchingDeviceVersionType)null);
            }
        }

        public bool Equals(MatchingDeviceVersionType matchingVersion)
        {
            if (Object.ReferenceEquals(matchingVersion, null))
            {
                return false;
            }

            //if same object reference
            if (Object.ReferenceEquals(this, matchingVersion))
            {
                return true;
            }

            bool ret = true;

            //compare all properties of the class
            ret = SWVersion.Equals(_matchignVersion, matchingVersion.MatchingVersion);
            // The version is compared first, so the rule decides only when the versions are equal.
            if (!ret)
            {
                return ret;
            }

            ret = _versionRuleType == matchingVersion.VersionRuleType;

            return ret;
        }

        public static bool Equals(MatchingDeviceVersionType s1, MatchingDeviceVersionType s2)
        {
            if (s1 == null && s2 == null)
            {
                return true;
            }
            else if (s1 == null)
            {
                return false;
            }
            else
            {
                return s1.Equals(s2);
            }
        }

        #endregion // Methods
    }


}
