/*
 * Small numeric helpers around GDI+ geometry: variadic minimum and maximum, tolerance comparisons,
 * the axis-aligned bounds of a transformed rectangle, and splitting a Matrix into translation,
 * rotation, X shear and scale. TransformRectangle passes its transformed corners through the float
 * Min and Max overloads defined here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DalvaNo.COMath
{
    public static class COMathUtils
    {
        public static double Max(params double[] value)
        {
            // Starts at the smallest double, so an empty argument list returns double.MinValue. A
            // NaN value never replaces the running maximum, because every comparison with NaN is
            // false.
            double maxValue = double.MinValue;
            Array.ForEach<double>(value, d =>
            {
                if (maxValue < d)
                {
                    maxValue = d;
                }
            });
            return maxValue;
        }

        public static double Min(params double[] value)
        {
            // Mirror of Max: an empty list returns double.MaxValue.
            double minValue = double.MaxValue;
            Array.ForEach<double>(value, d =>
            {
                if (minValue > d)
                {
                    minValue = d;
                }
            });
            return minValue;
        }

        public static float Max(params float[] value)
        {
            float maxValue = float.MinValue;
            Array.ForEach<float>(value, d =>
            {
                if (maxValue < d)
                {
                    maxValue = d;
                }
            });
            return maxValue;
        }

        public static float Min(params float[] value)
        {
            float minValue = float.MaxValue;
            Array.ForEach<float>(value, d =>
            {
                if (minValue > d)
                {
                    minValue = d;
                }
            });
            return minValue;
        }

        public static RectangleF TransformRectangle(RectangleF rect, Matrix matrix)
        {
            // 4頂点座標を変換して外接矩形を求める
            PointF[] transformedPoints = {
                new PointF(rect.Left,  rect.Top   ),
                new PointF(rect.Right, rect.Top   ),
                new PointF(rect.Left,  rect.Bottom),
                new PointF(rect.Right, rect.Bottom)
            };
            // After the transform the corners can be in any order, for example under rotation, so
            // the bounds come from the minimum and maximum of all four. A matrix mapping (x,y) to
            // (-y,x) turns the rectangle (0,0,2,1) into (-1,0,1,2).
            matrix.TransformPoints(transformedPoints);
            float left   = Min(transformedPoints[0].X, transformedPoints[1].X, transformedPoints[2].X, transformedPoints[3].X);
            float top    = Min(transformedPoints[0].Y, transformedPoints[1].Y, transformedPoints[2].Y, transformedPoints[3].Y);
            float right  = Max(transformedPoints[0].X, transformedPoints[1].X, transformedPoints[2].X, transformedPoints[3].X);
            float bottom = Max(transformedPoints[0].Y, transformedPoints[1].Y, transformedPoints[2].Y, transformedPoints[3].Y);
            return new RectangleF(left, top, right - left, bottom - top);
        }

        public static bool NearlyEqual(double value0, double value1, double epsilon = 0.001)
        {
            // The comparison is strict, so a difference exactly equal to epsilon counts as not
            // equal.
            return Math.Abs(value0 - value1) < epsilon;
        }
        public static bool NearlyEqual(float value0, float value1, float epsilon = 0.001f)
        {
            return Math.Abs(value0 - value1) < epsilon;
        }
        public static bool NealyEqualVector(CO2DVector vec0, CO2DVector vec1, double epsilon = 0.001)
        {
            // Checks each axis on its own, which makes the tolerance a square box rather than a
            // Euclidean distance.
            return Math.Abs(vec0.X - vec1.X) < epsilon && Math.Abs(vec0.Y - vec1.Y) < epsilon;
        }

        public static void DecomposeMatrix(Matrix matrix, out CO2DVector translate, out double rotateDegree, out double shearX, out CO2DVector scale)
        {
            // 平行移動成分
            translate = new CO2DVector(matrix.OffsetX, matrix.OffsetY);
            // 回転成分
            double rotateRadian = Math.Atan2(matrix.Elements[1], matrix.Elements[0]);
            // Casting through float rounds the angle to float precision before it is stored in the
            // double.
            rotateDegree = (float)(rotateRadian * 180.0 / Math.PI);
            // X軸スケール成分
            double cosValue = Math.Cos(rotateRadian);
            double sinValue = Math.Sin(rotateRadian);
            // Divides by whichever of cosine and sine has the larger magnitude, so the divisor is
            // never near zero. For a uniform scale of 2 with no rotation, the angle is 0 and
            // xScale = 2/1 = 2.
            double xScale = (Math.Abs(cosValue) > Math.Abs(sinValue) ? matrix.Elements[0] / cosValue : matrix.Elements[1] / sinValue);
            // Y軸スケール成分
            double yScale = (matrix.Elements[0] * matrix.Elements[3] - matrix.Elements[1] * matrix.Elements[2]) / xScale;
            // Both scale components get the same float rounding as the angle.
            scale = new CO2DVector((float)xScale, (float)yScale);
            // X軸せん断成分
            shearX = (Math.Abs(cosValue) > Math.Abs(sinValue) ? (matrix.Elements[2] / yScale + sinValue) / cosValue : (matrix.Elements[3] / yScale - cosValue) / sinValue);
        }
    }
}
