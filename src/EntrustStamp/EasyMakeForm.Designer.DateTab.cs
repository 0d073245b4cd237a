/*
 * Builds the date stamp input tab: one layout control stacks four captioned groups (upper, middle
 * and lower text bands, then a group of shared settings), and each group hosts its editors through
 * layout items that pair a label with one control. The three text bands are built alike: a
 * multiline text box with an inline button, a suffix box, a font list, a bold switch and a button
 * labelled "unify with this font". The last group holds the date pattern and frame lists, a colour
 * picker, an outline switch and panels pairing a slider with a numeric box. Controls are
 * configured first and the groups and items after them; only the Items lists decide what each
 * group shows and in what order. Tab indices run top to bottom across the bands, so focus order
 * matches the visual order.
 */
using System.Windows.Forms;

namespace EntrustStamp
{
	public partial class EasyMakeForm : Form
	{
		#region InitializeComponent
		/// <summary>
		/// Sets properties on fields that must already be constructed; it does not create them.
		/// Call it only after those instances exist, or every assignment throws a
		/// NullReferenceException. It belongs to the InitializeComponent region and is meant to run
		/// while the form is being initialised.
		/// </summary>
		private void InitializeDateTab() {
			// The resource manager reads the form's resource file. In this method it is used once,
			// for the colour picker's image.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyMakeForm));
			// Bold 8.25 pt font for the item labels ("text", "font" and so on). The group captions
			// set their own 9.75 pt bold font further down.
			this.layoutControl2.LabelFont = new System.Drawing.Font("メイリオ", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
			this.layoutControl2.Location = new System.Drawing.Point(3, 3);
			this.layoutControl2.Name = "layoutControl2";
			// Root group order fixes the vertical stacking: upper, middle and lower bands, then
			// the shared-settings group that fills whatever height is left.
			this.layoutControl2.RootGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.datainUpperLayoutGroup,
            this.datainMiddleLayoutGroup,
            this.datainLowerLayoutGroup,
            this.datainOtherLayoutGroup});
			// 769 px of height leaves 769 − 3 × 170 = 259 px for the last group, because each band
			// group is fixed at 170.
			this.layoutControl2.Size = new System.Drawing.Size(352, 769);
			this.layoutControl2.TabIndex = 1;
			// 
			// datainFrameComboBox
			// 
			this.datainFrameComboBox.DisplayMember = "Text";
			// Items are drawn by the control itself, with rows fixed at ItemHeight 19. The same
			// pairing is used by every combo box here.
			this.datainFrameComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			// DropDownList allows only a pick from the list, never typed text. Code that reads the
			// selection can count on the text being one of the list items.
			this.datainFrameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.datainFrameComboBox.ForeColor = System.Drawing.Color.Black;
			this.datainFrameComboBox.FormattingEnabled = true;
			this.datainFrameComboBox.ItemHeight = 19;
			// y = 570 sits in the shared-settings band, just below the date pattern list at 540.
			this.datainFrameComboBox.Location = new System.Drawing.Point(60, 570);
			this.datainFrameComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainFrameComboBox.Name = "datainFrameComboBox";
			this.datainFrameComboBox.Size = new System.Drawing.Size(284, 25);
			this.datainFrameComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainFrameComboBox.TabIndex = 19;
			// 
			// datainLowerSuffixTextBox
			// 
			this.datainLowerSuffixTextBox.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.datainLowerSuffixTextBox.Border.Class = "TextBoxBorder";
			// The square corners match the flat look used by every other editor in this method.
			this.datainLowerSuffixTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainLowerSuffixTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.datainLowerSuffixTextBox.ForeColor = System.Drawing.Color.Black;
			// Turns the input method editor on when the box gets focus, so Japanese text can be
			// typed straight away without switching modes.
			this.datainLowerSuffixTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			// The lower suffix box is at 420, which is the upper suffix at 80 plus two band
			// heights of 170 (80 + 340). The middle suffix box sits at 250 for the same reason.
			this.datainLowerSuffixTextBox.Location = new System.Drawing.Point(60, 420);
			this.datainLowerSuffixTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainLowerSuffixTextBox.Name = "datainLowerSuffixTextBox";
			// Suppresses the system beep when Enter is pressed in this single-line box.
			this.datainLowerSuffixTextBox.PreventEnterBeep = true;
			this.datainLowerSuffixTextBox.Size = new System.Drawing.Size(284, 24);
			// Tab index 13 comes right after the lower text box (12). The band order is text,
			// suffix, font, bold, unify, so the three bands use 0–4, 6–10 and 12–16.
			this.datainLowerSuffixTextBox.TabIndex = 13;
			// 
			// datainUpperSuffixTextBox
			// 
			this.datainUpperSuffixTextBox.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.datainUpperSuffixTextBox.Border.Class = "TextBoxBorder";
			this.datainUpperSuffixTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainUpperSuffixTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.datainUpperSuffixTextBox.ForeColor = System.Drawing.Color.Black;
			this.datainUpperSuffixTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			// The first suffix box is at y = 80, below the two-line upper text box at 30, which is
			// 42 px high.
			this.datainUpperSuffixTextBox.Location = new System.Drawing.Point(60, 80);
			this.datainUpperSuffixTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainUpperSuffixTextBox.Name = "datainUpperSuffixTextBox";
			this.datainUpperSuffixTextBox.PreventEnterBeep = true;
			this.datainUpperSuffixTextBox.Size = new System.Drawing.Size(284, 24);
			this.datainUpperSuffixTextBox.TabIndex = 1;
			// 
			// datainMiddleSuffixTextBox
			// 
			this.datainMiddleSuffixTextBox.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.datainMiddleSuffixTextBox.Border.Class = "TextBoxBorder";
			this.datainMiddleSuffixTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainMiddleSuffixTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.datainMiddleSuffixTextBox.ForeColor = System.Drawing.Color.Black;
			this.datainMiddleSuffixTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			// y = 250 is 80 + 170, the upper suffix position moved down one band.
			this.datainMiddleSuffixTextBox.Location = new System.Drawing.Point(60, 250);
			this.datainMiddleSuffixTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainMiddleSuffixTextBox.Name = "datainMiddleSuffixTextBox";
			this.datainMiddleSuffixTextBox.PreventEnterBeep = true;
			this.datainMiddleSuffixTextBox.Size = new System.Drawing.Size(284, 24);
			this.datainMiddleSuffixTextBox.TabIndex = 7;
			// 
			// datainLowerFontBoldSwitchButton
			// 
			// 
			// 
			// 
			this.datainLowerFontBoldSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// Hides the dotted focus rectangle on the switch. Every switch, button and slider here
			// does the same.
			this.datainLowerFontBoldSwitchButton.FocusCuesEnabled = false;
			this.datainLowerFontBoldSwitchButton.Location = new System.Drawing.Point(60, 480);
			this.datainLowerFontBoldSwitchButton.Margin = new System.Windows.Forms.Padding(0);
			// Caps the switch at 80 px wide; a height of 0 leaves the height unconstrained. This
			// keeps the switch from stretching across its layout item.
			this.datainLowerFontBoldSwitchButton.MaximumSize = new System.Drawing.Size(80, 0);
			this.datainLowerFontBoldSwitchButton.Name = "datainLowerFontBoldSwitchButton";
			this.datainLowerFontBoldSwitchButton.Size = new System.Drawing.Size(80, 22);
			this.datainLowerFontBoldSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainLowerFontBoldSwitchButton.TabIndex = 15;
			// 
			// datainMiddleFontBoldSwitchButton
			// 
			// 
			// 
			// 
			this.datainMiddleFontBoldSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainMiddleFontBoldSwitchButton.FocusCuesEnabled = false;
			// The middle bold switch at 310 is the upper one at 140 moved down one band (140 +
			// 170).
			this.datainMiddleFontBoldSwitchButton.Location = new System.Drawing.Point(60, 310);
			this.datainMiddleFontBoldSwitchButton.Margin = new System.Windows.Forms.Padding(0);
			this.datainMiddleFontBoldSwitchButton.MaximumSize = new System.Drawing.Size(80, 0);
			this.datainMiddleFontBoldSwitchButton.Name = "datainMiddleFontBoldSwitchButton";
			this.datainMiddleFontBoldSwitchButton.Size = new System.Drawing.Size(80, 22);
			this.datainMiddleFontBoldSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainMiddleFontBoldSwitchButton.TabIndex = 9;
			// 
			// datainUpperFontBoldSwitchButton
			// 
			// 
			// 
			// 
			this.datainUpperFontBoldSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainUpperFontBoldSwitchButton.FocusCuesEnabled = false;
			// The bold switch and the unify button share y = 140, so they form one row: the switch
			// at x = 60 and the button at x = 168.
			this.datainUpperFontBoldSwitchButton.Location = new System.Drawing.Point(60, 140);
			this.datainUpperFontBoldSwitchButton.Margin = new System.Windows.Forms.Padding(0);
			this.datainUpperFontBoldSwitchButton.MaximumSize = new System.Drawing.Size(80, 0);
			this.datainUpperFontBoldSwitchButton.Name = "datainUpperFontBoldSwitchButton";
			this.datainUpperFontBoldSwitchButton.Size = new System.Drawing.Size(80, 22);
			this.datainUpperFontBoldSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainUpperFontBoldSwitchButton.TabIndex = 3;
			// 
			// datainLowerArrangeFontButton
			// 
			this.datainLowerArrangeFontButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			// Office-style colour table with a background, so the push button is visible against
			// the panel.
			this.datainLowerArrangeFontButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.datainLowerArrangeFontButton.FocusCuesEnabled = false;
			// x = 168 places the button to the right of the bold item, whose fixed width is 160
			// px.
			this.datainLowerArrangeFontButton.Location = new System.Drawing.Point(168, 480);
			this.datainLowerArrangeFontButton.Margin = new System.Windows.Forms.Padding(0);
			this.datainLowerArrangeFontButton.Name = "datainLowerArrangeFontButton";
			this.datainLowerArrangeFontButton.Size = new System.Drawing.Size(176, 22);
			this.datainLowerArrangeFontButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainLowerArrangeFontButton.TabIndex = 16;
			// The caption means "unify with this font". All three bands use the same caption; the
			// button's band tells them apart.
			this.datainLowerArrangeFontButton.Text = "このフォントで統一";
			// 
			// datainMiddleArrangeFontButton
			// 
			this.datainMiddleArrangeFontButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.datainMiddleArrangeFontButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.datainMiddleArrangeFontButton.FocusCuesEnabled = false;
			this.datainMiddleArrangeFontButton.Location = new System.Drawing.Point(168, 310);
			this.datainMiddleArrangeFontButton.Margin = new System.Windows.Forms.Padding(0);
			this.datainMiddleArrangeFontButton.Name = "datainMiddleArrangeFontButton";
			this.datainMiddleArrangeFontButton.Size = new System.Drawing.Size(176, 22);
			this.datainMiddleArrangeFontButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainMiddleArrangeFontButton.TabIndex = 10;
			// Tab index 10 closes the middle band, just as 4 closes the upper one and 16 the lower
			// one.
			this.datainMiddleArrangeFontButton.Text = "このフォントで統一";
			// 
			// datainUpperArrangeFontButton
			// 
			this.datainUpperArrangeFontButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.datainUpperArrangeFontButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.datainUpperArrangeFontButton.FocusCuesEnabled = false;
			this.datainUpperArrangeFontButton.Location = new System.Drawing.Point(168, 140);
			this.datainUpperArrangeFontButton.Margin = new System.Windows.Forms.Padding(0);
			this.datainUpperArrangeFontButton.Name = "datainUpperArrangeFontButton";
			this.datainUpperArrangeFontButton.Size = new System.Drawing.Size(176, 22);
			this.datainUpperArrangeFontButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainUpperArrangeFontButton.TabIndex = 4;
			this.datainUpperArrangeFontButton.Text = "このフォントで統一";
			// 
			// datainDatetimePatternComboBox
			// 
			this.datainDatetimePatternComboBox.DisplayMember = "Text";
			this.datainDatetimePatternComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.datainDatetimePatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.datainDatetimePatternComboBox.ForeColor = System.Drawing.Color.Black;
			this.datainDatetimePatternComboBox.FormattingEnabled = true;
			this.datainDatetimePatternComboBox.ItemHeight = 19;
			// At y = 540 this is the first control of the shared-settings band, which starts at
			// tab index 18.
			this.datainDatetimePatternComboBox.Location = new System.Drawing.Point(60, 540);
			this.datainDatetimePatternComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainDatetimePatternComboBox.Name = "datainDatetimePatternComboBox";
			// The pattern list is 234 px wide instead of the 284 px used by the other full-width
			// editors, because its layout item has a fixed width of 294.
			this.datainDatetimePatternComboBox.Size = new System.Drawing.Size(234, 25);
			this.datainDatetimePatternComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainDatetimePatternComboBox.TabIndex = 18;
			// 
			// datainOutlinedSwitchButton
			// 
			// 
			// 
			// 
			this.datainOutlinedSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainOutlinedSwitchButton.FocusCuesEnabled = false;
			// y = 738 and tab index 24 make the outline switch the last stop in both screen
			// position and tab order.
			this.datainOutlinedSwitchButton.Location = new System.Drawing.Point(60, 738);
			this.datainOutlinedSwitchButton.Margin = new System.Windows.Forms.Padding(0);
			this.datainOutlinedSwitchButton.MaximumSize = new System.Drawing.Size(80, 0);
			this.datainOutlinedSwitchButton.Name = "datainOutlinedSwitchButton";
			this.datainOutlinedSwitchButton.Size = new System.Drawing.Size(80, 22);
			this.datainOutlinedSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainOutlinedSwitchButton.TabIndex = 24;
			// 
			// datainUpperStringTextBox
			// 
			this.datainUpperStringTextBox.AcceptsReturn = true;
			this.datainUpperStringTextBox.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.datainUpperStringTextBox.Border.Class = "TextBoxBorder";
			this.datainUpperStringTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// The caption means "set to today's date"; the "\n" splits it over two lines inside
			// the box's built-in button. This method sets only the caption and visibility.
			this.datainUpperStringTextBox.ButtonCustom.Text = "今日の\n日付にする";
			// The inline button is hidden by default, so it must be made visible here to appear.
			this.datainUpperStringTextBox.ButtonCustom.Visible = true;
			this.datainUpperStringTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.datainUpperStringTextBox.ForeColor = System.Drawing.Color.Black;
			this.datainUpperStringTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.datainUpperStringTextBox.Location = new System.Drawing.Point(60, 30);
			this.datainUpperStringTextBox.Margin = new System.Windows.Forms.Padding(0);
			// Multiline lets the box take its 42 px height, enough for two lines; a single-line
			// box would size itself to its font.
			this.datainUpperStringTextBox.Multiline = true;
			this.datainUpperStringTextBox.Name = "datainUpperStringTextBox";
			this.datainUpperStringTextBox.PreventEnterBeep = true;
			this.datainUpperStringTextBox.Size = new System.Drawing.Size(284, 42);
			this.datainUpperStringTextBox.TabIndex = 0;
			this.datainUpperStringTextBox.WatermarkColor = System.Drawing.Color.Silver;
			// The grey watermark reads "line breaks allowed". It shows only while the box is
			// empty, which tells users that Enter is accepted.
			this.datainUpperStringTextBox.WatermarkText = "改行ができます";
			// 
			// datainMiddleStringTextBox
			// 
			this.datainMiddleStringTextBox.AcceptsReturn = true;
			this.datainMiddleStringTextBox.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.datainMiddleStringTextBox.Border.Class = "TextBoxBorder";
			this.datainMiddleStringTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// The middle box repeats the upper box's inline date button and its two-line caption.
			this.datainMiddleStringTextBox.ButtonCustom.Text = "今日の\n日付にする";
			this.datainMiddleStringTextBox.ButtonCustom.Visible = true;
			this.datainMiddleStringTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.datainMiddleStringTextBox.ForeColor = System.Drawing.Color.Black;
			this.datainMiddleStringTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			// y = 200 is the upper text box's 30 plus one band height of 170.
			this.datainMiddleStringTextBox.Location = new System.Drawing.Point(60, 200);
			this.datainMiddleStringTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainMiddleStringTextBox.Multiline = true;
			this.datainMiddleStringTextBox.Name = "datainMiddleStringTextBox";
			this.datainMiddleStringTextBox.PreventEnterBeep = true;
			this.datainMiddleStringTextBox.Size = new System.Drawing.Size(284, 42);
			this.datainMiddleStringTextBox.TabIndex = 6;
			this.datainMiddleStringTextBox.WatermarkColor = System.Drawing.Color.Silver;
			this.datainMiddleStringTextBox.WatermarkText = "改行ができます";
			// 
			// datainLowerStringTextBox
			// 
			this.datainLowerStringTextBox.AcceptsReturn = true;
			this.datainLowerStringTextBox.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.datainLowerStringTextBox.Border.Class = "TextBoxBorder";
			this.datainLowerStringTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// The lower band gets the same inline date button, so each of the three bands can be
			// filled independently.
			this.datainLowerStringTextBox.ButtonCustom.Text = "今日の\n日付にする";
			this.datainLowerStringTextBox.ButtonCustom.Visible = true;
			this.datainLowerStringTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.datainLowerStringTextBox.ForeColor = System.Drawing.Color.Black;
			this.datainLowerStringTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			// y = 370 is 30 + 2 × 170, the third band's text row.
			this.datainLowerStringTextBox.Location = new System.Drawing.Point(60, 370);
			this.datainLowerStringTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainLowerStringTextBox.Multiline = true;
			this.datainLowerStringTextBox.Name = "datainLowerStringTextBox";
			this.datainLowerStringTextBox.PreventEnterBeep = true;
			this.datainLowerStringTextBox.Size = new System.Drawing.Size(284, 42);
			this.datainLowerStringTextBox.TabIndex = 12;
			this.datainLowerStringTextBox.WatermarkColor = System.Drawing.Color.Silver;
			this.datainLowerStringTextBox.WatermarkText = "改行ができます";
			// 
			// datainUpperFontComboBox
			// 
			this.datainUpperFontComboBox.DisplayMember = "Text";
			this.datainUpperFontComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.datainUpperFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.datainUpperFontComboBox.ForeColor = System.Drawing.Color.Black;
			this.datainUpperFontComboBox.FormattingEnabled = true;
			this.datainUpperFontComboBox.ItemHeight = 19;
			// The font list sits at y = 110, between the suffix row at 80 and the bold and unify
			// row at 140.
			this.datainUpperFontComboBox.Location = new System.Drawing.Point(60, 110);
			this.datainUpperFontComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainUpperFontComboBox.Name = "datainUpperFontComboBox";
			this.datainUpperFontComboBox.Size = new System.Drawing.Size(284, 25);
			this.datainUpperFontComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainUpperFontComboBox.TabIndex = 2;
			// 
			// datainMiddleFontComboBox
			// 
			this.datainMiddleFontComboBox.DisplayMember = "Text";
			this.datainMiddleFontComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.datainMiddleFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.datainMiddleFontComboBox.ForeColor = System.Drawing.Color.Black;
			this.datainMiddleFontComboBox.FormattingEnabled = true;
			this.datainMiddleFontComboBox.ItemHeight = 19;
			// y = 280 is 110 + 170.
			this.datainMiddleFontComboBox.Location = new System.Drawing.Point(60, 280);
			this.datainMiddleFontComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainMiddleFontComboBox.Name = "datainMiddleFontComboBox";
			this.datainMiddleFontComboBox.Size = new System.Drawing.Size(284, 25);
			this.datainMiddleFontComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainMiddleFontComboBox.TabIndex = 8;
			// 
			// datainLowerFontComboBox
			// 
			this.datainLowerFontComboBox.DisplayMember = "Text";
			this.datainLowerFontComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.datainLowerFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.datainLowerFontComboBox.ForeColor = System.Drawing.Color.Black;
			this.datainLowerFontComboBox.FormattingEnabled = true;
			this.datainLowerFontComboBox.ItemHeight = 19;
			// y = 450 is 110 + 340, the lower band's font row.
			this.datainLowerFontComboBox.Location = new System.Drawing.Point(60, 450);
			this.datainLowerFontComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.datainLowerFontComboBox.Name = "datainLowerFontComboBox";
			this.datainLowerFontComboBox.Size = new System.Drawing.Size(284, 25);
			this.datainLowerFontComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainLowerFontComboBox.TabIndex = 14;
			// 
			// datainColorPickerButton
			// 
			this.datainColorPickerButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			// Clicking opens the colour popup directly instead of needing a separate drop-down
			// arrow.
			this.datainColorPickerButton.AutoExpandOnClick = true;
			this.datainColorPickerButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.datainColorPickerButton.FocusCuesEnabled = false;
			// The image is loaded from the form's resources under this exact key, so renaming the
			// control means updating the resource key too.
			this.datainColorPickerButton.Image = ((System.Drawing.Image)(resources.GetObject("datainColorPickerButton.Image")));
			this.datainColorPickerButton.Location = new System.Drawing.Point(60, 636);
			this.datainColorPickerButton.Margin = new System.Windows.Forms.Padding(0);
			// Same 80 px width cap as the switches.
			this.datainColorPickerButton.MaximumSize = new System.Drawing.Size(80, 0);
			this.datainColorPickerButton.Name = "datainColorPickerButton";
			this.datainColorPickerButton.Size = new System.Drawing.Size(80, 22);
			this.datainColorPickerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainColorPickerButton.TabIndex = 21;
			// 
			// panelEx3
			// 
			this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// The panel groups a slider with its numeric box so that one layout item can host the
			// pair. Controls added to the panel are placed by their own Location and Anchor, not
			// by the layout control.
			this.panelEx3.Controls.Add(this.datainFrameWidthSlider);
			this.panelEx3.Controls.Add(this.datainFrameWidthDoubleInput);
			this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
			// y = 666 puts this panel below the colour picker row at 636.
			this.panelEx3.Location = new System.Drawing.Point(60, 666);
			this.panelEx3.Margin = new System.Windows.Forms.Padding(0);
			this.panelEx3.Name = "panelEx3";
			this.panelEx3.Size = new System.Drawing.Size(284, 28);
			this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx3.Style.GradientAngle = 90;
			this.panelEx3.TabIndex = 22;
			// 
			// datainFrameWidthSlider
			// 
			this.datainFrameWidthSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.datainFrameWidthSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainFrameWidthSlider.FocusCuesEnabled = false;
			this.datainFrameWidthSlider.LabelVisible = false;
			// The slider starts at x = 68, just right of the numeric box (3 + 61 = 64). It is 212
			// wide, so it ends at 280 inside the 284 px panel.
			this.datainFrameWidthSlider.Location = new System.Drawing.Point(68, 3);
			// The slider's range 0–1000 and start value 400 are 100 times the numeric box's 0–10
			// and 4. Keep that 100× scale if either range changes.
			this.datainFrameWidthSlider.Maximum = 1000;
			this.datainFrameWidthSlider.Name = "datainFrameWidthSlider";
			this.datainFrameWidthSlider.Size = new System.Drawing.Size(212, 23);
			// A step of 100 on this scale is 1.0 in the numeric box, matching its Increment.
			this.datainFrameWidthSlider.Step = 100;
			this.datainFrameWidthSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainFrameWidthSlider.TabIndex = 2;
			// The start value of 400 corresponds to 4.0 in the numeric box.
			this.datainFrameWidthSlider.Value = 400;
			// 
			// datainFrameWidthDoubleInput
			// 
			// 
			// 
			// 
			this.datainFrameWidthDoubleInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.datainFrameWidthDoubleInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// F2 is bound to the box's free-text button.
			this.datainFrameWidthDoubleInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			// Each up/down click changes the value by 1.0, the same amount as one slider step of
			// 100.
			this.datainFrameWidthDoubleInput.Increment = 1D;
			this.datainFrameWidthDoubleInput.Location = new System.Drawing.Point(3, 2);
			// The 0–10 range here is the slider's 0–1000 divided by 100.
			this.datainFrameWidthDoubleInput.MaxValue = 10D;
			this.datainFrameWidthDoubleInput.MinValue = 0D;
			this.datainFrameWidthDoubleInput.Name = "datainFrameWidthDoubleInput";
			this.datainFrameWidthDoubleInput.ShowUpDown = true;
			this.datainFrameWidthDoubleInput.Size = new System.Drawing.Size(61, 24);
			this.datainFrameWidthDoubleInput.TabIndex = 1;
			// A start value of 4 matches the slider's 400.
			this.datainFrameWidthDoubleInput.Value = 4D;
			// 
			// panelEx4
			// 
			this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// Second panel, built the same way as the first but holding an integer box and its
			// slider.
			this.panelEx4.Controls.Add(this.datainHoarseSlider);
			this.panelEx4.Controls.Add(this.datainHoarseIntegerInput);
			this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
			// y = 702 sits between the frame width panel at 666 and the outline switch at 738.
			this.panelEx4.Location = new System.Drawing.Point(60, 702);
			this.panelEx4.Margin = new System.Windows.Forms.Padding(0);
			this.panelEx4.Name = "panelEx4";
			this.panelEx4.Size = new System.Drawing.Size(284, 28);
			this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx4.Style.GradientAngle = 90;
			this.panelEx4.TabIndex = 23;
			// 
			// datainHoarseSlider
			// 
			this.datainHoarseSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.datainHoarseSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainHoarseSlider.FocusCuesEnabled = false;
			this.datainHoarseSlider.LabelVisible = false;
			// Same geometry as the other sliders: x = 68 and 212 px wide, beside a 61 px box.
			this.datainHoarseSlider.Location = new System.Drawing.Point(68, 3);
			this.datainHoarseSlider.Name = "datainHoarseSlider";
			this.datainHoarseSlider.Size = new System.Drawing.Size(212, 23);
			this.datainHoarseSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainHoarseSlider.TabIndex = 2;
			// Starts at 0. Unlike the other two sliders, no Minimum, Maximum or Step is set here,
			// so those keep the control's defaults.
			this.datainHoarseSlider.Value = 0;
			// 
			// datainHoarseIntegerInput
			// 
			// 
			// 
			// 
			this.datainHoarseIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.datainHoarseIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainHoarseIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.datainHoarseIntegerInput.Location = new System.Drawing.Point(3, 2);
			// An integer range of 0–100 with no scale factor, unlike the double inputs.
			this.datainHoarseIntegerInput.MaxValue = 100;
			this.datainHoarseIntegerInput.MinValue = 0;
			this.datainHoarseIntegerInput.Name = "datainHoarseIntegerInput";
			this.datainHoarseIntegerInput.ShowUpDown = true;
			this.datainHoarseIntegerInput.Size = new System.Drawing.Size(61, 24);
			this.datainHoarseIntegerInput.TabIndex = 1;
			// 
			// panelEx29
			// 
			this.panelEx29.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx29.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// Third slider and numeric pair. This panel is the one the layout item labelled
			// "corner radius" hosts.
			this.panelEx29.Controls.Add(this.datainFrameCornerRadiusSlider);
			this.panelEx29.Controls.Add(this.datainFrameCornerRadiusDoubleInput);
			this.panelEx29.DisabledBackColor = System.Drawing.Color.Empty;
			// y = 600 places the corner radius row directly below the frame-type list at 570.
			this.panelEx29.Location = new System.Drawing.Point(60, 600);
			this.panelEx29.Margin = new System.Windows.Forms.Padding(0);
			this.panelEx29.Name = "panelEx29";
			this.panelEx29.Size = new System.Drawing.Size(284, 28);
			this.panelEx29.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx29.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx29.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx29.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx29.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx29.Style.GradientAngle = 90;
			this.panelEx29.TabIndex = 20;
			// 
			// datainFrameCornerRadiusSlider
			// 
			this.datainFrameCornerRadiusSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.datainFrameCornerRadiusSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainFrameCornerRadiusSlider.FocusCuesEnabled = false;
			this.datainFrameCornerRadiusSlider.LabelVisible = false;
			this.datainFrameCornerRadiusSlider.Location = new System.Drawing.Point(68, 3);
			// Range 1000–10000 with start value 3200 is again 100 times the numeric box's 10–100
			// and 32.
			this.datainFrameCornerRadiusSlider.Maximum = 10000;
			// A minimum of 1000 (10.0 in the numeric box) keeps the slider from reaching a zero
			// radius.
			this.datainFrameCornerRadiusSlider.Minimum = 1000;
			this.datainFrameCornerRadiusSlider.Name = "datainFrameCornerRadiusSlider";
			this.datainFrameCornerRadiusSlider.Size = new System.Drawing.Size(212, 23);
			// A step of 100 equals 1.0 in the numeric box, its Increment.
			this.datainFrameCornerRadiusSlider.Step = 100;
			this.datainFrameCornerRadiusSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datainFrameCornerRadiusSlider.TabIndex = 2;
			// The start value 3200 divided by 100 gives the numeric box's 32.
			this.datainFrameCornerRadiusSlider.Value = 3200;
			// 
			// datainFrameCornerRadiusDoubleInput
			// 
			// 
			// 
			// 
			this.datainFrameCornerRadiusDoubleInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.datainFrameCornerRadiusDoubleInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datainFrameCornerRadiusDoubleInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.datainFrameCornerRadiusDoubleInput.Increment = 1D;
			this.datainFrameCornerRadiusDoubleInput.Location = new System.Drawing.Point(3, 2);
			// The 10–100 range matches the slider's 1000–10000 divided by 100.
			this.datainFrameCornerRadiusDoubleInput.MaxValue = 100D;
			this.datainFrameCornerRadiusDoubleInput.MinValue = 10D;
			this.datainFrameCornerRadiusDoubleInput.Name = "datainFrameCornerRadiusDoubleInput";
			this.datainFrameCornerRadiusDoubleInput.ShowUpDown = true;
			this.datainFrameCornerRadiusDoubleInput.Size = new System.Drawing.Size(61, 24);
			this.datainFrameCornerRadiusDoubleInput.TabIndex = 1;
			// A start value of 32 corresponds to the slider's 3200.
			this.datainFrameCornerRadiusDoubleInput.Value = 32D;
			// 
			// datainUpperLayoutGroup
			// 
			this.datainUpperLayoutGroup.Appearance = DevComponents.DotNetBar.Layout.eGroupAppearance.FlatRight;
			// Caption font is 9.75 pt bold, one size above the item labels set on the layout
			// control.
			this.datainUpperLayoutGroup.CaptionStyle.Font = new System.Drawing.Font("メイリオ", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			// A fixed height of 170 is the spacing between the bands: every control in the middle
			// and lower bands sits 170 or 340 px below its upper-band counterpart.
			this.datainUpperLayoutGroup.Height = 170;
			// Item order sets the flow: text (50 px high), suffix, font, then the bold and unify
			// items. The last two are narrow enough to share one 30 px row, so the rows add up to
			// 140 of the 170.
			this.datainUpperLayoutGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutControlItem9,
            this.layoutControlItem158,
            this.layoutControlItem16,
            this.layoutControlItem92,
            this.layoutControlItem149});
			this.datainUpperLayoutGroup.MinSize = new System.Drawing.Size(120, 32);
			this.datainUpperLayoutGroup.Name = "datainUpperLayoutGroup";
			this.datainUpperLayoutGroup.Text = "上段";
			// The caption "upper" is drawn on the group's left edge, which is part of why the
			// editors start at x = 60.
			this.datainUpperLayoutGroup.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
			this.datainUpperLayoutGroup.Width = 100;
			// Width 100 with Percent makes the group span the full layout width.
			this.datainUpperLayoutGroup.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.datainUpperStringTextBox;
			// 50 px of height holds the 42 px two-line text box plus spacing; the other rows are
			// 30 px.
			this.layoutControlItem9.Height = 50;
			this.layoutControlItem9.MinSize = new System.Drawing.Size(120, 0);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Text = "文字";
			this.layoutControlItem9.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			// Near vertical alignment keeps the "text" label level with the first line of the tall
			// box, not its bottom.
			this.layoutControlItem9.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Near;
			this.layoutControlItem9.Width = 100;
			this.layoutControlItem9.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem158
			// 
			this.layoutControlItem158.Control = this.datainUpperSuffixTextBox;
			this.layoutControlItem158.Height = 30;
			this.layoutControlItem158.MinSize = new System.Drawing.Size(120, 0);
			this.layoutControlItem158.Name = "layoutControlItem158";
			this.layoutControlItem158.Text = "添字";
			this.layoutControlItem158.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			// Far vertical alignment bottom-aligns the label with the one-line editor.
			this.layoutControlItem158.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			this.layoutControlItem158.Width = 100;
			this.layoutControlItem158.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.datainUpperFontComboBox;
			this.layoutControlItem16.Height = 30;
			// A smaller minimum size than the text rows, so the font list can shrink further
			// before the layout stops it.
			this.layoutControlItem16.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Text = "フォント";
			this.layoutControlItem16.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem16.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			this.layoutControlItem16.Width = 100;
			this.layoutControlItem16.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem92
			// 
			this.layoutControlItem92.Control = this.datainUpperFontBoldSwitchButton;
			this.layoutControlItem92.Height = 30;
			this.layoutControlItem92.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem92.Name = "layoutControlItem92";
			this.layoutControlItem92.Text = "太字";
			this.layoutControlItem92.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem92.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			// A fixed 160 px width with no Percent type, so the bold item stays narrow and the
			// unify item beside it takes the rest of the row.
			this.layoutControlItem92.Width = 160;
			// 
			// layoutControlItem149
			// 
			this.layoutControlItem149.Control = this.datainUpperArrangeFontButton;
			this.layoutControlItem149.Height = 30;
			this.layoutControlItem149.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem149.Name = "layoutControlItem149";
			// No label is shown; the button's own caption stands for it, so the button fills its
			// item.
			this.layoutControlItem149.TextVisible = false;
			this.layoutControlItem149.Width = 100;
			this.layoutControlItem149.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// datainMiddleLayoutGroup
			// 
			this.datainMiddleLayoutGroup.Appearance = DevComponents.DotNetBar.Layout.eGroupAppearance.FlatRight;
			this.datainMiddleLayoutGroup.CaptionStyle.Font = new System.Drawing.Font("メイリオ", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			// Same fixed 170 px height as the upper band, which keeps the middle band's positions
			// exactly one band lower.
			this.datainMiddleLayoutGroup.Height = 170;
			// Same item order as the upper band, so the middle band's rows line up the same way.
			this.datainMiddleLayoutGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutControlItem11,
            this.layoutControlItem161,
            this.layoutControlItem18,
            this.layoutControlItem93,
            this.layoutControlItem150});
			this.datainMiddleLayoutGroup.MinSize = new System.Drawing.Size(120, 32);
			this.datainMiddleLayoutGroup.Name = "datainMiddleLayoutGroup";
			this.datainMiddleLayoutGroup.Text = "中段";
			this.datainMiddleLayoutGroup.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
			this.datainMiddleLayoutGroup.Width = 100;
			this.datainMiddleLayoutGroup.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.datainMiddleStringTextBox;
			// Same 50 px height as the upper text row, for the two-line middle text box.
			this.layoutControlItem11.Height = 50;
			this.layoutControlItem11.MinSize = new System.Drawing.Size(120, 0);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Text = "文字";
			this.layoutControlItem11.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem11.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Near;
			this.layoutControlItem11.Width = 100;
			this.layoutControlItem11.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem161
			// 
			this.layoutControlItem161.Control = this.datainMiddleSuffixTextBox;
			this.layoutControlItem161.Height = 30;
			this.layoutControlItem161.MinSize = new System.Drawing.Size(120, 0);
			this.layoutControlItem161.Name = "layoutControlItem161";
			this.layoutControlItem161.Text = "添字";
			this.layoutControlItem161.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem161.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			this.layoutControlItem161.Width = 100;
			this.layoutControlItem161.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.datainMiddleFontComboBox;
			this.layoutControlItem18.Height = 30;
			this.layoutControlItem18.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Text = "フォント";
			this.layoutControlItem18.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem18.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			this.layoutControlItem18.Width = 100;
			this.layoutControlItem18.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem93
			// 
			this.layoutControlItem93.Control = this.datainMiddleFontBoldSwitchButton;
			this.layoutControlItem93.Height = 30;
			this.layoutControlItem93.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem93.Name = "layoutControlItem93";
			this.layoutControlItem93.Text = "太字";
			this.layoutControlItem93.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem93.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			// Fixed 160 px width, as in the upper band, so the middle unify button keeps its place
			// beside the switch.
			this.layoutControlItem93.Width = 160;
			// 
			// layoutControlItem150
			// 
			this.layoutControlItem150.Control = this.datainMiddleArrangeFontButton;
			this.layoutControlItem150.Height = 30;
			this.layoutControlItem150.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem150.Name = "layoutControlItem150";
			this.layoutControlItem150.TextVisible = false;
			this.layoutControlItem150.Width = 100;
			this.layoutControlItem150.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// datainLowerLayoutGroup
			// 
			this.datainLowerLayoutGroup.Appearance = DevComponents.DotNetBar.Layout.eGroupAppearance.FlatRight;
			this.datainLowerLayoutGroup.CaptionStyle.Font = new System.Drawing.Font("メイリオ", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			// The third 170 px band; the three bands together take 510 of the layout control's 769
			// px.
			this.datainLowerLayoutGroup.Height = 170;
			this.datainLowerLayoutGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutControlItem13,
            this.layoutControlItem164,
            this.layoutControlItem20,
            this.layoutControlItem94,
            this.layoutControlItem151});
			this.datainLowerLayoutGroup.MinSize = new System.Drawing.Size(120, 32);
			this.datainLowerLayoutGroup.Name = "datainLowerLayoutGroup";
			this.datainLowerLayoutGroup.Text = "下段";
			this.datainLowerLayoutGroup.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
			this.datainLowerLayoutGroup.Width = 100;
			this.datainLowerLayoutGroup.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.datainLowerStringTextBox;
			// 50 px for the two-line lower text box.
			this.layoutControlItem13.Height = 50;
			this.layoutControlItem13.MinSize = new System.Drawing.Size(120, 0);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Text = "文字";
			this.layoutControlItem13.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem13.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Near;
			this.layoutControlItem13.Width = 100;
			this.layoutControlItem13.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem164
			// 
			this.layoutControlItem164.Control = this.datainLowerSuffixTextBox;
			this.layoutControlItem164.Height = 30;
			this.layoutControlItem164.MinSize = new System.Drawing.Size(120, 0);
			this.layoutControlItem164.Name = "layoutControlItem164";
			this.layoutControlItem164.Text = "添字";
			this.layoutControlItem164.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem164.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			this.layoutControlItem164.Width = 100;
			this.layoutControlItem164.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem20
			// 
			this.layoutControlItem20.Control = this.datainLowerFontComboBox;
			this.layoutControlItem20.Height = 30;
			this.layoutControlItem20.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem20.Name = "layoutControlItem20";
			this.layoutControlItem20.Text = "フォント";
			this.layoutControlItem20.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem20.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			this.layoutControlItem20.Width = 100;
			this.layoutControlItem20.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem94
			// 
			this.layoutControlItem94.Control = this.datainLowerFontBoldSwitchButton;
			this.layoutControlItem94.Height = 30;
			this.layoutControlItem94.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem94.Name = "layoutControlItem94";
			this.layoutControlItem94.Text = "太字";
			this.layoutControlItem94.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem94.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			// Same fixed 160 px bold item width, so the lower unify button also starts at x = 168.
			this.layoutControlItem94.Width = 160;
			// 
			// layoutControlItem151
			// 
			this.layoutControlItem151.Control = this.datainLowerArrangeFontButton;
			this.layoutControlItem151.Height = 30;
			this.layoutControlItem151.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem151.Name = "layoutControlItem151";
			// Label hidden, as for the other unify buttons.
			this.layoutControlItem151.TextVisible = false;
			this.layoutControlItem151.Width = 100;
			this.layoutControlItem151.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// datainOtherLayoutGroup
			// 
			this.datainOtherLayoutGroup.Appearance = DevComponents.DotNetBar.Layout.eGroupAppearance.FlatRight;
			this.datainOtherLayoutGroup.CaptionStyle.Font = new System.Drawing.Font("メイリオ", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			// With Height 100 and Percent height this group takes all the vertical space left
			// after the three fixed bands.
			this.datainOtherLayoutGroup.Height = 100;
			this.datainOtherLayoutGroup.HeightType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// The items list the shared-settings rows top to bottom, each holding one control or
			// one slider panel.
			this.datainOtherLayoutGroup.Items.AddRange(new DevComponents.DotNetBar.Layout.LayoutItemBase[] {
            this.layoutControlItem61,
            this.layoutControlItem169,
            this.layoutControlItem208,
            this.layoutControlItem24,
            this.layoutControlItem53,
            this.layoutControlItem192,
            this.layoutControlItem58});
			this.datainOtherLayoutGroup.MinSize = new System.Drawing.Size(120, 32);
			this.datainOtherLayoutGroup.Name = "datainOtherLayoutGroup";
			this.datainOtherLayoutGroup.Text = "その他";
			this.datainOtherLayoutGroup.TextPosition = DevComponents.DotNetBar.Layout.eLayoutPosition.Left;
			this.datainOtherLayoutGroup.Width = 100;
			this.datainOtherLayoutGroup.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem61
			// 
			this.layoutControlItem61.Control = this.datainDatetimePatternComboBox;
			this.layoutControlItem61.Height = 30;
			this.layoutControlItem61.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem61.Name = "layoutControlItem61";
			this.layoutControlItem61.Text = "日付種類";
			this.layoutControlItem61.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem61.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			// A fixed width of 294 instead of a Percent width leaves room to the right of the date
			// pattern list, which is why its combo box is only 234 px wide.
			this.layoutControlItem61.Width = 294;
			// 
			// layoutControlItem169
			// 
			this.layoutControlItem169.Control = this.datainFrameComboBox;
			this.layoutControlItem169.Height = 30;
			this.layoutControlItem169.MinSize = new System.Drawing.Size(64, 18);
			this.layoutControlItem169.Name = "layoutControlItem169";
			this.layoutControlItem169.Text = "枠の型";
			this.layoutControlItem169.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem169.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			this.layoutControlItem169.Width = 100;
			this.layoutControlItem169.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem208
			// 
			this.layoutControlItem208.Control = this.panelEx29;
			// 36 px of height fits the 28 px slider panel, which is taller than the 24–25 px
			// single editors.
			this.layoutControlItem208.Height = 36;
			this.layoutControlItem208.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem208.Name = "layoutControlItem208";
			// The label means "corner radius", naming the slider pair in panelEx29.
			this.layoutControlItem208.Text = "角丸半径";
			this.layoutControlItem208.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			this.layoutControlItem208.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
			this.layoutControlItem208.Width = 100;
			this.layoutControlItem208.WidthType = DevComponents.DotNetBar.Layout.eLayoutSizeType.Percent;
			// 
			// layoutControlItem24
			// 
			this.layoutControlItem24.Control = this.datainColorPickerButton;
			// The colour row uses the standard 30 px height; the picker is capped at 80 px wide by
			// its own MaximumSize.
			this.layoutControlItem24.Height = 30;
			this.layoutControlItem24.MinSize = new System.Drawing.Size(32, 20);
			this.layoutControlItem24.Name = "layoutControlItem24";
			this.layoutControlItem24.Text = "色";
			this.layoutControlItem24.TextAlignment = DevComponents.DotNetBar.Layout.eTextAlignment.Far;
			// Far vertical alignment bottom-aligns the "colour" label with the picker button, as
			// for the other one-line rows.
			this.layoutControlItem24.TextLineAlignment = DevComponents.DotNetBar.Layout.eTextLineAlignment.Far;
		}


		#endregion
	}
}
