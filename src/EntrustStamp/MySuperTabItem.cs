/*
 * A SuperTabItem that paints itself fully: a rounded tab filled with the frame color when selected
 * and white otherwise, bold text as a path in the opposite color, its Image at the right and a
 * 3-pixel frame on top. The pen and brushes are static and shared by every instance.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;

namespace EntrustStamp
{
    public class MySuperTabItem : SuperTabItem
    {
        /// <summary> フレーム色 </summary>
        static protected readonly Color FRAME_COLOR = Color.FromArgb(160, 46, 46);
        /// <summary> フレームペン </summary>
        static protected readonly Pen FRAME_PEN = new Pen(FRAME_COLOR, 3);
        /// <summary> フレームブラシ </summary>
        static protected readonly Brush FRAME_BRUSH = new SolidBrush(FRAME_COLOR);
        /// <summary> 背景ブラシ </summary>
        static protected readonly Brush BACK_BRUSH = new SolidBrush(Color.White);

        /// <summary> 描画処理 </summary>
        /// <param name="e"> 描画情報 </param>
        public override void Paint(ItemPaintArgs e)
        {
            //描画品質向上
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            //描画範囲指定
            Rectangle area = new Rectangle(Bounds.X+4, Bounds.Y+4, Bounds.Width-8, Bounds.Height-8);

            //角丸用矩形をつくる
            int r = 8;
            // The corner box is a fixed 8 pixels, a radius of 4, and the same four-arc path serves
            // both fill and frame.
            Size area_s = new Size(r, r);
            Rectangle round_area = new Rectangle(area.Location, area_s);

            //丸角矩形パス
            GraphicsPath RP = new GraphicsPath();
            RP.AddArc(round_area, 180, 90);
            round_area.X = area.Right - r;
            RP.AddArc(round_area, 270, 90);
            round_area.Y = area.Bottom - r;
            RP.AddArc(round_area, 0, 90);
            round_area.X = area.Left;
            RP.AddArc(round_area, 90, 90);
            RP.CloseFigure();

            //丸角矩形描画
            e.Graphics.FillPath(IsSelected ? FRAME_BRUSH : BACK_BRUSH, RP);

            //文字
            GraphicsPath textPath = new GraphicsPath();

            //文字列パス生成
            textPath.AddString(Text, MainForm.Form.Font.FontFamily, (int)FontStyle.Bold, (int)(MainForm.Form.Font.Height * 0.9f), new PointF(0, 0), StringFormat.GenericDefault);

            //パス変形
            textPath.Flatten();
            // The text is built at the origin in bold at 90% of the main form's font height,
            // truncated to a whole number, and flattened so its bounds are measured from line
            // segments.
            var pathRect = textPath.GetBounds();
            float left = area.Left + 6f;
            // Text starts 6 pixels from the left and is centered on its path height, raised by 2:
            // an area 30 high with text 14 high gives area.Top + 6.
            float top = area.Top + (area.Height - pathRect.Height) / 2.0f - 2f;

            //移動
            Matrix m = new Matrix();
            m.Translate(left, top);

            //パスに行列演算
            textPath.Transform(m);

            //描画
            e.Graphics.FillPath(IsSelected ? BACK_BRUSH : FRAME_BRUSH, textPath);

            //アイコン
            Rectangle pictRect = new Rectangle(area.Right - Image.Width - 4, area.Top + ((area.Height - Image.Height) >> 1), Image.Width, Image.Height);
            // Image must be set, since its size places the icon 4 pixels from the right, centered
            // vertically by halving with a shift. On a selected tab a white square one pixel
            // larger on each side backs the icon.
            if (IsSelected)
            {
                e.Graphics.FillRectangle(BACK_BRUSH, pictRect.Left - 1, pictRect.Top - 1, pictRect.Width + 2, pictRect.Height + 2);
            }
            // The frame is stroked after the fill, text and icon, so it lies on top of them.
            e.Graphics.DrawImage(Image, pictRect);

            //丸角矩形描画
            e.Graphics.DrawPath(FRAME_PEN, RP);
        }
    }
}
