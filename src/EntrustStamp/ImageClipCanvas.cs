/*
 * Shows one image of ImageWidth by ImageHeight in a scroll area four times that size, with the
 * image drawn at the middle of that area and scaled by ZoomFactor. RefreshCanvas rebuilds the draw
 * list from the linked form's OriginalImage and outline frame element, then fits the view. Fitting
 * picks a uniform scale from the client size, resets AutoScrollMinSize and scrolls so the fitted
 * rectangle's centre meets the client centre. GetWorldMatrix ties scroll, scroll-area size and
 * zoom together, and every fit and zoom step reads it. Alt plus the mouse wheel zooms about the
 * cursor and clears the form's always-fit flag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DalvaNo.COMath;
using DalvaNo.VelteTia;
using System.Windows.Forms;

namespace EntrustStamp
{
    public class ImageClipCanvas : COGeneralCanvas
    {
        public int ImageWidth { get; set; } = 256;
        public int ImageHeight { get; set; } = 256;

        protected ImageClipForm imageClipForm;

        protected CODrawToolRectangleCreate drawToolRectangleCreate = new CODrawToolRectangleCreate();
        public ImageClipCanvas()
        {
            drawToolRectangleCreate.IsAddableDrawElement = false;
            this.AddDrawTool(drawToolRectangleCreate);
            this.SetCurrentDrawTool(drawToolRectangleCreate);

            // On resize the view is refitted only when the form asks for always-fit; otherwise
            // just the scroll area and position are recentred.
            this.SizeChanged += (o, e) =>
            {
                if (imageClipForm != null && imageClipForm.IsCanvasAlwaysFit == true)
                {
                    AdjustDisplayPosition(1.2);
                }
                else
                {
                    AdjustAutoScrollMinSize();
                }
            };
        }
        public void SetimageClipForm(ImageClipForm form)
        {
            imageClipForm = form;
        }
        public void RefreshCanvas()
        {
            // Without a form there is no image to paint, so the existing elements are left as they
            // are.
            if (imageClipForm == null) { return; }
            // Each call rebuilds the list from scratch, so the form's outline frame element must
            // be added again below.
            drawElements.Clear();
            Rectangle imageRect = new Rectangle(0, 0, ImageWidth, ImageHeight);
            //画像
            var baseImageElement = new CODrawElement();
            baseImageElement.IsMovable = false;
            baseImageElement.IsSelectable = false;
            baseImageElement.PaintProcess = g =>
            {
                // The white fill shows through any transparent pixels of the image.
                g.FillRectangle(Brushes.White, imageRect);
                g.DrawImage(imageClipForm.OriginalImage, imageRect);
            };
            baseImageElement.GetRegionProcess = () => { return new Region(imageRect); };
            drawElements.Add(baseImageElement);
            if (imageClipForm.OutlineFrameElementKeeper != null)
            drawElements.Add(imageClipForm.OutlineFrameElementKeeper);

            AdjustDisplayPosition(1.2);
            this.Invalidate();
        }

        #region アジャスト
        public virtual void AdjustAutoScrollMinSize()
        {
            // With nothing drawn there is no view to keep in place.
            if (this.drawElements.Count <= 0) { return; }
            Size prevMinSize = this.AutoScrollMinSize;
            this.adjustAutoScrollMinSize();
            Point prevPosition = this.AutoScrollPosition;
            this.AutoScrollPosition = new Point(0, 0);
            // Shifts the old position by half of the scroll area's growth on each axis so the same
            // content stays in view; AutoScrollPosition reads back negative, hence the negation.
            this.AutoScrollPosition = new Point(-prevPosition.X + ((this.AutoScrollMinSize.Width - prevMinSize.Width) >> 1), -prevPosition.Y + ((this.AutoScrollMinSize.Height - prevMinSize.Height) >> 1));
        }
        /// <summary>
        /// A blankRatio of 1.2 makes the image fill about 1/1.2, roughly 83%, of the limiting
        /// client side.
        /// </summary>
        public virtual void AdjustDisplayPosition(double blankRatio)
        {
            RectangleF rect = new RectangleF(0, 0, this.ImageWidth, this.ImageHeight);
            this.AdjustDisplayPosition(rect, blankRatio);
        }
        public virtual void AdjustDisplayPosition(RectangleF rect, double blankRatio)
        {
            //調整用スケール
            double scale = this.ClientRectangle.Width * rect.Height < this.ClientRectangle.Height * rect.Width ?
                (this.ClientRectangle.Width / (rect.Width * blankRatio)) :
                (this.ClientRectangle.Height / (rect.Height * blankRatio));
            this.ZoomFactor = new CO2DVector(scale, scale);
            adjustAutoScrollMinSize();

            //調整
            this.AutoScrollPosition = new Point(0, 0);
            // With the scroll reset to zero, the world matrix holds no scroll term, so the
            // transformed corners are positions within the scroll area.
            CO2DVector[] rectVertexes = new CO2DVector[] { new CO2DVector(rect.Left, rect.Top), new CO2DVector(rect.Right, rect.Top), new CO2DVector(rect.Left, rect.Bottom), new CO2DVector(rect.Right, rect.Bottom) };
            CO2DVector.TransformVectors(this.GetWorldMatrix(), rectVertexes);
            double minx = COMathUtils.Min(rectVertexes[0].X, rectVertexes[1].X, rectVertexes[2].X, rectVertexes[3].X);
            double maxx = COMathUtils.Max(rectVertexes[0].X, rectVertexes[1].X, rectVertexes[2].X, rectVertexes[3].X);
            double miny = COMathUtils.Min(rectVertexes[0].Y, rectVertexes[1].Y, rectVertexes[2].Y, rectVertexes[3].Y);
            double maxy = COMathUtils.Max(rectVertexes[0].Y, rectVertexes[1].Y, rectVertexes[2].Y, rectVertexes[3].Y);
            RectangleF newRect = new RectangleF((float)minx, (float)miny, (float)(maxx - minx), (float)(maxy - miny));
            // Scrolling to the box's left edge plus half the width difference puts the box's
            // centre on the client centre.
            int x = (int)Math.Round((double)newRect.Left + ((double)newRect.Width - (double)this.ClientRectangle.Width) / 2.0);
            int y = (int)Math.Round((double)newRect.Top + ((double)newRect.Height - (double)this.ClientRectangle.Height) / 2.0);
            this.AutoScrollPosition = new Point(x, y);
            this.Invalidate();
        }
        #endregion


        /// <summary>
        /// 拡大縮小(表示の倍率向上)
        /// </summary>
        /// <param name="ratio"></param>
        public void Zoom(double ratio, bool isMousePosCenter)
        {
            //基準位置（移動基準）
            Point prePt = this.PointToClient(Cursor.Position);
            // Zoom is anchored at the cursor or at the client centre.
            CO2DVector center = isMousePosCenter == true ? new CO2DVector(prePt.X, prePt.Y) : new CO2DVector(this.ClientRectangle.Width >> 1, this.ClientRectangle.Height >> 1);
            // The client corners are scaled about the anchor and mapped back to world space; a
            // ratio below 1 shrinks this region, so fitting it with blankRatio 1 zooms in.
            CO2DVector[] ptsCilp = new CO2DVector[] { new CO2DVector(0.0, 0.0), new CO2DVector(this.ClientRectangle.Width, this.ClientRectangle.Height) };
            Matrix matrix = new Matrix();

            //拡大縮小後改めて中央に表示する
            matrix.Translate((float)-center.X, (float)-center.Y);
            CO2DVector.TransformVectors(matrix, ptsCilp);
            matrix = new Matrix();
            matrix.Scale((float)ratio, (float)ratio);
            CO2DVector.TransformVectors(matrix, ptsCilp);
            matrix = new Matrix();
            matrix.Translate((float)center.X, (float)center.Y);
            CO2DVector.TransformVectors(matrix, ptsCilp);
            CO2DVector.TransformVectors(this.GetInversedWorldMatrix(), ptsCilp);
            RectangleF rect = new RectangleF((float)ptsCilp[0].X, (float)ptsCilp[0].Y, (float)(ptsCilp[1].X - ptsCilp[0].X), (float)(ptsCilp[1].Y - ptsCilp[0].Y));
            this.AdjustDisplayPosition(rect, 1);
        }
        public override Matrix GetWorldMatrix()
        {
            Matrix matrix = new Matrix();
            // Scroll is subtracted and the image is offset to the scroll area's middle; e.g. image
            // 256, area 1024, scroll 0 gives (1024 - 256) >> 1 = 384.
            matrix.Translate(-this.HorizontalScroll.Value + ((this.AutoScrollMinSize.Width - this.ImageWidth) >> 1),
                -this.VerticalScroll.Value + ((this.AutoScrollMinSize.Height - this.ImageHeight) >> 1));
            matrix.Scale((float)this.ZoomFactor.X, (float)this.ZoomFactor.Y);
            return matrix;
        }

        /// <summary>
        /// Alt+ホイールで拡大縮小
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 522 is WM_MOUSEWHEEL; the zoom applies only while Alt is held.
            if (m.Msg == 522 && (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
            {
                int wheelSwitch;
                try
                {
                    // The high word of WParam holds the signed wheel delta; a 64-bit WParam is
                    // cut to its low 32 bits first. Any manual zoom turns off the form's
                    // always-fit mode.
                    wheelSwitch = (int)m.WParam.ToInt64() >> 16;//正ならWheelUp 負ならWheelDown
                }
                catch
                {
                    return;
                }
                // A positive delta (wheel up) zooms in about the cursor, a negative one zooms out.
                if (wheelSwitch > 0)
                {
                    this.Zoom(1 / 1.2, true);
                    this.AdjustAutoScrollMinSize();
                    if (imageClipForm != null) { imageClipForm.IsCanvasAlwaysFit = false; }
                }
                else
                {
                    this.Zoom(1.2, true);
                    this.AdjustAutoScrollMinSize();
                    if (imageClipForm != null) { imageClipForm.IsCanvasAlwaysFit = false; }
                }
            }
            // The message is passed on in every case, including after an Alt zoom.
            base.WndProc(ref m);
        }


        protected void adjustAutoScrollMinSize()
        {
            // The scroll area is four times the image size whatever the zoom; the odd checks keep
            // both sides even so the >> 1 halvings elsewhere split them exactly.
            RectangleF maxRect = new RectangleF(0f, 0f, this.ImageWidth * 4, this.ImageHeight * 4);
            int maxWidth = (int)Math.Round((double)maxRect.Width);
            int maxHeight = (int)Math.Round((double)maxRect.Height);
            if ((maxWidth % 2) == 1) { maxWidth += 1; }
            if ((maxHeight % 2) == 1) { maxHeight += 1; }
            this.AutoScrollMinSize = new Size(maxWidth, maxHeight);
        }
    }
}
