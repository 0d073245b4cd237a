/*
 * Lets the user mark a clipping frame over OriginalImage in a gray canvas that fills a 480 by 480
 * client area. When the canvas reports a finished rectangle, its client-space corners are turned
 * into logic coordinates. The created element then becomes a fixed red frame, which is kept in
 * OutlineFrameElementKeeper.
 */
using DalvaNo.VelteTia;
using System.Drawing;
using System.Windows.Forms;

namespace EntrustStamp
{
    /// <summary>
    /// 画像の切り抜き範囲を指定するフォーム。キャンバスで描いた矩形が枠になる
    /// </summary>
    public class ImageClipForm : Form
    {
        protected ImageClipCanvas imageClipCanvas;

        /// <summary> 元画像 </summary>
        public Image OriginalImage { get; set; }
        /// <summary> 切り抜き枠の描画要素 </summary>
        public CODrawElement OutlineFrameElementKeeper { get; set; }
        /// <summary> リサイズの度に画像全体を合わせるかどうか </summary>
        public bool IsCanvasAlwaysFit { get; set; } = true;

        public ImageClipForm(Image originalImage)
        {
            OriginalImage = originalImage;
            ClientSize = new Size(480, 480);
            imageClipCanvas = new ImageClipCanvas { Dock = DockStyle.Fill, BackColor = Color.Gray };
            // Hands this form to the canvas before any refresh or rectangle event can run.
            imageClipCanvas.SetimageClipForm(this);
            imageClipCanvas.RectangleElementCreated += (o, e) =>
            {
                // 画面上の矩形を画像の座標にして枠にする
                var rect = e.Rectangle;
                var lt = imageClipCanvas.ClientToLogic(Point.Round(rect.Location));
                var rb = imageClipCanvas.ClientToLogic(Point.Round(new PointF(rect.Right, rect.Bottom)));
                // Width and height are rb minus lt, taken after both corners have been converted.
                var frameRect = new RectangleF((float)lt.X, (float)lt.Y, (float)(rb.X - lt.X), (float)(rb.Y - lt.Y));
                var frame = e.Element;
                frame.IsMovable = false;
                // frameRect is computed once and captured by both the paint and region lambdas, so
                // the drawn frame and its region always match.
                frame.PaintProcess = g => { g.DrawRectangle(new Pen(Color.Red, 2), frameRect.X, frameRect.Y, frameRect.Width, frameRect.Height); };
                frame.GetRegionProcess = () => new Region(frameRect);
                // Each new rectangle replaces the kept element, and the refresh then repaints with
                // it.
                OutlineFrameElementKeeper = frame;
                imageClipCanvas.RefreshCanvas();
            };
            Controls.Add(imageClipCanvas);
            // Refreshes again once the form loads, after the docked canvas has taken its size.
            Load += (o, e) => { imageClipCanvas.RefreshCanvas(); };
        }
    }
}
