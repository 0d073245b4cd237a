/*
 * A DotNetBar button whose state colors all come from one base color, with its corners masked to
 * show a rounded outline. Setting BasicColor builds an Office 2007 color table of flat colors for
 * the default, hover, pressed, checked and disabled states, registers it once per color name on
 * the global Office2007Renderer and selects it through CustomColorName. OnPaint lets the base
 * class draw the button, then covers everything outside a rounded rectangle with MaskColor and
 * strokes that rectangle with BorderColor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace EntrustStamp
{
    public class ImageColorButton : DevComponents.DotNetBar.ButtonX
    {
        /// <summary> マスク色 </summary>
        [Category("ImageColorButton")]
        [Description("マスク色")]
        public Color MaskColor { get; set; } = SystemColors.Control;
        /// <summary> ボーダー色 </summary>
        [Category("ImageColorButton")]
        [Description("ボーダー色")]
        public Color BorderColor { get; set; } = Color.FromArgb(149, 125, 92);
        /// <summary> 角半径 </summary>
        [Category("ImageColorButton")]
        [Description("角半径")]
        public int RoundRadius { get; set; } = 4;

        /// <summary> 基本色 </summary>
        [Category("ImageColorButton")]
        [Description("基本色")]
        protected Color basicColor = Color.FromArgb(160, 46, 46);
        /// <summary>
        /// Only the setter builds and selects a color table; assigning the basicColor field
        /// directly skips that step.
        /// </summary>
        public Color BasicColor
        {
            get {
                return basicColor;
            }
            set
            {
                basicColor = value;
                //ボタンのColorTable作成
                Office2007ButtonItemColorTable ct = new Office2007ButtonItemColorTable();
                // Color.Name is the known color name for named colors and the hex ARGB value
                // otherwise, so buttons with the same color share one table name.
                ct.Name = "ImageColor" + basicColor.Name;
                CustomColorName = ct.Name;
                // These are set before the renderer check, so they still apply when the early
                // return below reuses a registered table.
                Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                //Office2007RendererにColorTable追加
                if (DevComponents.DotNetBar.Rendering.GlobalManager.Renderer is Office2007Renderer)
                {
                    Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
                    // A table with this name is reused as first built, including the text color
                    // captured then, rather than added twice.
                    if (renderer.ColorTable.ButtonItemColors.Contains(ct.Name)) return;
                    // Pressed and checked use a darker shade: 40 is taken from each channel, or 60
                    // for Color.White, clamped at 0 so FromArgb does not throw. The default (160,
                    // 46, 46) gives (120, 6, 6). Color equality also compares named-color state,
                    // so FromArgb(255, 255, 255) takes the 40 path.
                    int Mod_col = basicColor == Color.White ? 60 : 40;
                    Color sColor = Color.FromArgb(
                        (basicColor.R - Mod_col) < 0 ? 0 : basicColor.R - Mod_col,
                        (basicColor.G - Mod_col) < 0 ? 0 : basicColor.G - Mod_col,
                        (basicColor.B - Mod_col) < 0 ? 0 : basicColor.B - Mod_col
                        );
                    // Hover is half as dark: 20, or 30 for white, giving (140, 26, 26) for the
                    // default and (225, 225, 225) for Color.White.
                    Mod_col = basicColor == Color.White ? 30 : 20;
                    Color oColor = Color.FromArgb(
                        (basicColor.R - Mod_col) < 0 ? 0 : basicColor.R - Mod_col,
                        (basicColor.G - Mod_col) < 0 ? 0 : basicColor.G - Mod_col,
                        (basicColor.B - Mod_col) < 0 ? 0 : basicColor.B - Mod_col
                        );
                    //デフォルト
                    ct.Default = new Office2007ButtonItemStateColorTable();
                    // Start and End match in every region, so each state is one flat color with a
                    // border the same as its fill.
                    ct.Default.TopBackground.Start = ct.Default.TopBackground.End = basicColor;
                    ct.Default.BottomBackground.Start = ct.Default.BottomBackground.End = basicColor;
                    ct.Default.OuterBorder.Start = ct.Default.OuterBorder.End = basicColor;
                    ct.Default.InnerBorder.Start = ct.Default.InnerBorder.End = basicColor;
                    ct.Default.Text = TextColor;
                    //マウスオーバー
                    ct.MouseOver = new Office2007ButtonItemStateColorTable();
                    ct.MouseOver.TopBackground.Start = ct.MouseOver.TopBackground.End = oColor;
                    ct.MouseOver.BottomBackground.Start = ct.MouseOver.BottomBackground.End = oColor;
                    ct.MouseOver.OuterBorder.Start = ct.MouseOver.OuterBorder.End = oColor;
                    ct.MouseOver.InnerBorder.Start = ct.MouseOver.InnerBorder.End = oColor;
                    ct.MouseOver.Text = TextColor;
                    //ボタン押下
                    ct.Pressed = new Office2007ButtonItemStateColorTable();
                    ct.Pressed.TopBackground.Start = ct.Pressed.TopBackground.End = sColor;
                    ct.Pressed.BottomBackground.Start = ct.Pressed.BottomBackground.End = sColor;
                    ct.Pressed.OuterBorder.Start = ct.Pressed.OuterBorder.End = sColor;
                    ct.Pressed.InnerBorder.Start = ct.Pressed.InnerBorder.End = sColor;
                    ct.Pressed.Text = TextColor;
                    //チェック付き
                    ct.Checked = new Office2007ButtonItemStateColorTable();
                    ct.Checked.TopBackground.Start = ct.Checked.TopBackground.End = sColor;
                    ct.Checked.BottomBackground.Start = ct.Checked.BottomBackground.End = sColor;
                    ct.Checked.OuterBorder.Start = ct.Checked.OuterBorder.End = sColor;
                    ct.Checked.InnerBorder.Start = ct.Checked.InnerBorder.End = sColor;
                    ct.Checked.Text = TextColor;
                    //無効
                    ct.Disabled = new Office2007ButtonItemStateColorTable();
                    // Disabled ignores the base color and is always gray.
                    ct.Disabled.TopBackground.Start = ct.Disabled.TopBackground.End = Color.Gray;
                    ct.Disabled.BottomBackground.Start = ct.Disabled.BottomBackground.End = Color.Gray;
                    ct.Disabled.OuterBorder.Start = ct.Disabled.OuterBorder.End = Color.Gray;
                    ct.Disabled.InnerBorder.Start = ct.Disabled.InnerBorder.End = Color.Gray;
                    ct.Disabled.Text = TextColor;
                    renderer.ColorTable.ButtonItemColors.Add(ct);
                }
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            //角丸用矩形をつくる
            int r = RoundRadius * 2;
            // r is the corner diameter, since AddArc takes the bounding box of a full ellipse;
            // RoundRadius 4 gives an 8 by 8 box.
            Size area_s = new Size(r, r);
            // The 1-pixel reduction keeps the border on the last visible row and column.
            Rectangle area = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            Rectangle round_area = new Rectangle(area.Location, area_s);

            //丸角矩形パス
            GraphicsPath RP = new GraphicsPath();
            RP.AddArc(round_area, 180, 90);
            // The box moves clockwise round the corners: for a 100-wide button the top-right box
            // starts at 99 - 8 = 91.
            round_area.X = area.Right - r;
            RP.AddArc(round_area, 270, 90);
            round_area.Y = area.Bottom - r;
            RP.AddArc(round_area, 0, 90);
            round_area.X = area.Left;
            RP.AddArc(round_area, 90, 90);
            RP.CloseFigure();

            //丸角矩形外側領域パス
            GraphicsPath RP2 = new GraphicsPath();
            // The outer rectangle reaches one pixel past each edge; with the rounded path inside
            // it, the default alternate fill paints only the corners outside the rounded outline.
            RP2.AddRectangle(new RectangleF(-1, -1, this.Width + 2, this.Height + 2));
            RP2.AddPath(RP, true);

            //丸角矩形でマスク描画
            using (SolidBrush maskBrush = new SolidBrush(MaskColor))
            {
                e.Graphics.FillPath(maskBrush, RP2);
            }

            //丸角矩形描画
            using (Pen borderPen = new Pen(BorderColor, 1))
            {
                e.Graphics.DrawPath(borderPen, RP);
            }
            RP2.Dispose();
            RP.Dispose();
        }
    }
}
