/*
 * An integer 3D point that XML serialization writes as X, Y and Z elements and rebuilds through
 * the parameterless constructor. Points are equal when all three coordinates match.
 * EqualsForCompare applies the same rule but throws SEEqualityFailedException for the first
 * differing coordinate, checked in X, Y, Z order.
 */
using BellaZa.Common;
using System.Xml.Serialization;
using BellaZa.Exceptions;

namespace BellaZa.Graphic
{
    public class Point3D : System.IEquatable<Point3D>, ISEEqualForComparable<Point3D>
    {
        #region attributs prive
        private int _x;
        private int _y;
        private int _z;
        #endregion

        #region attributs publique

        [XmlElement("X")]
        public int X
        {
            get { return _x; }
            set { _x = value; }
        }

        [XmlElement("Y")]
        public int Y
        {
            get { return _y; }
            set { _y = value; }
        }

        [XmlElement("Z")]
        public int Z
        {
            get { return _z; }
            set { _z = value; }
        }
        #endregion

        #region constructeur
        //constructeur xml
        public Point3D()
            : base()
        {

        }

        public Point3D(int x, int y, int z)
            : base()
        {
            this._x = x;
            this._y = y;
            this._z = z;
        }
        #endregion

        #region IEquatable<Point3D> Membres
        #region equals
        /// <summary>
        /// An object that is not a Point3D makes the cast throw InvalidCastException, and the catch
        /// then returns false; a null obj casts to null and also gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                return this.Equals((Point3D)obj);
            }
            catch (System.Exception)
            {
                return Equals((Point3D)null);
            }
        }

        public bool Equals(Point3D point)
        {
            if (object.ReferenceEquals(point, null))
                return false;

            if (object.ReferenceEquals(this, point))
                return true;

            return point.X == this.X && point.Y == this.Y && point.Z == this.Z;
        }

        /// <summary>
        /// Two nulls count as equal here, unlike in the instance method, while a null c1 with a
        /// non-null c2 does not.
        /// </summary>
        public static bool Equals(Point3D c1, Point3D c2)
        {
            if (object.ReferenceEquals(c1, c2))
                return true;

            if ((object)c1 == null)
                return false;

            return c1.Equals(c2);
        }
        #endregion

        #region equals for compare
        /// <summary>
        /// Returns normally when the points match. For example, (1,2,3) against (1,5,3) passes X
        /// and then throws with "Y", 2 and 5, so Z is never checked. A null point throws with false
        /// and true.
        /// </summary>
        public void EqualsForCompare(EqualForCompareOwner owner, Point3D point)
        {
            EqualForCompareOwner newOwner = new EqualForCompareOwner(owner, "Point3D");

            if (object.ReferenceEquals(point, null))
                throw new SEEqualityFailedException(newOwner.GetOwnerChain(), false, true);

            if (object.ReferenceEquals(this, point))
                return;

            bool ok = true;

            ok = (this.X == point.X);
            if (!ok)
                throw new SEEqualityFailedException(newOwner.GetOwnerChain(), "X", this.X, point.X);

            ok = (this.Y == point.Y);
            if (!ok)
                throw new SEEqualityFailedException(newOwner.GetOwnerChain(), "Y", this.Y, point.Y);

            ok = (this.Z == point.Z);
            if (!ok)
                throw new SEEqualityFailedException(newOwner.GetOwnerChain(), "Z", this.Z, point.Z);
        }

        /// <summary>
        /// A null c1 against a non-null c2 throws with true and false, the null flags of c1 and c2.
        /// Otherwise the instance method gets the caller's owner and wraps it with "Point3D"
        /// itself.
        /// </summary>
        public static void EqualsForCompare(EqualForCompareOwner owner, Point3D c1, Point3D c2)
        {
            if (object.ReferenceEquals(c1, c2))
                return;

            if ((object)c1 == null)
                throw new SEEqualityFailedException(new EqualForCompareOwner(owner, "Point3D").GetOwnerChain(), (c1 == null), (c2 == null));

            c1.EqualsForCompare(owner, c2);
        }
        #endregion
        #endregion
    }
}
