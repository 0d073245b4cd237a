/*
 * Sets the design-time properties for the last part of the user tab and for the whole business
 * tab. The user tab part covers its corner-radius input, its layout group with labelled rows, and
 * its tab item. The business tab part covers the tab page, the inner panel, the layout control,
 * every business input and the labelled rows that place them. The method only assigns properties,
 * parents and layout membership, so every field it touches must already be constructed when it
 * runs. The business controls set up here are the ones buildStampDrawItems reads for a
 * BusinessStamp and updateControls enables or disables. Their initial values are what
 * buildStampDrawItems reads until the user changes them.
 */
namespace EntrustStamp
{
	public partial class EasyMakeForm
	{
		/// <summary>
		/// Configures existing fields in place without creating any of them. If it ran before the
		/// controls were instantiated, the first property assignment would throw a
		/// NullReferenceException.
		/// </summary>
		private void InitializeBusinessTab()
		{
			// In this method the resource manager is read only once, for the business color
			// picker's image.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyMakeForm));
			// The user corner-radius input accepts 10 to 100 in steps of 1 and starts at 32, the
			// same range and start as the business corner-radius input further down.
			// buildStampDrawItems copies its Value into UserStamp.FrameCornerRadius.
			this.userinFrameCornerRadiusDoubleInput.Increment = 1D;
			this.userinFrameCornerRadiusDoubleInput.Location = new System.Drawing.Point(3, 2);
			this.userinFrameCornerRadiusDoubleInput.MaxValue = 100D;
			this.userinFrameCornerRadiusDoubleInput.MinValue = 10D;
			this.userinFrameCornerRadiusDoubleInput.Name = "userinFrameCornerRadiusDoubleInput";
			this.userinFrameCornerRadiusDoubleInput.ShowUpDown = true;
			this.userinFrameCornerRadiusDoubleInput.Size = new System.Drawing.Size(61, 24);
			this.userinFrameCornerRadiusDoubleInput.TabIndex = 1;
			this.userinFrameCornerRadiusDoubleInput.Value = 32D;
			// The user tab's group is sized as 100 percent of the available height and width, with
			// a minimum of 120 by 32 pixels.
			this.layoutGroup7.Appearance = DevComponents.DotNetBar.Layout.eGroupAppearance.Panel;
			this.layoutGroup7.Height = 100;
			this.layoutGroup7.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The user tab's thirteen rows. Unlike the business group, this list holds no
			// frame-type row, which matches UserStamp receiving no FrameFigure.
			this.layoutGroup7.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
			this.layoutControlItem40,
			this.layoutControlItem228,
			this.layoutControlItem42,
			this.layoutControlItem44,
			this.layoutControlItem96,
			this.layoutControlItem193,
			this.layoutControlItem46,
			this.layoutControlItem199,
			this.layoutControlItem166,
			this.layoutControlItem207,
			this.layoutControlItem60,
			this.layoutControlItem107,
			this.layoutControlItem38});
			this.layoutGroup7.MinSize = new System.Drawing.Size(120, 32);
			this.layoutGroup7.Name = "layoutGroup7";
			this.layoutGroup7.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
			this.layoutGroup7.Width = 100;
			this.layoutGroup7.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The user text row is a single 30-pixel row. The business text row further down is
			// 104 pixels high, to hold a multi-line box.
			this.layoutControlItem40.Control = this.userinStringTextBox;
			this.layoutControlItem40.Height = 30;
			this.layoutControlItem40.MinSize = new System.Drawing.Size(120, 0);
			this.layoutControlItem40.Name = "layoutControlItem40";
			this.layoutControlItem40.Text = "文字";
			this.layoutControlItem40.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem40.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem40.Width = 100;
			this.layoutControlItem40.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// Rows that hold a slider panel are 36 pixels high, while rows that hold a single
			// control are 30.
			this.layoutControlItem228.Control = this.panelEx31;
			this.layoutControlItem228.Height = 36;
			this.layoutControlItem228.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem228.Name = "layoutControlItem228";
			this.layoutControlItem228.Text = "角丸半径";
			this.layoutControlItem228.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem228.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem228.Width = 100;
			this.layoutControlItem228.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutControlItem42.Control = this.userinDirectComboBox;
			this.layoutControlItem42.Height = 30;
			this.layoutControlItem42.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem42.Name = "layoutControlItem42";
			this.layoutControlItem42.Text = "文字方向";
			this.layoutControlItem42.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem42.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem42.Width = 100;
			this.layoutControlItem42.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutControlItem44.Control = this.userinFontComboBox;
			this.layoutControlItem44.Height = 30;
			this.layoutControlItem44.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem44.Name = "layoutControlItem44";
			this.layoutControlItem44.Text = "フォント";
			this.layoutControlItem44.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem44.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem44.Width = 100;
			this.layoutControlItem44.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutControlItem96.Control = this.userinFontBoldSwitchButton;
			this.layoutControlItem96.Height = 30;
			this.layoutControlItem96.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem96.Name = "layoutControlItem96";
			this.layoutControlItem96.Text = "太字:";
			this.layoutControlItem96.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem96.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem96.Width = 100;
			this.layoutControlItem96.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutControlItem193.Control = this.panelEx8;
			this.layoutControlItem193.Height = 36;
			this.layoutControlItem193.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem193.Name = "layoutControlItem193";
			// The \r\n splits this label over two lines so it fits the narrow label column.
			this.layoutControlItem193.Text = "文字の\r\n大きさ";
			this.layoutControlItem193.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem193.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem193.Width = 100;
			this.layoutControlItem193.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutControlItem46.Control = this.userinColorPickerButton;
			this.layoutControlItem46.Height = 30;
			this.layoutControlItem46.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem46.Name = "layoutControlItem46";
			this.layoutControlItem46.Text = "色";
			this.layoutControlItem46.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem46.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem46.Width = 100;
			this.layoutControlItem46.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutControlItem199.Control = this.panelEx9;
			this.layoutControlItem199.Height = 36;
			this.layoutControlItem199.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem199.Name = "layoutControlItem199";
			this.layoutControlItem199.Text = "枠線幅";
			this.layoutControlItem199.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem199.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem199.Width = 100;
			this.layoutControlItem199.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// layoutControlItem166 gets only a name here: no control, label or size is assigned to
			// it.
			this.layoutControlItem166.Name = "layoutControlItem166";
			this.layoutControlItem207.Control = this.panelEx11;
			this.layoutControlItem207.Height = 36;
			this.layoutControlItem207.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem207.Name = "layoutControlItem207";
			this.layoutControlItem207.Text = "かすれ";
			this.layoutControlItem207.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem207.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem207.Width = 100;
			this.layoutControlItem207.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			this.layoutControlItem60.Control = this.userinOutlinedSwitchButton;
			this.layoutControlItem60.Height = 30;
			this.layoutControlItem60.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem60.Name = "layoutControlItem60";
			this.layoutControlItem60.Text = "白抜き";
			this.layoutControlItem60.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem60.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem60.Width = 100;
			this.layoutControlItem60.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// This 枠外表示 row holds the clip switch. buildStampDrawItems stores the negation of that
			// switch in UserStamp.ClipFrame.
			this.layoutControlItem107.Control = this.userinClipFrameSwitchButton;
			this.layoutControlItem107.Height = 30;
			this.layoutControlItem107.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem107.Name = "layoutControlItem107";
			this.layoutControlItem107.Text = "枠外表示";
			this.layoutControlItem107.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem107.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem107.Width = 100;
			this.layoutControlItem107.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// This row is hidden and has a fixed width of 312 instead of a percentage.
			// buildStampDrawItems still reads userinTextStretchCheckBox.Checked into
			// UserStamp.StretchText, so the check box's state keeps affecting user stamps.
			this.layoutControlItem38.Control = this.userinTextStretchCheckBox;
			this.layoutControlItem38.Height = 30;
			this.layoutControlItem38.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem38.Name = "layoutControlItem38";
			this.layoutControlItem38.Visible = false;
			this.layoutControlItem38.Width = 312;
			// The user tab item shows superTabControlPanel4 when selected and carries the userin
			// image from the project resources.
			this.userinSuperTabItem.AttachedControl = this.superTabControlPanel4;
			this.userinSuperTabItem.GlobalItem = false;
			this.userinSuperTabItem.Image = global::EntrustStamp.Properties.Resources.userin;
			this.userinSuperTabItem.ImageAlignment = DevComponents.DotNetBar.ImageAlignment.MiddleCenter;
			this.userinSuperTabItem.Name = "userinSuperTabItem";
			this.userinSuperTabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Magenta;
			this.userinSuperTabItem.Text = "ユーザー印";
			// superTabControlPanel3 is the business tab's page, and TabItem ties it to
			// businessinSuperTabItem. Because it is docked to fill, docking recomputes its bounds
			// over the Location and Size given here.
			this.superTabControlPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.superTabControlPanel3.Controls.Add(this.businessinPanel);
			this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.superTabControlPanel3.Location = new System.Drawing.Point(131, 0);
			this.superTabControlPanel3.Name = "superTabControlPanel3";
			this.superTabControlPanel3.Size = new System.Drawing.Size(375, 540);
			this.superTabControlPanel3.TabIndex = 2;
			this.superTabControlPanel3.TabItem = this.businessinSuperTabItem;
			// businessinPanel also fills its page and is the only container shown for
			// layoutControl3.
			this.businessinPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.businessinPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinPanel.Controls.Add(this.layoutControl3);
			this.businessinPanel.DisabledBackColor = System.Drawing.Color.Empty;
			this.businessinPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.businessinPanel.Location = new System.Drawing.Point(0, 0);
			this.businessinPanel.Name = "businessinPanel";
			this.businessinPanel.Size = new System.Drawing.Size(375, 540);
			this.businessinPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.businessinPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.businessinPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.businessinPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.businessinPanel.Style.GradientAngle = 90;
			this.businessinPanel.TabIndex = 2;
			// Anchored on all four sides, layoutControl3 keeps a 3-pixel margin as the panel
			// resizes. In the 375 by 540 panel, position (3, 3) and size 369 by 534 leave 375 - 3
			// - 369 = 3 pixels on the right and 540 - 3 - 534 = 3 at the bottom.
			this.layoutControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.layoutControl3.BackColor = System.Drawing.Color.White;
			// All business inputs and the four slider panels become children of layoutControl3.
			// The layout items further down then attach each of them to a labelled row.
			this.layoutControl3.Controls.Add(this.businessinTextStretchCheckBox);
			this.layoutControl3.Controls.Add(this.businessinClipFrameSwitchButton);
			this.layoutControl3.Controls.Add(this.businessinFontBoldSwitchButton);
			this.layoutControl3.Controls.Add(this.businessinOutlinedSwitchButton);
			this.layoutControl3.Controls.Add(this.businessinFrameComboBox);
			this.layoutControl3.Controls.Add(this.businessinStringTextBox);
			this.layoutControl3.Controls.Add(this.businessinDirectComboBox);
			this.layoutControl3.Controls.Add(this.businessinFontComboBox);
			this.layoutControl3.Controls.Add(this.businessinColorPickerButton);
			this.layoutControl3.Controls.Add(this.panelEx5);
			this.layoutControl3.Controls.Add(this.panelEx6);
			this.layoutControl3.Controls.Add(this.panelEx7);
			this.layoutControl3.Controls.Add(this.panelEx30);
			this.layoutControl3.ForeColor = System.Drawing.Color.Black;
			// Row labels in this layout control use a bold 8.25-point font with black text.
			this.layoutControl3.LabelFont = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Bold);
			this.layoutControl3.Location = new System.Drawing.Point(3, 3);
			this.layoutControl3.Name = "layoutControl3";
			// 
			// 
			// 
			this.layoutControl3.RootGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
			this.layoutGroup6});
			this.layoutControl3.Size = new System.Drawing.Size(369, 534);
			this.layoutControl3.TabIndex = 1;
			// The stretch check box needs a transparent background so it blends into the white
			// layout control behind it.
			this.businessinTextStretchCheckBox.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.businessinTextStretchCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// The check box starts checked, so until the user clears it buildStampDrawItems sets
			// BusinessStamp.StretchText to true.
			this.businessinTextStretchCheckBox.Checked = true;
			this.businessinTextStretchCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.businessinTextStretchCheckBox.CheckValue = "Y";
			// TabIndex 0 to 12 on the business controls follows their Y positions, from 8 for the
			// text box to 466 for this check box. As a result, the Tab key moves through the page
			// from top to bottom.
			this.businessinTextStretchCheckBox.Location = new System.Drawing.Point(8, 466);
			this.businessinTextStretchCheckBox.Margin = new System.Windows.Forms.Padding(0);
			this.businessinTextStretchCheckBox.Name = "businessinTextStretchCheckBox";
			this.businessinTextStretchCheckBox.Size = new System.Drawing.Size(353, 22);
			this.businessinTextStretchCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinTextStretchCheckBox.TabIndex = 12;
			this.businessinTextStretchCheckBox.Text = "文字を隙間なく引き延ばす";
			// 
			// 
			// 
			this.businessinClipFrameSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// The clip switch's Value is negated into BusinessStamp.ClipFrame, so switching it on
			// means the stamp is not clipped.
			this.businessinClipFrameSwitchButton.FocusCuesEnabled = false;
			this.businessinClipFrameSwitchButton.Location = new System.Drawing.Point(60, 436);
			this.businessinClipFrameSwitchButton.Margin = new System.Windows.Forms.Padding(0);
			// A MaximumSize of (80, 0) caps the switch at 80 pixels wide and leaves its height
			// unlimited, because 0 means no limit in that dimension.
			this.businessinClipFrameSwitchButton.MaximumSize = new System.Drawing.Size(80, 0);
			this.businessinClipFrameSwitchButton.Name = "businessinClipFrameSwitchButton";
			this.businessinClipFrameSwitchButton.Size = new System.Drawing.Size(80, 22);
			this.businessinClipFrameSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinClipFrameSwitchButton.TabIndex = 11;
			// 
			// 
			// 
			this.businessinFontBoldSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.businessinFontBoldSwitchButton.FocusCuesEnabled = false;
			// The bold switch's Value goes straight into BusinessStamp.IsFontBold.
			this.businessinFontBoldSwitchButton.Location = new System.Drawing.Point(60, 238);
			this.businessinFontBoldSwitchButton.Margin = new System.Windows.Forms.Padding(0);
			this.businessinFontBoldSwitchButton.MaximumSize = new System.Drawing.Size(80, 0);
			this.businessinFontBoldSwitchButton.Name = "businessinFontBoldSwitchButton";
			this.businessinFontBoldSwitchButton.Size = new System.Drawing.Size(80, 22);
			this.businessinFontBoldSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinFontBoldSwitchButton.TabIndex = 5;
			// 
			// 
			// 
			this.businessinOutlinedSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.businessinOutlinedSwitchButton.FocusCuesEnabled = false;
			// The outline switch's Value becomes BusinessStamp.IsOutlined.
			this.businessinOutlinedSwitchButton.Location = new System.Drawing.Point(60, 406);
			this.businessinOutlinedSwitchButton.Margin = new System.Windows.Forms.Padding(0);
			this.businessinOutlinedSwitchButton.MaximumSize = new System.Drawing.Size(80, 0);
			this.businessinOutlinedSwitchButton.Name = "businessinOutlinedSwitchButton";
			this.businessinOutlinedSwitchButton.Size = new System.Drawing.Size(80, 22);
			this.businessinOutlinedSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinOutlinedSwitchButton.TabIndex = 10;
			this.businessinFrameComboBox.DisplayMember = "Text";
			this.businessinFrameComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			// DropDownList allows only listed items to be chosen, and only SelectedIndex is read
			// back. The index becomes FrameFigure, and in updateControls index 0 is the only one
			// that enables the corner-radius slider and input.
			this.businessinFrameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.businessinFrameComboBox.ForeColor = System.Drawing.Color.Black;
			this.businessinFrameComboBox.FormattingEnabled = true;
			this.businessinFrameComboBox.ItemHeight = 19;
			this.businessinFrameComboBox.Location = new System.Drawing.Point(60, 142);
			this.businessinFrameComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.businessinFrameComboBox.Name = "businessinFrameComboBox";
			this.businessinFrameComboBox.Size = new System.Drawing.Size(301, 25);
			this.businessinFrameComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinFrameComboBox.TabIndex = 2;
			// 
			// 
			// 
			this.businessinStringTextBox.AcceptsReturn = true;
			this.businessinStringTextBox.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.businessinStringTextBox.Border.Class = "TextBoxBorder";
			this.businessinStringTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.businessinStringTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.businessinStringTextBox.ForeColor = System.Drawing.Color.Black;
			// ImeMode On switches the input method on when this box has focus, so Japanese text
			// can be typed directly.
			this.businessinStringTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.businessinStringTextBox.Location = new System.Drawing.Point(60, 8);
			this.businessinStringTextBox.Margin = new System.Windows.Forms.Padding(0);
			// Multiline together with AcceptsReturn makes Enter insert a line break instead of
			// activating the form's accept button. This lets the Text copied into
			// BusinessStamp.Text span several lines, and PreventEnterBeep silences Enter.
			this.businessinStringTextBox.Multiline = true;
			this.businessinStringTextBox.Name = "businessinStringTextBox";
			this.businessinStringTextBox.PreventEnterBeep = true;
			// The 96-pixel-high box sits in a 104-pixel layout row, the only business row taller
			// than 36.
			this.businessinStringTextBox.Size = new System.Drawing.Size(301, 96);
			this.businessinStringTextBox.TabIndex = 0;
			this.businessinStringTextBox.WatermarkColor = System.Drawing.Color.Silver;
			this.businessinStringTextBox.WatermarkText = "改行ができます";
			// Only the direction box's SelectedIndex is read, as BusinessStamp.Direction. As a
			// drop-down list it cannot hold free text.
			this.businessinDirectComboBox.DisplayMember = "Text";
			this.businessinDirectComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.businessinDirectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.businessinDirectComboBox.ForeColor = System.Drawing.Color.Black;
			this.businessinDirectComboBox.FormattingEnabled = true;
			this.businessinDirectComboBox.ItemHeight = 19;
			this.businessinDirectComboBox.Location = new System.Drawing.Point(60, 112);
			this.businessinDirectComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.businessinDirectComboBox.Name = "businessinDirectComboBox";
			this.businessinDirectComboBox.Size = new System.Drawing.Size(301, 25);
			this.businessinDirectComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinDirectComboBox.TabIndex = 1;
			// The font box gets no items here. SetFontComboBoxies fills it, and selectedFontName
			// reads the FontName of the chosen ComboItem.
			this.businessinFontComboBox.DisplayMember = "Text";
			this.businessinFontComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.businessinFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.businessinFontComboBox.ForeColor = System.Drawing.Color.Black;
			this.businessinFontComboBox.FormattingEnabled = true;
			this.businessinFontComboBox.ItemHeight = 19;
			this.businessinFontComboBox.Location = new System.Drawing.Point(60, 208);
			this.businessinFontComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.businessinFontComboBox.Name = "businessinFontComboBox";
			this.businessinFontComboBox.Size = new System.Drawing.Size(301, 25);
			this.businessinFontComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinFontComboBox.TabIndex = 4;
			// The picker's SelectedColor becomes BusinessStamp.Col. With AutoExpandOnClick, a
			// click on the button itself opens the color choice.
			this.businessinColorPickerButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.businessinColorPickerButton.AutoExpandOnClick = true;
			this.businessinColorPickerButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.businessinColorPickerButton.FocusCuesEnabled = false;
			this.businessinColorPickerButton.Image = ((System.Drawing.Image)(resources.GetObject("businessinColorPickerButton.Image")));

			this.businessinColorPickerButton.Location = new System.Drawing.Point(60, 304);
			this.businessinColorPickerButton.Margin = new System.Windows.Forms.Padding(0);
			this.businessinColorPickerButton.MaximumSize = new System.Drawing.Size(80, 0);
			this.businessinColorPickerButton.Name = "businessinColorPickerButton";
			this.businessinColorPickerButton.Size = new System.Drawing.Size(80, 22);
			this.businessinColorPickerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinColorPickerButton.TabIndex = 7;

			// panelEx5 pairs a slider with a numeric input. The input sits at x 3 and is 61 wide,
			// ending at 64. The slider starts at 68 and is 230 wide, ending at 298 inside the
			// panel's 301.
			this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx5.Controls.Add(this.businessinFontRatioSlider);
			this.panelEx5.Controls.Add(this.businessinFontRatioIntegerInput);
			this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx5.Location = new System.Drawing.Point(60, 268);
			this.panelEx5.Margin = new System.Windows.Forms.Padding(0);
			this.panelEx5.Name = "panelEx5";
			this.panelEx5.Size = new System.Drawing.Size(301, 28);
			this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx5.Style.GradientAngle = 90;
			this.panelEx5.TabIndex = 6;
			// Anchored top, left and right, the slider widens with its panel while the input keeps
			// its fixed spot on the left.
			this.businessinFontRatioSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.businessinFontRatioSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.businessinFontRatioSlider.FocusCuesEnabled = false;
			// The slider draws no value label; the neighbouring numeric input shows the number
			// instead.
			this.businessinFontRatioSlider.LabelVisible = false;
			this.businessinFontRatioSlider.Location = new System.Drawing.Point(68, 3);
			// Slider and integer input share the range 70 to 200 and both start at 100.
			// buildStampDrawItems reads only the input's Value, as FontRatio.
			this.businessinFontRatioSlider.Maximum = 200;
			this.businessinFontRatioSlider.Minimum = 70;
			this.businessinFontRatioSlider.Name = "businessinFontRatioSlider";
			this.businessinFontRatioSlider.Size = new System.Drawing.Size(230, 23);
			this.businessinFontRatioSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinFontRatioSlider.TabIndex = 2;
			this.businessinFontRatioSlider.Value = 100;
			// 
			// 
			// 
			this.businessinFontRatioIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.businessinFontRatioIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.businessinFontRatioIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.businessinFontRatioIntegerInput.Location = new System.Drawing.Point(3, 2);
			this.businessinFontRatioIntegerInput.MaxValue = 200;
			this.businessinFontRatioIntegerInput.MinValue = 70;
			this.businessinFontRatioIntegerInput.Name = "businessinFontRatioIntegerInput";
			this.businessinFontRatioIntegerInput.ShowUpDown = true;
			this.businessinFontRatioIntegerInput.Size = new System.Drawing.Size(61, 24);
			this.businessinFontRatioIntegerInput.TabIndex = 1;
			this.businessinFontRatioIntegerInput.Value = 100;
			// panelEx6 holds the frame-width pair with the same inner layout as panelEx5: input on
			// the left, stretching slider on the right.
			this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx6.Controls.Add(this.businessinFrameWidthSlider);
			this.panelEx6.Controls.Add(this.businessinFrameWidthDoubleInput);
			this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx6.Location = new System.Drawing.Point(60, 334);
			this.panelEx6.Margin = new System.Windows.Forms.Padding(0);
			this.panelEx6.Name = "panelEx6";
			this.panelEx6.Size = new System.Drawing.Size(301, 28);
			this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx6.Style.GradientAngle = 90;
			this.panelEx6.TabIndex = 8;
			this.businessinFrameWidthSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.businessinFrameWidthSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.businessinFrameWidthSlider.FocusCuesEnabled = false;
			this.businessinFrameWidthSlider.LabelVisible = false;
			this.businessinFrameWidthSlider.Location = new System.Drawing.Point(68, 3);
			// The frame-width slider runs from 0 to 1000 in steps of 100 and starts at 400. That
			// is one hundred times the input's 0 to 10 range, step of 1 and start of 4; for
			// example, 400 / 100 = 4.
			this.businessinFrameWidthSlider.Maximum = 1000;
			this.businessinFrameWidthSlider.Name = "businessinFrameWidthSlider";
			this.businessinFrameWidthSlider.Size = new System.Drawing.Size(230, 23);
			this.businessinFrameWidthSlider.Step = 100;
			this.businessinFrameWidthSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinFrameWidthSlider.TabIndex = 2;
			this.businessinFrameWidthSlider.Value = 400;
			// 
			// 
			// 
			this.businessinFrameWidthDoubleInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.businessinFrameWidthDoubleInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.businessinFrameWidthDoubleInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.businessinFrameWidthDoubleInput.Increment = 1;
			this.businessinFrameWidthDoubleInput.Location = new System.Drawing.Point(3, 2);
			// The frame-width input is limited to 0 to 10 and starts at 4. Its Value goes into
			// BusinessStamp.Thickness.
			this.businessinFrameWidthDoubleInput.MaxValue = 10;
			this.businessinFrameWidthDoubleInput.MinValue = 0;
			this.businessinFrameWidthDoubleInput.Name = "businessinFrameWidthDoubleInput";
			this.businessinFrameWidthDoubleInput.ShowUpDown = true;
			this.businessinFrameWidthDoubleInput.Size = new System.Drawing.Size(61, 24);
			this.businessinFrameWidthDoubleInput.TabIndex = 1;
			this.businessinFrameWidthDoubleInput.Value = 4;
			this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx7.Controls.Add(this.businessinHoarseSlider);
			this.panelEx7.Controls.Add(this.businessinHoarseIntegerInput);
			this.panelEx7.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx7.Location = new System.Drawing.Point(60, 370);
			this.panelEx7.Margin = new System.Windows.Forms.Padding(0);
			this.panelEx7.Name = "panelEx7";
			this.panelEx7.Size = new System.Drawing.Size(301, 28);
			this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx7.Style.GradientAngle = 90;
			this.panelEx7.TabIndex = 9;
			// panelEx7's hoarseness slider stretches horizontally like the other sliders. Only its
			// Value of 0 is set here, with no Minimum or Maximum.
			this.businessinHoarseSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.businessinHoarseSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.businessinHoarseSlider.FocusCuesEnabled = false;
			this.businessinHoarseSlider.LabelVisible = false;
			this.businessinHoarseSlider.Location = new System.Drawing.Point(68, 3);
			this.businessinHoarseSlider.Name = "businessinHoarseSlider";
			this.businessinHoarseSlider.Size = new System.Drawing.Size(230, 23);
			this.businessinHoarseSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinHoarseSlider.TabIndex = 2;
			this.businessinHoarseSlider.Value = 0;
			// 
			// 
			// 
			this.businessinHoarseIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.businessinHoarseIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.businessinHoarseIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.businessinHoarseIntegerInput.Location = new System.Drawing.Point(3, 2);
			// The hoarseness input accepts 0 to 100, and buildStampDrawItems copies its Value into
			// BusinessStamp.Blur. No starting Value is assigned here.
			this.businessinHoarseIntegerInput.MaxValue = 100;
			this.businessinHoarseIntegerInput.MinValue = 0;
			this.businessinHoarseIntegerInput.Name = "businessinHoarseIntegerInput";
			this.businessinHoarseIntegerInput.ShowUpDown = true;
			this.businessinHoarseIntegerInput.Size = new System.Drawing.Size(61, 24);
			this.businessinHoarseIntegerInput.TabIndex = 1;
			this.panelEx30.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx30.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// panelEx30 holds exactly the two controls that updateControls enables and disables.
			// The panel itself and its row label are left untouched by that switch.
			this.panelEx30.Controls.Add(this.businessinFrameCornerRadiusSlider);
			this.panelEx30.Controls.Add(this.businessinFrameCornerRadiusDoubleInput);
			this.panelEx30.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx30.Location = new System.Drawing.Point(60, 172);
			this.panelEx30.Margin = new System.Windows.Forms.Padding(0);
			this.panelEx30.Name = "panelEx30";
			this.panelEx30.Size = new System.Drawing.Size(301, 28);
			this.panelEx30.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx30.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx30.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx30.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx30.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx30.Style.GradientAngle = 90;
			this.panelEx30.TabIndex = 3;
			this.businessinFrameCornerRadiusSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.businessinFrameCornerRadiusSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.businessinFrameCornerRadiusSlider.FocusCuesEnabled = false;
			this.businessinFrameCornerRadiusSlider.LabelVisible = false;
			this.businessinFrameCornerRadiusSlider.Location = new System.Drawing.Point(68, 3);
			// The corner-radius slider runs from 1000 to 10000 in steps of 100 and starts at 3200.
			// These are one hundred times the input's 10 to 100 and 32; for example, 3200 / 100 =
			// 32.
			this.businessinFrameCornerRadiusSlider.Maximum = 10000;
			this.businessinFrameCornerRadiusSlider.Minimum = 1000;
			this.businessinFrameCornerRadiusSlider.Name = "businessinFrameCornerRadiusSlider";
			this.businessinFrameCornerRadiusSlider.Size = new System.Drawing.Size(229, 23);
			this.businessinFrameCornerRadiusSlider.Step = 100;
			this.businessinFrameCornerRadiusSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.businessinFrameCornerRadiusSlider.TabIndex = 2;
			this.businessinFrameCornerRadiusSlider.Value = 3200;
			// 
			// 
			// 
			this.businessinFrameCornerRadiusDoubleInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.businessinFrameCornerRadiusDoubleInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.businessinFrameCornerRadiusDoubleInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			// The input's Value is copied into BusinessStamp.FrameCornerRadius whether or not
			// updateControls has disabled it, so a disabled input still passes its last value.
			this.businessinFrameCornerRadiusDoubleInput.Increment = 1;
			this.businessinFrameCornerRadiusDoubleInput.Location = new System.Drawing.Point(3, 2);
			this.businessinFrameCornerRadiusDoubleInput.MaxValue = 100;
			this.businessinFrameCornerRadiusDoubleInput.MinValue = 10;
			this.businessinFrameCornerRadiusDoubleInput.Name = "businessinFrameCornerRadiusDoubleInput";
			this.businessinFrameCornerRadiusDoubleInput.ShowUpDown = true;
			this.businessinFrameCornerRadiusDoubleInput.Size = new System.Drawing.Size(61, 24);
			this.businessinFrameCornerRadiusDoubleInput.TabIndex = 1;
			this.businessinFrameCornerRadiusDoubleInput.Value = 32;
			// The business tab's group is sized as 100 percent of the available height and width,
			// like the user group, with the same 120 by 32 minimum.
			this.layoutGroup6.Appearance = DevComponents.DotNetBar.Layout.eGroupAppearance.Panel;
			this.layoutGroup6.Height = 100;
			this.layoutGroup6.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The business tab's thirteen rows. Compared with the user group, this list adds a
			// frame-type row, and both lists hold a corner-radius row.
			this.layoutGroup6.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
			this.layoutControlItem27,
			this.layoutControlItem29,
			this.layoutControlItem54,
			this.layoutControlItem223,
			this.layoutControlItem32,
			this.layoutControlItem95,
			this.layoutControlItem188,
			this.layoutControlItem34,
			this.layoutControlItem191,
			this.layoutControlItem197,
			this.layoutControlItem59,
			this.layoutControlItem106,
			this.layoutControlItem26});
			this.layoutGroup6.MinSize = new System.Drawing.Size(120, 32);
			this.layoutGroup6.Name = "layoutGroup6";
			this.layoutGroup6.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
			this.layoutGroup6.Width = 100;
			this.layoutGroup6.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The text row is 104 pixels high for the multi-line box. Its label is aligned to the
			// top, so it sits beside the first line instead of the middle of the box.
			this.layoutControlItem27.Control = this.businessinStringTextBox;
			this.layoutControlItem27.Height = 104;
			this.layoutControlItem27.MinSize = new System.Drawing.Size(120, 0);
			this.layoutControlItem27.Name = "layoutControlItem27";
			this.layoutControlItem27.Text = "文字";
			this.layoutControlItem27.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem27.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Top;
			this.layoutControlItem27.Width = 100;
			this.layoutControlItem27.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The direction row places the drop-down read as BusinessStamp.Direction.
			this.layoutControlItem29.Control = this.businessinDirectComboBox;
			this.layoutControlItem29.Height = 30;
			this.layoutControlItem29.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem29.Name = "layoutControlItem29";
			this.layoutControlItem29.Text = "文字方向";
			this.layoutControlItem29.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem29.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem29.Width = 100;
			this.layoutControlItem29.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The frame-type row holds the combo box whose index drives both FrameFigure and the
			// corner-radius controls' Enabled state.
			this.layoutControlItem54.Control = this.businessinFrameComboBox;
			this.layoutControlItem54.Height = 30;
			this.layoutControlItem54.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem54.Name = "layoutControlItem54";
			this.layoutControlItem54.Text = "枠の型";
			this.layoutControlItem54.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem54.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem54.Width = 100;
			this.layoutControlItem54.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The corner-radius row shows panelEx30 and is 36 pixels high, like every row that
			// holds a slider panel.
			this.layoutControlItem223.Control = this.panelEx30;
			this.layoutControlItem223.Height = 36;
			this.layoutControlItem223.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem223.Name = "layoutControlItem223";
			this.layoutControlItem223.Text = "角丸半径";
			this.layoutControlItem223.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem223.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem223.Width = 100;
			this.layoutControlItem223.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The font row holds the combo box that SetFontComboBoxies fills.
			this.layoutControlItem32.Control = this.businessinFontComboBox;
			this.layoutControlItem32.Height = 30;
			this.layoutControlItem32.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem32.Name = "layoutControlItem32";
			this.layoutControlItem32.Text = "フォント";
			this.layoutControlItem32.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem32.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem32.Width = 100;
			this.layoutControlItem32.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The bold row carries the label without the trailing colon used on the user tab's
			// bold row.
			this.layoutControlItem95.Control = this.businessinFontBoldSwitchButton;
			this.layoutControlItem95.Height = 30;
			this.layoutControlItem95.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem95.Name = "layoutControlItem95";
			this.layoutControlItem95.Text = "太字";
			this.layoutControlItem95.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem95.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem95.Width = 100;
			this.layoutControlItem95.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The \r\n breaks the font-size label over two lines, matching the user tab's label.
			this.layoutControlItem188.Control = this.panelEx5;
			this.layoutControlItem188.Height = 36;
			this.layoutControlItem188.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem188.Name = "layoutControlItem188";
			this.layoutControlItem188.Text = "文字の\r\n大きさ";
			this.layoutControlItem188.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem188.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem188.Width = 100;
			this.layoutControlItem188.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The color row keeps the 30-pixel single-control height; the picker button itself is
			// capped at 80 pixels wide.
			this.layoutControlItem34.Control = this.businessinColorPickerButton;
			this.layoutControlItem34.Height = 30;
			this.layoutControlItem34.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem34.Name = "layoutControlItem34";
			this.layoutControlItem34.Text = "色";
			this.layoutControlItem34.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem34.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem34.Width = 100;
			this.layoutControlItem34.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The frame-width row holds panelEx6, whose input supplies BusinessStamp.Thickness.
			this.layoutControlItem191.Control = this.panelEx6;
			this.layoutControlItem191.Height = 36;
			this.layoutControlItem191.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem191.Name = "layoutControlItem191";
			this.layoutControlItem191.Text = "枠線幅";
			this.layoutControlItem191.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem191.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem191.Width = 100;
			this.layoutControlItem191.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The hoarseness row holds panelEx7, whose input supplies BusinessStamp.Blur.
			this.layoutControlItem197.Control = this.panelEx7;
			this.layoutControlItem197.Height = 36;
			this.layoutControlItem197.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem197.Name = "layoutControlItem197";
			this.layoutControlItem197.Text = "かすれ";
			this.layoutControlItem197.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem197.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem197.Width = 100;
			this.layoutControlItem197.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The outline row holds the switch read as BusinessStamp.IsOutlined.
			this.layoutControlItem59.Control = this.businessinOutlinedSwitchButton;
			this.layoutControlItem59.Height = 30;
			this.layoutControlItem59.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem59.Name = "layoutControlItem59";
			this.layoutControlItem59.Text = "白抜き";
			this.layoutControlItem59.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Center;
			this.layoutControlItem59.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Center;
			this.layoutControlItem59.Width = 100;
			this.layoutControlItem59.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// This row places the clip switch, whose negated Value becomes
			// BusinessStamp.ClipFrame.
			this.layoutControlItem106.Control = this.businessinClipFrameSwitchButton;
		}
	}
}
