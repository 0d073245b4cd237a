/*
 * Lets the user drag out a straight line on a COGeneralCanvas. While the left button is held,
 * ToolDraw previews a segment from the press point to the current drag point. On release, MouseUp
 * turns that segment into a new draw element and raises the canvas's LineElementCreated event.
 * Both methods read inherited drag state: the press point, kept in logical units and mapped to
 * client pixels through the canvas's world matrix, and the latest drag point, which is used
 * unchanged.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DalvaNo.VelteTia
{
    /// <summary>
    /// 線分を範囲指定して作るツールのクラス
    /// </summary>
    public class CODrawToolLineCreate : CODrawToolRectanglePackedCreate
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CODrawToolLineCreate() : base()
        {
        }

        /// <summary>
        /// Creates a line only for a left-button drag whose ends differ by at least
        /// CAN_MOVE_QUALITY on X or on Y. The event carries client-pixel points, not logical ones,
        /// and the element goes into DrawElements only when isAddableDrawElement is set.
        /// </summary>
        public override void MouseUp(object sender, MouseEventArgs e)
        {
            if (savedMouseDownEventArgs != null
                && savedMouseDownEventArgs.Button == MouseButtons.Left)
            {
                var cogcSender = sender as COGeneralCanvas;
                if (cogcSender == null)
                {
                    // Returning here also skips the inherited release handling at the end of this
                    // method.
                    return;
                }

                // ローカル座標を取得
                Matrix matrixWorld = cogcSender.GetWorldMatrix();
                // The press point is mapped at release time, so a scroll or zoom during the drag
                // moves the start point along with the content.
                PointF ptScreen0 = (PointF)(matrixWorld * logicalDownPoint);
                PointF ptScreen1 = (PointF)savedDragPoint;

                // 座標の差分がほぼ0だった場合は線分は描画しない
                if (global::System.Math.Abs(ptScreen0.X - ptScreen1.X) >= CAN_MOVE_QUALITY
                    || global::System.Math.Abs(ptScreen0.Y - ptScreen1.Y) >= CAN_MOVE_QUALITY)
                {
                    // 線分要素を作成
                    var de = new CODrawElement();
                    if (isAddableDrawElement)
                    {
                        cogcSender.DrawElements.Add(de);
                    }
                    var lineArgs = new COLineElementCreatedEventArgs(
                        ptScreen0, ptScreen1, de);
                    cogcSender.ThrowLineElementCreatedEvent(
                        cogcSender, lineArgs);

                    // 再描画
                    cogcSender.Invalidate();
                }
            }

            // The inherited release handling runs last, after the drag fields above have been
            // read.
            base.MouseUp(sender, e);
        }

        /// <summary>
        /// ツール描画
        /// </summary>
        public override void ToolDraw(object sender, PaintEventArgs e)
        {
            if (savedMouseDownEventArgs != null
                && savedMouseDownEventArgs.Button == MouseButtons.Left)
            {
                var cogcSender = sender as COGeneralCanvas;
                if (cogcSender == null)
                {
                    return;
                }

                // ローカル座標を取得
                Matrix matrixWorld = cogcSender.GetWorldMatrix();
                PointF ptScreen0 = (PointF)(matrixWorld * logicalDownPoint);
                PointF ptScreen1 = (PointF)savedDragPoint;

                // 線分を描画
                var linePen = new Pen(cogcSender.CreateToolColor);
                var backPen = new Pen(cogcSender.CreateToolBackgroundColor,
                    3.0f);
                Matrix org = e.Graphics.Transform;
                // OnPaint sets the world transform before calling ToolDraw, but both endpoints are
                // already in client pixels. Clearing the transform keeps them from being scaled
                // and scrolled a second time; it is restored afterwards.
                e.Graphics.ResetTransform();
                // The 3-pixel back pen is drawn first so the thin line lies on top of a wider band
                // in the tool's background color.
                e.Graphics.DrawLine(backPen, ptScreen0, ptScreen1);
                e.Graphics.DrawLine(linePen, ptScreen0, ptScreen1);
                e.Graphics.Transform = org;
                // The Graphics.Transform getter returns a copy, so org is disposed after it has
                // been assigned back.
                org.Dispose();
                matrixWorld.Dispose();
                linePen.Dispose();
                backPen.Dispose();
            }

            return;
        }
    }
}
