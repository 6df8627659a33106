/*
 * Holds a decimal value with a default and lower and upper bounds, and raises a changing
 * notification before and a changed notification after each property write. Each property is
 * written as a named XML element. Equals compares all four fields and returns a boolean.
 * EqualsForCompare checks the same fields in a fixed order and throws on the first mismatch,
 * giving the owner chain, the field name and both values. EqualBounds looks only at Min and Max.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using BellaZa.Exceptions;

namespace BellaZa.Common
{
    /// <summary>
    /// [Serializable] applies to runtime serialization, while the XmlElement attributes on the
    /// properties set the element names XmlSerializer uses.
    /// </summary>
    [Serializable()]
    public class DecimalDataObject : INotifyPropertyChanging, INotifyPropertyChanged, IEquatable<DecimalDataObject>, ISEEqualForComparable<DecimalDataObject>
    {
        /// <summary>
        /// Implement the INotifyPropertyChanged and INotifyPropertyChanging interfaces
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// PropertyChanging fires before the backing field is written, so its handlers still read
        /// the old value; PropertyChanged fires after the write.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Variables

        /// <summary>
        /// No setter checks these fields against each other, so Value may lie outside Min..Max and
        /// Min may exceed Max.
        /// </summary>
        private decimal _value;
        private decimal _default;
        private decimal _min;
        private decimal _max;

        #endregion

        #region Decimal Data Object: Value, Default, Min, Max

        /// <summary>
        /// Gets or sets the data object's Value
        /// </summary>
        [System.Xml.Serialization.XmlElement("Value")]
        public decimal Value
        {
            get { return _value; }
            set
            {
                // There is no equality check, so both notifications fire even when the new value
                // equals the current one.
                if (PropertyChanging != null)
                    PropertyChanging(this, new PropertyChangingEventArgs("Value"));
                _value = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }

        /// <summary>
        /// Gets or sets the data object's Default
        /// </summary>
        [System.Xml.Serialization.XmlElement("Default")]
        public decimal Default
        {
            get { return _default; }
            set
            {
                if (PropertyChanging != null)
                    PropertyChanging(this, new PropertyChangingEventArgs("Default"));
                _default = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Default"));
            }
        }

        /// <summary>
        /// Gets or sets the data object's minimum value
        /// </summary>
        [System.Xml.Serialization.XmlElement("Min")]
        public decimal Min
        {
            get { return _min; }
            set
            {
                if (PropertyChanging != null)
                    PropertyChanging(this, new PropertyChangingEventArgs("Min"));
                _min = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Min"));
            }
        }

        /// <summary>
        /// Gets or sets the data object's maximum value
        /// </summary>
        [System.Xml.Serialization.XmlElement("Max")]
        public decimal Max
        {
            get { return _max; }
            set
            {
                if (PropertyChanging != null)
                    PropertyChanging(this, new PropertyChangingEventArgs("Max"));
                _max = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Max"));
            }
        }

        #endregion

        #region Constructors

        /// <summary>D.Ob.
        /// 
        /// </summary>
        public DecimalDataObject() { }

        /// <summary>
        /// D.Ob.
        /// </summary>
        public DecimalDataObject(decimal value,
                                 decimal def,
                                 decimal min,
                                 decimal max)
        {
            // The values are assigned through the setters, but no handler can be attached yet, so
            // no notifications fire during construction.
            Value = value;
            Default = def;
            Min = min;
            Max = max;
        }

        /// <summary>
        /// Deep copy data object constructor
        /// </summary>
        public DecimalDataObject(DecimalDataObject ddo)
        {
            // A null source leaves all four fields at zero rather than throwing. Only the four
            // decimals are copied; the source's event handlers are not.
            if (ddo != null)
            {
                Value = ddo.Value;
                Default = ddo.Default;
                Min = ddo.Min;
                Max = ddo.Max;
            }
        }

        #endregion

        public override bool Equals(Object obj)
        {
            // A null obj or an object of another type gives false, while an instance of a subclass
            // passes the type test.
            if (!(obj is DecimalDataObject)) return false;

            return Equals((DecimalDataObject)obj);
        }

        public override int GetHashCode()
        {
            // The hash is computed from the same four fields that Equals compares.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _value.GetHashCode();
                hash = hash * 31 + _default.GetHashCode();
                hash = hash * 31 + _min.GetHashCode();
                hash = hash * 31 + _max.GetHashCode();
                return hash;
            }
        }

        public bool Equals(DecimalDataObject type)
        {
            if (ReferenceEquals(type, null))
            {
                return false;
            }
            if (ReferenceEquals(this, type))
            {
                return true;
            }

            // Decimal.Equals compares numeric value, so 1.0m and 1.00m count as equal even though
            // their scales differ.
            bool aEquals = Decimal.Equals(Value, type.Value)
                            && Decimal.Equals(Default, type.Default)
                            && Decimal.Equals(Min, type.Min)
                            && Decimal.Equals(Max, type.Max);

            return aEquals;
        }

        /// <summary>
        /// Both null or the same reference gives true. Only c1 null gives false. If c1 is set and
        /// c2 is null, the instance Equals returns false.
        /// </summary>
        public static bool Equals(DecimalDataObject c1, DecimalDataObject c2)
        {
            if (ReferenceEquals(c1, c2))
            {
                return true;
            }
            if (c1 == null)
            {
                return false;
            }
            return c1.Equals(c2);
        }

        public void EqualsForCompare(EqualForCompareOwner owner, DecimalDataObject type)
        {
            // Creates a child owner labelled "DecimalDataObject" under the caller's owner, and
            // every exception thrown below carries its GetOwnerChain().
            EqualForCompareOwner o = new EqualForCompareOwner(owner, "DecimalDataObject");

            if (ReferenceEquals(type, null))
            {
                // The two flags follow the pattern (left is null, right is null), which gives
                // (false, true) here because only the argument is null.
                throw new SEEqualityFailedException(o.GetOwnerChain(), false, true);
            }
            if (ReferenceEquals(this, type))
            {
                return;
            }

            // Fields are checked in the order Value, Default, Min, Max, and only the first
            // mismatch is reported. For example, Value 5 vs 6 together with Max 10 vs 20 throws
            // for "Value" with 5 and 6. Returning normally means all four fields are equal.
            bool aEquals = true;
            
            aEquals = Decimal.Equals(Value, type.Value);
            if (!aEquals)
            {
                throw new SEEqualityFailedException(o.GetOwnerChain(), "Value", Value, type.Value);
            }
                            
            aEquals = Decimal.Equals(Default, type.Default);
            if (!aEquals)
            {
                throw new SEEqualityFailedException(o.GetOwnerChain(), "Default", Default, type.Default);
            }
                            
            aEquals = Decimal.Equals(Min, type.Min);
            if (!aEquals)
            {
                throw new SEEqualityFailedException(o.GetOwnerChain(), "Min", Min, type.Min);
            }
                            
            aEquals = Decimal.Equals(Max, type.Max);
            if (!aEquals)
            {
                throw new SEEqualityFailedException(o.GetOwnerChain(), "Max", Max, type.Max);
            }      
        }

        /// <summary>
        /// The caller's owner is passed through unchanged, because the instance overload adds the
        /// "DecimalDataObject" level itself.
        /// </summary>
        public static void EqualsForCompare(EqualForCompareOwner owner, DecimalDataObject c1, DecimalDataObject c2)
        {
            // This covers both arguments being null, which counts as a match.
            if (ReferenceEquals(c1, c2))
            {
                return;
            }
            if (c1 == null)
            {
                // At this point c1 is null and c2 is not, so the flags are (true, false), matching
                // the instance overload's (left null, right null) order.
                throw new SEEqualityFailedException(new EqualForCompareOwner(owner, "DecimalDataObject").GetOwnerChain(), (c1 == null), (c2 == null));
            }
            c1.EqualsForCompare(owner, c2);
        }

        /// <summary>
        /// Value and Default are ignored here. For example, {Value 3, Default 0, Min 0, Max 10} and
        /// {Value 7, Default 5, Min 0, Max 10} compare as true. A null argument gives false.
        /// </summary>
        public bool EqualBounds(DecimalDataObject type)
        {
            if (ReferenceEquals(type, null))
            {
                return false;
            }
            if (ReferenceEquals(this, type))
            {
                return true;
            }

            bool aEquals = (   Decimal.Equals(Min, type.Min)
                            && Decimal.Equals(Max, type.Max));

            return aEquals;
        }

    }
}
