/*
 * Circular variant of the knob area: uv runs from -1 to 1 on each axis with 0 at the centre, and
 * the knob is kept inside or on the unit circle. Radian and Degree read an angle from uv, and
 * SetUVFromRadian and SetUVFromDegree set uv from one, both honouring ReverseRotation and
 * OffsetDegree. The private select tool moves the knob with the mouse and projects it back onto
 * the rim when it leaves the circle or when KnobConstrain is set. With UseBackKnob it instead
 * mirrors the overshoot inward and flips IsBack, which swaps the knob colour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DalvaNo.COMath;

namespace DalvaNo.VelteTia
{
    /// <summary>
    /// 
    /// </summary>
    public class COCircleAreaControl : COAreaControl
    {
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeIsBack()
        {
            // Keeps the WinForms designer from writing IsBack into generated code.
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        protected bool isBack;

        /// <summary>
        /// 
        /// </summary>
        [Category("COCircleAreaControl")]
        [Description("ノブを円上で固定するか")]
        public bool KnobConstrain { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Category("COCircleAreaControl")]
        [Description("裏ノブの使用")]
        public bool UseBackKnob { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Category("COCircleAreaControl")]
        [Description("逆回転")]
        public bool ReverseRotation { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Category("COCircleAreaControl")]
        [Description("OFFセット角度")]
        public float OffsetDegree { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public float DistanceFromCenter
        {
            // The length of uv, 1 on the rim; Distance2FromCenter gives its square without the
            // root.
            get { return (float)Math.Sqrt(Distance2FromCenter); }
        }

        /// <summary>
        /// 
        /// </summary>
        public float Distance2FromCenter
        {
            get
            {
                float u = uv.X;
                float v = uv.Y;
                return u * u + v * v;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public float Degree
        {
            get
            {
                // Converts Radian to degrees, so the same zero point and direction apply; uv (0,
                // -1) with no offset gives 90.
                return (float)(180.0 * Radian / Math.PI);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public float Radian
        {
            get
            {
                // The angle grows counter-clockwise on screen, where uv.Y points down, unless
                // ReverseRotation flips the sign. With OffsetDegree 0: uv (0, -1), the top, gives
                // atan2 -π/2 and returns π/2; uv (0, 1) returns 3π/2; uv (1, 0) gives 0, which is
                // not below zero, so 2π is returned rather than 0.
                float b = ReverseRotation ? -1.0f : 1.0f;
                double r = Math.Atan2(b * uv.Y, uv.X);
                // The offset is added with the same sign as the axis flip, which cancels the
                // offset SetUVFromRadian adds, so reading back returns the angle that was set,
                // modulo 2π.
                r += b * OffsetDegree * 2.0 * Math.PI / 360;
                return (float)(r < 0 ? -r : (2.0 * Math.PI - r));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public bool IsBack
        {
            get { return isBack; }
            set
            {
                // Any assignment, even of the current value, sets KnobColor to BackKnobColor or to
                // the colour captured on Load, and the knob's paint delegates read KnobColor.
                isBack = value;
                KnobColor = isBack ? BackKnobColor : savedKnobColor;
                Invalidate();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("COCircleAreaControl")]
        [Description("裏ノブの色")]
        public Color BackKnobColor { get; set; } = Color.LightPink;

        /// <summary>
        /// 
        /// </summary>
        protected Color savedKnobColor = Color.White;

        /// <summary>
        /// 
        /// </summary>
        public COCircleAreaControl()
        {
            // The tool is created with UseRectSelect off, registered and made current; its
            // MouseMove below is what moves the knob.
            COCircleAreaDrawToolSelect cdts = new COCircleAreaDrawToolSelect() { UseRectSelect = false };
            drawTools.Add(cdts);

            SetCurrentDrawTool(cdts);

            Load += (o, e) =>
            {
                // The knob starts at angle 0, which with OffsetDegree 0 is uv (1, 0) on the right
                // edge; KnobColor is captured afterwards as the colour restored when IsBack is
                // false.
                SetUVFromRadian(0.0f);
                savedKnobColor = KnobColor;
            };
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics grfx = e.Graphics;
            // The area and border are painted first and base.OnPaint last, so whatever the base
            // paints sits on top.
            grfx.SmoothingMode = SmoothingMode;

            using (SolidBrush areaBrush = new SolidBrush(AreaColor))
            {
                grfx.FillEllipse(areaBrush, areaRect);
            }
            using (Pen borderPen = new Pen(BorderColor, BorderWidth))
            {
                grfx.DrawEllipse(borderPen, areaRect);
            }

            base.OnPaint(e);
        }

        #region "座標と角度の相互変換"

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override PointF CalculateUV()
        {
            // Inverse of CalculateMatrix: the usable span is areaRect inset by half of
            // KnobEdge+BorderWidth on each side, mapped to -1..1. With areaRect (11.5, 1.5, 77,
            // 77), KnobEdge 12 and BorderWidth 1 the inset is 6.5 and the span 64, so OffsetX 82
            // gives -1 + 2*(82 - 18)/64 = 1. No clamping is done, so a knob dragged outside gives
            // values beyond 1.
            return new PointF(-1.0f + 2 * (KnobDrawElement.Matrix.OffsetX - (areaRect.X + (KnobEdge + BorderWidth) / 2)) / (areaRect.Width - (KnobEdge + BorderWidth)),
                -1.0f + 2 * (KnobDrawElement.Matrix.OffsetY - (areaRect.Y + (KnobEdge + BorderWidth) / 2)) / (areaRect.Height - (KnobEdge + BorderWidth)));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="uv"></param>
        /// <returns></returns>
        public override Matrix CalculateMatrix(PointF uv)
        {
            Matrix matrix = new Matrix();

            // uv -1, 0 and 1 map to the left end, centre and right end of the inset span; in the
            // example above uv.X 0 gives 11.5 + 6.5 + 64*0.5 = 50.
            matrix.Translate(areaRect.X + (KnobEdge + BorderWidth) / 2 + (areaRect.Width - (KnobEdge + BorderWidth)) * ((1 + uv.X) / 2),
                areaRect.Y + (KnobEdge + BorderWidth) / 2 + (areaRect.Height - (KnobEdge + BorderWidth)) * ((1 + uv.Y) / 2));

            return matrix;
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="radian"></param>
        public void SetUVFromRadian(float radian)
        {
            // ReverseRotation negates the angle before OffsetDegree, in radians, is added; Y is
            // negated because screen Y grows downward, so π/2 with no offset gives uv (0, -1), the
            // top. The result goes through UV, so the knob moves but no event is raised.
            float r = (ReverseRotation ? -1.0f : 1.0f) * radian + OffsetDegree * 2.0f * (float)Math.PI / 360.0f;
            UV = new PointF((float)Math.Cos(r), -(float)Math.Sin(r));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="degree"></param>
        public void SetUVFromDegree(float degree)
        {
            SetUVFromRadian((float)Math.PI / 180.0f * degree);
        }
        #endregion 座標と角度の相互変換

        /// <summary>
        /// 
        /// </summary>
        private class COCircleAreaDrawToolSelect : COAreaDrawToolSelect
        {
            /// <summary>
            /// 
            /// </summary>
            protected bool savedIsBack;

            /// <summary>
            /// 
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public override void MouseDown(object sender, MouseEventArgs e)
            {
                base.MouseDown(sender, e);

                COCircleAreaControl circleAreaControl = sender as COCircleAreaControl;
                if (circleAreaControl == null)
                {
                    return;
                }

                // During the drag IsBack is computed from this press-time value, so moving back
                // inside the rim restores the state at press instead of toggling again.
                savedIsBack = circleAreaControl.IsBack;
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public override void MouseMove(object sender, MouseEventArgs e)
            {
                COCircleAreaControl circleAreaControl = sender as COCircleAreaControl;
                if (circleAreaControl == null)
                {
                    return;
                }

                if (SelectMode is SelectModeType.Move)
                {
                    // savedDragPoint is the raw mouse position, compared with logicalDownPoint
                    // from the press; the offset is rounded to whole pixels and a zero offset
                    // skips the update.
                    savedDragPoint = new CO2DVector(e.Location);
                    Point point = new Point((int)Math.Round(savedDragPoint.X - logicalDownPoint.X), (int)Math.Round(savedDragPoint.Y - logicalDownPoint.Y));
                    if (point.X != 0 || point.Y != 0)
                    {
                        Matrix newKnobMatrix = new Matrix();
                        newKnobMatrix.Translate(savedTranslation.X + point.X, savedTranslation.Y + point.Y);

                        // The dragged matrix is set first only so CalculateUV can read it;
                        // assigning UV below replaces it with the matrix of the adjusted uv.
                        circleAreaControl.KnobDrawElement.Matrix = newKnobMatrix;
                        PointF newUV = circleAreaControl.CalculateUV();
                        float distance = (float)Math.Sqrt(newUV.X * newUV.X + newUV.Y * newUV.Y);

                        bool useBackKnobFlag = false;
                        // Projection runs whenever KnobConstrain is set, even inside the circle,
                        // or when the point is outside; a distance NearlyEqual treats as zero has
                        // no direction and is sent to (1, 0).
                        if (circleAreaControl.KnobConstrain || distance > 1.0f)
                        {
                            PointF savedLocation = newUV;
                            if (COMathUtils.NearlyEqual(distance, 0.0f, float.Epsilon))
                            {
                                newUV.X = 1.0f;
                                newUV.Y = 0.0f;
                            }
                            else
                            {
                                newUV.X /= distance;
                                newUV.Y /= distance;
                            }

                            // With UseBackKnob and no constraint, the overshoot past the rim is
                            // mirrored inward as 2n - p. Example: p (1.5, 0) gives n (1, 0) and uv
                            // (0.5, 0); p (3.5, 0) gives (-1.5, 0), which is pulled back to the
                            // rim at (-1, 0).
                            if (!circleAreaControl.KnobConstrain && circleAreaControl.UseBackKnob)
                            {
                                newUV.X -= (savedLocation.X - newUV.X);
                                newUV.Y -= (savedLocation.Y - newUV.Y);

                                distance = (float)Math.Sqrt(newUV.X * newUV.X + newUV.Y * newUV.Y);
                                if (distance > 1.0f)
                                {
                                    newUV.X /= distance;
                                    newUV.Y /= distance;
                                }

                                useBackKnobFlag = true;
                            }
                        }

                        // The back state is the press-time state, flipped only while this step
                        // used the mirrored position.
                        circleAreaControl.IsBack = useBackKnobFlag ? !savedIsBack : savedIsBack;
                        circleAreaControl.UV = newUV;
                        circleAreaControl.Invalidate();

                        // Raised for every step that moved the knob, after UV is stored, so
                        // handlers see the same value on the event and on the control.
                        circleAreaControl.ThrowUVChangingEvent(circleAreaControl, new COUVChangeEventArgs(newUV, circleAreaControl.DrawElements[0]));
                    }
                }
            }
        }
    }
}
