/*
 * A DotNetBar color picker button that shows the selected color as a swatch image and opens or
 * closes its drop-down on each mouse press. When the selected color or the size changes,
 * setButtonImage redraws the swatch before the base handler runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EntrustStamp
{
    /// <summary> カラーピッカーボタンクラス </summary>
    public class MyColorPickerButton : DevComponents.DotNetBar.ColorPickerButton
    {
        /// <summary> コンストラクタ </summary>
        public MyColorPickerButton()
            : base()
        {
            // ドットネットバーのColorPickerボタンで深刻な問題発生...bit感覚で表示が乱れていく
            // http://www.devcomponents.com/forums/IDa78a7cf30b0dca565e94b6448cd54841/WorkaroundSolution.aspx
            FocusCuesEnabled = false;
            AutoExpandOnClick = true;
        }
        /// <summary> ボタン表示画像生成 </summary>
        protected void setButtonImage()
        {
            // Bitmap rejects a zero size, so nothing is drawn until the control has a size.
            base.ResetSelectedColorImageRectangle();
            if (base.Width <= 0 || base.Height <= 0)
                return;

            float widthRatio;
            float heightRatio;
            MainForm.GetDPIRatio(this, out widthRatio, out heightRatio);

            // The swatch leaves 24 pixels of width and 8 of height, then divides by the DPI ratio:
            // a 64 by 24 button gives 40 by 16 at ratio 1.0 and 26 by 10 at 1.5.
            Bitmap bmp = new Bitmap((int)((base.Width - 3 * 8) / widthRatio), (int)((base.Height - 2 * 4) / heightRatio));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                Pen p = new Pen(new SolidBrush(Color.Black));
                // No selection is shown as a white box crossed by both diagonals.
                if (base.SelectedColor == Color.Empty)
                {
                    g.Clear(Color.White);
                    g.DrawRectangle(p, new Rectangle(0, 0, bmp.Width - 1, bmp.Height - 1));
                    g.DrawLine(p, 0, 0, bmp.Width - 1, bmp.Height - 1);
                    g.DrawLine(p, 0, bmp.Height - 1, bmp.Width - 1, 0);
                }
                else
                {
                    g.Clear(base.SelectedColor);
                    g.DrawRectangle(p, new Rectangle(0, 0, bmp.Width - 1, bmp.Height - 1));
                }
            }
            base.Image = bmp;
        }
        /// <summary> 色選択変更イベント時の処理 </summary>
        /// <param name="e"> 通常のイベント引数</param>
        protected override void OnSelectedColorChanged(EventArgs e)
        {
            setButtonImage();
            base.OnSelectedColorChanged(e);
        }
        /// <summary> サイズ変更イベント時の処理 </summary>
        /// <param name="e"> 通常のイベント引数</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            setButtonImage();
            base.OnSizeChanged(e);
        }
        /// <summary> マウスダウン時の処理 </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Each press toggles the drop-down; the base mouse-down handler is not called.
            this.Expanded = !this.Expanded;
        }
    }
}
