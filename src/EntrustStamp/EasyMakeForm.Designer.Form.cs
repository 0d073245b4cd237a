/*
 * Finishes the designer setup of the stamp-making form. It first gives the remaining layout items
 * their captions, sizes and alignment, then sets the form's own window properties and adds its
 * top-level controls. Each caption item here is 36 pixels high with a 32×20 minimum, spans 100
 * percent of its row, and has its caption centered across and down. A few items are also bound to
 * a panel that sits beside the caption. The closing run of EndInit and ResumeLayout(false) calls
 * finishes the batched setup of the tab control, its four tab panels and their numeric inputs, and
 * resumes the form's own layout last.
 */
using System.Windows.Forms;


namespace EntrustStamp
{
    /// <summary>
    /// かんたん作成を行うフォーム
    /// </summary>
    public partial class EasyMakeForm : Form
    {
        /// <summary>
        /// Only assigns properties and adds existing controls to the form; it constructs no
        /// controls itself. Every field it touches must already hold an instance before it runs, or
        /// the first assignment throws a NullReferenceException.
        /// </summary>
        private void InitializeForm()
        {
            // Centers the caption of item 104 horizontally and vertically inside its cell. Every
            // item configured below repeats this same pair of settings.
            this.layoutControlItem104.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem104.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            // Width is read together with WidthType on the next line. With Percent, 100 means the
            // item spans the full width of its row in the layout control, not 100 pixels.
            this.layoutControlItem104.Width = 100;
            this.layoutControlItem104.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem48
            //
            this.layoutControlItem48.Height = 36;
            // MinSize is the floor of 32 pixels wide by 20 high that the layout control keeps for
            // this item when space shrinks.
            this.layoutControlItem48.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem48.Name = "layoutControlItem48";
            // Caption 文字大きさ (text size) ends with a colon, while item 50 uses the same words
            // without one. Captions are shown exactly as written.
            this.layoutControlItem48.Text = "文字大きさ:";
            this.layoutControlItem48.Width = 100;
            this.layoutControlItem48.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem171
            //
            this.layoutControlItem171.Control = this.panelEx11;
            // Height is a fixed 36 pixels, unlike the width, which is a percentage.
            this.layoutControlItem171.Height = 36;
            this.layoutControlItem171.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem171.Name = "layoutControlItem171";
            this.layoutControlItem171.Text = "かすれ:";
            this.layoutControlItem171.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem171.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem171.Width = 100;
            this.layoutControlItem171.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem50
            //
            this.layoutControlItem50.Height = 36;
            this.layoutControlItem50.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem50.Name = "layoutControlItem50";
            this.layoutControlItem50.Text = "文字大きさ";
            this.layoutControlItem50.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem50.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem50.Width = 100;
            this.layoutControlItem50.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem69
            //
            this.layoutControlItem69.Height = 36;
            this.layoutControlItem69.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem69.Name = "layoutControlItem69";
            // The \r\n splits the caption 文字の大きさ over two lines. Because TextLineAlignment is
            // Middle, the two lines are centered together as a block within the item's height.
            this.layoutControlItem69.Text = "文字の\r\n大きさ";
            this.layoutControlItem69.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem69.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem69.Width = 100;
            this.layoutControlItem69.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem72
            //
            this.layoutControlItem72.Height = 36;
            this.layoutControlItem72.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem72.Name = "layoutControlItem72";
            // A two-line caption for the size of the title text (役職文字 / 大きさ). It uses the same
            // 36-pixel height and centering as the single-line captions.
            this.layoutControlItem72.Text = "役職文字\r\n大きさ";
            this.layoutControlItem72.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem72.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem72.Width = 100;
            this.layoutControlItem72.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem101
            //
            this.layoutControlItem101.Height = 36;
            this.layoutControlItem101.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem101.Name = "layoutControlItem101";
            // A two-line caption for the size of the name text (氏名文字 / 大きさ). Its geometry matches
            // item 72 exactly.
            this.layoutControlItem101.Text = "氏名文字\r\n大きさ";
            this.layoutControlItem101.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem101.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem101.Width = 100;
            this.layoutControlItem101.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem176
            //
            this.layoutControlItem176.Height = 36;
            this.layoutControlItem176.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem176.Name = "layoutControlItem176";
            // 枠線幅 (frame line width) is the caption repeated on items 176, 119 and 132, each with
            // identical geometry.
            this.layoutControlItem176.Text = "枠線幅";
            this.layoutControlItem176.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem176.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem176.Width = 100;
            this.layoutControlItem176.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem85
            //
            this.layoutControlItem85.Height = 36;
            this.layoutControlItem85.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem85.Name = "layoutControlItem85";
            // かすれ (blur) appears here without a colon; items 171 and 167 use the same word with a
            // colon.
            this.layoutControlItem85.Text = "かすれ";
            this.layoutControlItem85.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem85.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem85.Width = 100;
            this.layoutControlItem85.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem87
            //
            this.layoutControlItem87.Height = 36;
            this.layoutControlItem87.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem87.Name = "layoutControlItem87";
            this.layoutControlItem87.Text = "文字の\r\n大きさ";
            this.layoutControlItem87.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem87.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem87.Width = 100;
            this.layoutControlItem87.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem143
            //
            this.layoutControlItem143.Height = 36;
            this.layoutControlItem143.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem143.Name = "layoutControlItem143";
            // 中央表示調整 (center display adjustment) is split over two lines by \r\n, like the size
            // captions.
            this.layoutControlItem143.Text = "中央表示\r\n調整";
            this.layoutControlItem143.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem143.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem143.Width = 100;
            this.layoutControlItem143.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem148
            //
            this.layoutControlItem148.Height = 36;
            this.layoutControlItem148.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem148.Name = "layoutControlItem148";
            this.layoutControlItem148.Text = "文字の\r\n大きさ";
            this.layoutControlItem148.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem148.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem148.Width = 100;
            this.layoutControlItem148.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem119
            //
            this.layoutControlItem119.Height = 36;
            this.layoutControlItem119.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem119.Name = "layoutControlItem119";
            this.layoutControlItem119.Text = "枠線幅";
            this.layoutControlItem119.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem119.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem119.Width = 100;
            this.layoutControlItem119.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem121
            //
            this.layoutControlItem121.Height = 36;
            this.layoutControlItem121.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem121.Name = "layoutControlItem121";
            this.layoutControlItem121.Text = "かすれ";
            this.layoutControlItem121.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem121.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem121.Width = 100;
            this.layoutControlItem121.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem123
            //
            this.layoutControlItem123.Height = 36;
            this.layoutControlItem123.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem123.Name = "layoutControlItem123";
            this.layoutControlItem123.Text = "中央表示\r\n調整";
            this.layoutControlItem123.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem123.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem123.Width = 100;
            this.layoutControlItem123.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem132
            //
            this.layoutControlItem132.Height = 36;
            this.layoutControlItem132.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem132.Name = "layoutControlItem132";
            this.layoutControlItem132.Text = "枠線幅";
            this.layoutControlItem132.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem132.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem132.Width = 100;
            this.layoutControlItem132.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem138
            //
            this.layoutControlItem138.Height = 36;
            this.layoutControlItem138.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem138.Name = "layoutControlItem138";
            this.layoutControlItem138.Text = "かすれ";
            this.layoutControlItem138.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem138.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem138.Width = 100;
            this.layoutControlItem138.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem140
            //
            this.layoutControlItem140.Height = 36;
            this.layoutControlItem140.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem140.Name = "layoutControlItem140";
            // しきい値 (threshold) is the only item among those shown that carries this caption.
            this.layoutControlItem140.Text = "しきい値";
            this.layoutControlItem140.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem140.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem140.Width = 100;
            this.layoutControlItem140.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem163
            //
            this.layoutControlItem163.Height = 36;
            this.layoutControlItem163.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem163.Name = "layoutControlItem163";
            this.layoutControlItem163.Text = "かすれ";
            this.layoutControlItem163.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem163.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem163.Width = 100;
            this.layoutControlItem163.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem167
            //
            this.layoutControlItem167.Height = 36;
            this.layoutControlItem167.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem167.Name = "layoutControlItem167";
            this.layoutControlItem167.Text = "かすれ:";
            this.layoutControlItem167.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem167.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem167.Width = 100;
            this.layoutControlItem167.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem160
            //
            this.layoutControlItem160.Control = this.panelEx29;
            this.layoutControlItem160.Height = 36;
            this.layoutControlItem160.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem160.Name = "layoutControlItem160";
            this.layoutControlItem160.Text = "角丸半径";
            this.layoutControlItem160.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem160.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem160.Width = 100;
            this.layoutControlItem160.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem184
            //
            this.layoutControlItem184.Control = this.panelEx30;
            this.layoutControlItem184.Height = 36;
            this.layoutControlItem184.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem184.Name = "layoutControlItem184";
            this.layoutControlItem184.Text = "角丸半径";
            this.layoutControlItem184.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem184.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem184.Width = 100;
            this.layoutControlItem184.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem202
            //
            this.layoutControlItem202.Control = this.panelEx31;
            this.layoutControlItem202.Height = 36;
            this.layoutControlItem202.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem202.Name = "layoutControlItem202";
            this.layoutControlItem202.Text = "角丸半径";
            this.layoutControlItem202.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem202.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem202.Width = 100;
            this.layoutControlItem202.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem205
            //
            this.layoutControlItem205.Height = 36;
            this.layoutControlItem205.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem205.Name = "layoutControlItem205";
            this.layoutControlItem205.Text = "角丸半径";
            this.layoutControlItem205.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem205.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem205.Width = 100;
            this.layoutControlItem205.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // layoutControlItem211
            //
            this.layoutControlItem211.Height = 36;
            this.layoutControlItem211.MinSize = new System.Drawing.Size(32, 20);
            this.layoutControlItem211.Name = "layoutControlItem211";
            this.layoutControlItem211.Text = "角丸半径";
            this.layoutControlItem211.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
            this.layoutControlItem211.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Middle;
            this.layoutControlItem211.Width = 100;
            this.layoutControlItem211.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
            //
            // EasyMakeForm
            //
            this.AcceptButton = this.registStampButton;
            // Sizes in this method are given at a 96 DPI baseline. With Dpi mode, the form scales
            // them by screen DPI divided by 96. For example, at 144 DPI the factor is 1.5, so the
            // 784×541 client area becomes 1176×811.5, which rounds to about 1176×812.
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // Sets an opaque dark gray. With three arguments, FromArgb fixes alpha at 255, and
            // red, green and blue are all 57.
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
            this.CancelButton = this.cancelButton;
            // ClientSize measures only the area inside the border and title bar. MinimumSize below
            // limits the whole window, so the two sizes differ by the frame.
            this.ClientSize = new System.Drawing.Size(784, 541);
            // The order of adding sets the z-order. cancelButton, added first, gets index 0 and is
            // drawn in front where controls overlap. superTabControl1, added last, lies at the
            // back.
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.detailEditButton);
            this.Controls.Add(this.stampPreviewCanvas);
            this.Controls.Add(this.registStampButton);
            this.Controls.Add(this.superTabControl1);
            // The form font is Meiryo at 8.25 points, measured in GraphicsUnit.Point. 128 is the
            // GDI Shift-JIS character set. Child controls that set no font of their own inherit
            // this one.
            this.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            // The window icon comes from the project's resource file through the generated
            // Resources class.
            this.Icon = global::EntrustStamp.Properties.Resources.icon;
            // Together with the next line, this removes the maximize and minimize boxes from the
            // title bar. SizeGripStyle.Hide below also hides the size grip in the lower-right
            // corner.
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // The window cannot be dragged smaller than 800×580. This size includes the border and
            // title bar.
            this.MinimumSize = new System.Drawing.Size(800, 580);
            this.Name = "EasyMakeForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            // The title bar reads 新しい印鑑を作成 (create a new stamp).
            this.Text = "新しい印鑑を作成";
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            // ResumeLayout(false) turns layout logic back on without running a pending layout
            // immediately. Layout then happens on a later pass, not once per container.
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel4.ResumeLayout(false);
            // The userin tab is resumed from the outside in: tab panel 4, then userinPanel, then
            // layoutControl4, then panels 8, 9, 11 and 31. Each panel is followed by ending the
            // numeric input listed after it.
            this.userinPanel.ResumeLayout(false);
            this.layoutControl4.ResumeLayout(false);
            this.panelEx8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userinFontRatioIntegerInput)).EndInit();
            this.panelEx9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userinFrameWidthDoubleInput)).EndInit();
            this.panelEx11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userinHoarseIntegerInput)).EndInit();
            this.panelEx31.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userinFrameCornerRadiusDoubleInput)).EndInit();
            // The businessin tab follows the same pattern through tab panel 3, layoutControl3 and
            // panels 5, 6, 7 and 30. It ends font ratio, frame width, hoarse and corner radius
            // inputs.
            this.superTabControlPanel3.ResumeLayout(false);
            this.businessinPanel.ResumeLayout(false);
            this.layoutControl3.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.businessinFontRatioIntegerInput)).EndInit();
            this.panelEx6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.businessinFrameWidthDoubleInput)).EndInit();
            this.panelEx7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.businessinHoarseIntegerInput)).EndInit();
            this.panelEx30.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.businessinFrameCornerRadiusDoubleInput)).EndInit();
            // The mitomein tab ends a rotation input and a font ratio input in place of a
            // corner-radius input. The font ratio input comes after characterSpacingPanel.
            this.superTabControlPanel1.ResumeLayout(false);
            this.mitomeinPanel.ResumeLayout(false);
            this.layoutControl1.ResumeLayout(false);
            this.mitomeinRotatePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mitomeinRotationDoubleInput)).EndInit();
            this.characterSpacingPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mitomeinFontRatioInput)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mitomeinFrameWidthDoubleInput)).EndInit();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mitomeinHoarseIntegerInput)).EndInit();
            // The datain tab ends frame width, hoarse and corner radius inputs through panels 3, 4
            // and 29. No font ratio input is ended for this tab.
            this.superTabControlPanel2.ResumeLayout(false);
            this.datainPanel.ResumeLayout(false);
            this.layoutControl2.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datainFrameWidthDoubleInput)).EndInit();
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datainHoarseIntegerInput)).EndInit();
            this.panelEx29.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datainFrameCornerRadiusDoubleInput)).EndInit();
            // The form's own layout is resumed after every child container. Passing false means no
            // layout is forced here, so the pending changes are applied together on the next
            // layout pass.
            this.ResumeLayout(false);

        }
    }
}
