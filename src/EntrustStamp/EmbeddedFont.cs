using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace EntrustStamp
{
    public class EmbeddedFont
    {
        public Font font;
        public Bitmap bmp;
        public string FontName { get; set; } = string.Empty;
        protected FontFamily fontFamily;
        protected PrivateFontCollection privateFontCollection;
        // GDI+ reads the font data from the buffer for as long as the collection is used, so the
        // buffer stays pinned.
        protected GCHandle pinnedFont;

        public unsafe EmbeddedFont(byte[] fontBuf, string fontName, Bitmap icon, bool isSign)
        {
            FontName = fontName;

            //指定したバイト配列のフォントを認識させるためのコード
            //フォントファミリを取得する PrivateFontCollectionは任意のフォントファイル読み込み用
            PrivateFontCollection pfc = new PrivateFontCollection();
            pinnedFont = GCHandle.Alloc(fontBuf, GCHandleType.Pinned);
            fixed (byte* pFontBuf = fontBuf)
            {
                pfc.AddMemoryFont(new IntPtr(pFontBuf), fontBuf.Length);
            }

            // Only the first family is kept; a font buffer holding several families exposes just
            // one. The collection is kept with it, since the family's fonts live in it.
            fontFamily = pfc.Families[0];
            privateFontCollection = pfc;

            isSignFont = isSign;
            setFontFromPfc(icon);
        }
        public bool isSignFont;

        //PFCからフォントを作る(署名はbitmap)
        protected void setFontFromPfc(Bitmap icon)
        {
            // Sign fonts render at 16 into a 38-pixel-high preview; other fonts render at 12 into
            // a 20-pixel-high one. Both previews are 250 pixels wide.
            font = new Font(fontFamily, isSignFont == true ? 16 : 12);
            bmp = new Bitmap(250, isSignFont == true ? 38 : 20);
            using(Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                PointF padding = new PointF(2, 2);

                //署名の場合は署名のbitmap
                //印影の場合は指定したアイコン用のbitmap
                if (icon != null)
                {
                    g.DrawImageUnscaled(icon, new Point(0, 0));
                }
                SizeF textSize = g.MeasureString(FontName, font);
                // Vertical centering example: a 38-high bitmap with text measuring 22 high puts
                // the top at 8.
                float centering_y = (bmp.Height - textSize.Height) / 2f;
                // Text starts 2 pixels right of the icon's width, or 2 pixels from the left edge
                // with no icon. The icon is drawn unscaled, so a tall icon is clipped by the
                // bitmap height.
                g.DrawString(FontName, font, Brushes.Black, (icon == null ? 0 : icon.Width) + padding.X,
                    centering_y);
            }
        }

        public override string ToString()
        {
            return font.Name;
        }
        public void ChangeSize(float size)
        {
            // Only the font is replaced; the preview bitmap keeps the size it was drawn with.
            font.Dispose();
            font = new Font(fontFamily, size);
        }
    }
}
