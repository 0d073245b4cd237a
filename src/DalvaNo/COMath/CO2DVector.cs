/*
 * A mutable two-dimensional vector of doubles with arithmetic operators, length and normalization
 * helpers, conversions to and from GDI+ PointF, and a type converter that lets a property grid
 * show and edit it as "X,Y" text. Every operator and helper returns a new instance and leaves its
 * operands unchanged; only the X and Y setters change an existing vector. Conversions to PointF
 * and transforms through a Matrix pass through float, so those results carry float precision.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Globalization;

namespace DalvaNo.COMath
{
    /// <summary>
    /// The attribute attaches the nested converter, so TypeDescriptor-based code such as a
    /// PropertyGrid shows the vector as one text value that still expands to its X and Y
    /// properties.
    /// </summary>
    [TypeConverter(typeof(CO2DVectorConverter))]
    public class CO2DVector
    {
        public class CO2DVectorConverter : ExpandableObjectConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(string))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is CO2DVector)
                {
                    CO2DVector point = (CO2DVector)value;
                    // Invariant culture keeps the decimal separator a period, which leaves the
                    // comma free to separate the two numbers: (1.5, -2) becomes "1.5,-2".
                    return point.X.ToString(CultureInfo.InvariantCulture) + "," + point.Y.ToString(CultureInfo.InvariantCulture);
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof(string))
                {
                    return true;
                }
                return base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                if (value is string)
                {
                    // A split count of 2 cuts at the first comma only, so "1.5,2" gives X 1.5 and
                    // Y 2. "1,2,3" leaves "2,3" for Y, which double.Parse rejects. Text with no
                    // comma yields one part, and reading v[1] throws.
                    string[] v = ((string)value).Split(new char[] { ',' }, 2);
                    return new CO2DVector() { X = double.Parse(v[0], CultureInfo.InvariantCulture), Y = double.Parse(v[1], CultureInfo.InvariantCulture) };
                }
                return base.ConvertFrom(context, culture, value);
            }
        }

        protected double x;
        protected double y;

        public CO2DVector()
        {
            x = 0.0;
            y = 0.0;
        }
        /// <summary>
        /// Copies the two fields, so the new vector is independent of the source; Clone and unary
        /// plus rely on this.
        /// </summary>
        public CO2DVector(CO2DVector vector)
        {
            x = vector.x;
            y = vector.y;
        }
        public CO2DVector(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
        public CO2DVector(PointF point)
        {
            this.x = point.X;
            this.y = point.Y;
        }
        public CO2DVector Clone()
        {
            return new CO2DVector(this);
        }


        public static implicit operator PointF(CO2DVector vector)
        {
            // Narrowing to float can lose precision, so a round trip through PointF may not give
            // back the original doubles.
            return new PointF((float)vector.x, (float)vector.y);
        }
        public static explicit operator CO2DVector(PointF point)
        {
            return new CO2DVector(point.X, point.Y);
        }
        public static CO2DVector operator +(CO2DVector vector)
        {
            return new CO2DVector(vector);
        }
        public static CO2DVector operator -(CO2DVector vector)
        {
            return new CO2DVector(-vector.x, -vector.y);
        }
        public static CO2DVector operator +(CO2DVector aVector, CO2DVector bVector)
        {
            return new CO2DVector(aVector.x + bVector.x, aVector.y + bVector.y);
        }
        public static CO2DVector operator -(CO2DVector aVector, CO2DVector bVector)
        {
            return new CO2DVector(aVector.x - bVector.x, aVector.y - bVector.y);
        }
        public static CO2DVector operator *(CO2DVector vector, double value)
        {
            return new CO2DVector(vector.x * value, vector.y * value);
        }
        public static CO2DVector operator /(CO2DVector vector, double value)
        {
            return new CO2DVector(vector.x / value, vector.y / value);
        }
        public static CO2DVector operator *(double value, CO2DVector vector)
        {
            return new CO2DVector(value * vector.x, value * vector.y);
        }
        /// <summary>
        /// Vector times vector is the dot product, a scalar: (1,2)*(3,4) = 3 + 8 = 11.
        /// </summary>
        public static double operator *(CO2DVector aVector, CO2DVector bVector)
        {
            return aVector.x * bVector.x + aVector.y * bVector.y;
        }
        public static CO2DVector operator *(Matrix matrix, CO2DVector vector)
        {
            // TransformPoints rewrites an array in place, so the vector is wrapped in a
            // one-element array and the result is read back from it.
            PointF[] pt = new PointF[] { (PointF)vector };
            matrix.TransformPoints(pt);
            return new CO2DVector(pt[0]);
        }

        public override bool Equals(object obj)
        {
            CO2DVector vec = obj as CO2DVector;
            if (vec == null)
            {
                return false;
            }
            // Compares the components exactly, with no tolerance; COMathUtils.NealyEqualVector is
            // the approximate test.
            return this.x.Equals(vec.x) && this.y.Equals(vec.y);
        }

        public override int GetHashCode()
        {
            // Equal vectors have equal component hashes and therefore equal XOR results, which
            // keeps GetHashCode consistent with Equals.
            return x.GetHashCode() ^ y.GetHashCode();
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }


        public virtual double GetLength()
        {
            return Math.Sqrt(x*x + y*y);
        }

        /// <summary>
        /// The squared length skips the square root, which suits comparisons of distances where
        /// only the order matters.
        /// </summary>
        public virtual double GetLength2()
        {
            return x * x + y * y;
        }

        public virtual CO2DVector GetNormal()
        {
            double length = GetLength();
            // A zero vector has no direction, so (0,0) is returned instead of dividing by zero.
            if (length <= 0.0)
            {
                return new CO2DVector();
            }
            return new CO2DVector(this.x/length, this.y/length);
        }

        public virtual double GetDistance(CO2DVector vector)
        {
            return (this - vector).GetLength();
        }

        public virtual double GetDistance2(CO2DVector vector)
        {
            return (this - vector).GetLength2();
        }

        public virtual CO2DVector GetAdjustedLengthVector( double length )
        {
            // Scales the unit vector. (3,4) has length 5 and normal (0.6,0.8), so a length of 10
            // gives (6,8). A zero vector stays (0,0) whatever length is asked for.
            return GetNormal() * length;
        }

        public static void TransformVectors(Matrix matrix, CO2DVector[] vector)
        {
            for (int i = 0; i < vector.Length; i++)
            {
                // Each slot is replaced by a new vector rather than updated, so other references
                // to the old instances keep their untransformed values.
                vector[i] = matrix * vector[i];
            }
        }
        public static PointF[] DimensionConvert(CO2DVector[] vector)
        {
            int length = vector.Length;
            PointF[] convertPoints = new PointF[length];
            for (int i = 0; i < length; i++)
            {
                convertPoints[i] = (PointF)vector[i];
            }
            return convertPoints;
        }
    }
}
