/*
 * Holds program data bytes, a checksum and a binary or textual type as an XML-serializable object
 * with value equality. The copy constructor duplicates the byte array. Equals compares the bytes
 * one by one, then the checksum and the type, so two separate objects with the same contents
 * compare equal.
 */
namespace SelvaVio.UpgradeScript
{
    #region Using Directives

    using System;
    using System.Xml.Serialization;
    using BellaZa.Common;

    #endregion

    [Serializable]
    [XmlRootAttribute("DATFile")]
    public class DATFile: IEquatable<DATFile>
    {
        public enum DATType : int
        {
            Binary = 0,
            Textual = 1,
            Count = 2
        }

        #region Private Fields

        /// <summary>
        /// Count lies outside Binary and Textual, so a new object has no valid type until one is
        /// assigned.
        /// </summary>
        private DATType _type = DATType.Count;
        private byte[] _programData;
        private UInt32 _checkSum;

        #endregion // Private Fields

        #region Public Properties

        [XmlElement("ProgramData")]
        public byte[] ProgramData
        {
            get { return _programData; }
            set { _programData = value; }
        }

        [XmlElement("CheckSum")]
        public UInt32 CheckSum
        {
            get { return _checkSum; }
            set { _checkSum = value; }
        }

        /// <summary>
        /// Has no XmlElement attribute, but XmlSerializer still writes it as a public read/write
        /// property, under the name Type.
        /// </summary>
        public DATType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public DATFile()
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public DATFile(DATFile datFile)
        {
            if (datFile != null)
            {
                if (datFile.ProgramData != null)
                {
                    // The copy gets a new array holding the same bytes, so later changes to one
                    // object's ProgramData contents don't reach the other.
                    int len = datFile.ProgramData.Length;
                    _programData = new byte[len];
                    Array.Copy(datFile.ProgramData, _programData, len);
                }

                _checkSum = datFile.CheckSum;
                _type = datFile.Type;
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public override bool Equals(object obj)
        {
            // A non-DATFile argument fails the cast with InvalidCastException, which is caught and
            // answered with false. A null obj casts without error and also gives false.
            try
            {
                return this.Equals((DATFile)obj);
            }
            catch (Exception)
            {
                return this.Equals((DATFile)null);
            }
        }

        public bool Equals(DATFile datFile)
        {
            // The null check comes before any field is read. ReferenceEquals bypasses any
            // overloaded operator.
            if (Object.ReferenceEquals(datFile, null))
            {
                return false;
            }

            //if same object reference
            if (Object.ReferenceEquals(this, datFile))
            {
                return true;
            }

            bool ret = true;

            //compare all properties of the class
            if ((_programData == null && datFile.ProgramData != null) || 
                (_programData != null && datFile.ProgramData == null) || 
                (_programData != null && _programData.Length != datFile.ProgramData.Length)
                )
            {
                // The result is unequal when one array is null and the other isn't, or when the
                // lengths differ. Past this point the lengths match, so the loop below stays
                // within both arrays.
                return false;
            }

            // When both arrays are null the length is 0 and the loop is skipped, so only the
            // checksum and the type decide.
            int arrLen = (_programData == null) ? 0 : _programData.Length;
            for (int i = 0; i < arrLen; i++)
            {
                byte val1 = _programData[i];
                byte val2 = datFile.ProgramData[i];

                if(val1 != val2)
                {
                    return false;
                }
            }

            ret &= _checkSum == datFile.CheckSum;
            ret &= _type == datFile.Type;

            return ret;
        }

        /// <summary>
        /// Two nulls count as equal. A null first argument with a non-null second is unequal.
        /// Otherwise the instance Equals decides.
        /// </summary>
        public static bool Equals(DATFile s1, DATFile s2)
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

        #endregion // Public Methods
    }
}
