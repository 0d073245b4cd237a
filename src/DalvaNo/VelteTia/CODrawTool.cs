using System;
using System.Drawing;
using System.Windows.Forms;
using DalvaNo.COMath;

namespace DalvaNo.VelteTia
{
    /// <summary>
    /// 描画ツールの抽象クラスです
    /// </summary>
    public abstract class CODrawTool
    {
        #region メンバー変数

        /// <summary>
        /// 
        /// </summary>
        protected MouseEventArgs savedMouseDownEventArgs;

        /// <summary>
        /// 
        /// </summary>
        protected CO2DVector logicalDownPoint;

        #endregion メンバー変数

        #region コンストラクタ

        /// <summary>
        /// 
        /// </summary>
        public CODrawTool()
        {
        }

        #endregion コンストラクタ

        #region CODrawToolの標準実装

        /// <summary>
        /// 
        /// </summary>
        public virtual void ClearToolInfo()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void MouseDown(object sender, MouseEventArgs e)
        {
            COGeneralCanvas generalCanvas = sender as COGeneralCanvas;
            if (generalCanvas == null)
            {
                return;
            }

            savedMouseDownEventArgs = e;

            //MouseDownで押された点
            logicalDownPoint = generalCanvas.GetInversedWorldMatrix() * new CO2DVector(e.Location);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void MouseUp(object sender, MouseEventArgs e)
        {
            savedMouseDownEventArgs = null;
            // Reset to a default vector so a stale press point is not reused after release.
            logicalDownPoint = new CO2DVector();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void MouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ToolDraw(object sender, PaintEventArgs e)
        {
        }
        #endregion CODrawToolの標準実装

        #region CODrawTool固有実装

        /// <summary>
        /// 
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="draggingPoint"></param>
        /// <returns></returns>
        protected virtual Rectangle getDraggingRectangle(COGeneralCanvas canvas, CO2DVector draggingPoint)
        {
            // The press point is taken back to screen space so it can be compared with the
            // dragging point, which is in screen coordinates.
            CO2DVector logicalDragPoint = canvas.GetWorldMatrix() * logicalDownPoint;
            double deltaX = draggingPoint.X - logicalDragPoint.X;
            double deltaY = draggingPoint.Y - logicalDragPoint.Y;

            // The rectangle is normalised so that width and height are never negative, whichever
            // way the drag went.
            return new Rectangle()
            {
                X = (int)Math.Round(deltaX < 0 ? draggingPoint.X : logicalDragPoint.X),
                Y = (int)Math.Round(deltaY < 0 ? draggingPoint.Y : logicalDragPoint.Y),
                Width = (int)Math.Round(deltaX < 0 ? -deltaX : deltaX),
                Height = (int)Math.Round(deltaY < 0 ? -deltaY : deltaY)
            };
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="vector0"></param>
        /// <param name="vector1"></param>
        /// <param name="isRadian"></param>
        /// <returns></returns>
        protected virtual float getAngleFrom(CO2DVector vector0, CO2DVector vector1, bool isRadian)
        {
            double divider = Math.Sqrt(vector0.GetLength2() * vector1.GetLength2());
            double result = vector0 * vector1 / divider;

            // The cosine can drift just outside -1..1 through rounding; Acos would return NaN
            // there. A zero-length vector has no direction and gives no turn.
            if (divider == 0.0 || result >= 1.0)
            {
                return 0.0f;
            }
            else if (result <= -1.0)
            {
                return isRadian ? (float)Math.PI : 180.0f;
            }

            double angle = Math.Acos(result);
            // A negative cross product means a clockwise turn, so the angle is extended to 0..2π.
            // For example, 90° clockwise gives 270°.
            if ((vector0.X * vector1.Y - vector0.Y * vector1.X) < 0)
            {
                angle = 2 * Math.PI - angle;
            }

            return isRadian ? (float)angle : (float)(angle * 180.0 / Math.PI);
        }
        #endregion CODrawTool固有実装
    }
}
