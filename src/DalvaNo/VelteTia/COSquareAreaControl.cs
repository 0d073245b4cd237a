/*
 * Square variant of the knob area: uv runs from 0 to 1 on each axis, with (0, 0) at the top-left
 * of the usable span, and dragging clamps each axis separately. Until UV is set, the knob sits at
 * (0, 0) because the field keeps its default.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DalvaNo.COMath;

namespace DalvaNo.VelteTia
{
    /// <summary>
    /// 
    /// </summary>
    public class COSquareAreaControl : COAreaControl
    {
        /// <summary>
        /// 
        /// </summary>
        public COSquareAreaControl()
        {
            // As in the circular control, the tool is created with UseRectSelect off, registered
            // and made current.
            COSquareAreaDrawToolSelect sdts = new COSquareAreaDrawToolSelect() { UseRectSelect = false };
            drawTools.Add(sdts);

            SetCurrentDrawTool(sdts);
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
                grfx.FillRectangle(areaBrush, areaRect);
            }
            using (Pen borderPen = new Pen(BorderColor, BorderWidth))
            {
                grfx.DrawRectangle(borderPen, areaRect.X, areaRect.Y, areaRect.Width, areaRect.Height);
            }

            base.OnPaint(e);
        }

        #region 座標と角度の相互変換

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override PointF CalculateUV()
        {
            // Maps the knob offset to 0..1 across areaRect inset by half of KnobEdge+BorderWidth
            // per side. With areaRect (11.5, 1.5, 77, 77), KnobEdge 12 and BorderWidth 1 the inset
            // is 6.5 and the span 64, so OffsetX 50 gives (50 - 18)/64 = 0.5.
            return new PointF((KnobDrawElement.Matrix.OffsetX - (areaRect.X + (KnobEdge + BorderWidth) / 2)) / (areaRect.Width - (KnobEdge + BorderWidth)),
                (KnobDrawElement.Matrix.OffsetY - (areaRect.Y + (KnobEdge + BorderWidth) / 2)) / (areaRect.Height - (KnobEdge + BorderWidth)));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="uv"></param>
        /// <returns></returns>
        public override Matrix CalculateMatrix(PointF uv)
        {
            Matrix matrix = new Matrix();

            // Inverse of CalculateUV: in that example uv.X 0 gives 18 and 1 gives 82.
            matrix.Translate(areaRect.X + (KnobEdge + BorderWidth) / 2 + (areaRect.Width - (KnobEdge + BorderWidth)) * uv.X,
                areaRect.Y + (KnobEdge + BorderWidth) / 2 + (areaRect.Height - (KnobEdge + BorderWidth)) * uv.Y);          

            return matrix;
        }
        #endregion 座標と角度の相互変換

        /// <summary>
        /// 
        /// </summary>
        protected class COSquareAreaDrawToolSelect : COAreaDrawToolSelect
        {
            /// <summary>
            /// 
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public override void MouseMove(object sender, MouseEventArgs e)
            {
                COSquareAreaControl areaControl = sender as COSquareAreaControl;
                if (areaControl == null)
                {
                    return;
                }

                if (SelectMode is SelectModeType.Move)
                {
                    savedDragPoint = new CO2DVector(e.Location);
                    // Same offset rule as the circular tool: the raw mouse position minus the
                    // press point, rounded, with a zero offset skipping the step.
                    Point point = new Point((int)Math.Round(savedDragPoint.X - logicalDownPoint.X), (int)Math.Round(savedDragPoint.Y - logicalDownPoint.Y));
                    if (point.X != 0 || point.Y != 0)
                    {
                        Matrix newKnobMatrix = new Matrix();
                        newKnobMatrix.Translate(savedTranslation.X + point.X, savedTranslation.Y + point.Y);
                        
                        // Set so CalculateUV can read the dragged position; UV below replaces it
                        // with the matrix of the clamped uv, so the knob stops at the edges while
                        // the mouse moves on.
                        areaControl.KnobDrawElement.Matrix = newKnobMatrix;
                        PointF newUV = areaControl.CalculateUV();

                        #region 座標を制限
                        // Clamping each axis on its own keeps the knob on the nearest edge or
                        // corner: a raw (1.3, -0.2) becomes (1, 0).
                        if (newUV.X < 0.0f) { newUV.X = 0.0f; }
                        if (newUV.Y < 0.0f) { newUV.Y = 0.0f; }
                        if (newUV.X > 1.0f) { newUV.X = 1.0f; }
                        if (newUV.Y > 1.0f) { newUV.Y = 1.0f; }
                        #endregion 座標を制限

                        areaControl.UV = newUV;

                        areaControl.Invalidate();

                        // Raised after UV is stored, for each step that moved the knob; UVChanged
                        // follows on release from the base tool.
                        areaControl.ThrowUVChangingEvent(areaControl, new COUVChangeEventArgs(newUV, areaControl.DrawElements[0]));
                    }
                }
            }
        }
    }
}
