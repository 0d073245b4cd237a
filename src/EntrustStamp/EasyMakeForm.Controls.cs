/*
 * Turns the input controls on the form's tabs into a stamp entity and shows it on the preview
 * canvas, and keeps those controls and the preview in step. buildStampDrawItems reads the tab
 * selected in superTabControl1 and builds one of four stamp types from that tab's controls, using
 * the lineText and selectedFontName helpers. It then appends any transforms stored in the tab's
 * Tag and hands the result to the preview, leaving currentStampEntity and isEdited behind as
 * shared state. updateControls enables the corner-radius controls according to the frame choice,
 * keepPreviewAspect resizes the canvas, and SetFontComboBoxies fills the font lists that the font
 * helpers read back.
 */
namespace EntrustStamp
{
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class EasyMakeForm : Form
    {
        /// <summary>
        /// 選択中のタブの印鑑をコントロールの値から作り、プレビューに表示する
        /// </summary>
        private void buildStampDrawItems()
        {
            // When blockBuildStampDrawItems is true, the method returns before reading any
            // control, so currentStampEntity, the preview and isEdited stay as they were.
            if (blockBuildStampDrawItems) return;

            StampEntityBase stamp;
            // Tab index 0 to 3 selects the stamp type. Each type receives only the properties its
            // tab has controls for, so DataStamp gets no Direction or ClipFrame and UserStamp gets
            // no FrameFigure.
            switch (superTabControl1.SelectedTabIndex)
            {
                case 0:
                    // ClipFrame is the negation of the clip switch, whose row is labelled 枠外表示 on
                    // the tabs, so turning the switch on means no clipping. The rotation input's
                    // double Value is cast to float for LocalRotateDegree.
                    stamp = new MitomeStamp
                    {
                        Text = mitomeinStringTextBox.Text,
                        FontName = selectedFontName(mitomeinFontComboBox),
                        IsFontBold = mitomeinFontBoldSwitchButton.Value,
                        Direction = mitomeinDirectComboBox.SelectedIndex,
                        FrameFigure = mitomeinFrameComboBox.SelectedIndex,
                        FontRatio = mitomeinFontRatioInput.Value,
                        Col = mitomeinColorPickerButton.SelectedColor,
                        Thickness = mitomeinFrameWidthDoubleInput.Value,
                        Blur = mitomeinHoarseIntegerInput.Value,
                        IsOutlined = mitomeinOutlinedSwitchButton.Value,
                        ClipFrame = !mitomeinClipFrameSwitchButton.Value,
                        LocalRotateDegree = (float)mitomeinRotationDoubleInput.Value,
                    };
                    break;
                case 1:
                    // Each of the three lines goes through lineText, so a line whose date button
                    // is checked stores the date macro instead of its typed text. The suffix boxes
                    // are copied exactly as typed.
                    stamp = new DataStamp
                    {
                        Text = lineText(datainUpperStringTextBox),
                        FontName = selectedFontName(datainUpperFontComboBox),
                        IsFontBold = datainUpperFontBoldSwitchButton.Value,
                        MiddleText = lineText(datainMiddleStringTextBox),
                        MiddleFontName = selectedFontName(datainMiddleFontComboBox),
                        IsMiddleFontBold = datainMiddleFontBoldSwitchButton.Value,
                        LowerText = lineText(datainLowerStringTextBox),
                        LowerFontName = selectedFontName(datainLowerFontComboBox),
                        IsLowerFontBold = datainLowerFontBoldSwitchButton.Value,
                        UpperSuffix = datainUpperSuffixTextBox.Text,
                        MiddleSuffix = datainMiddleSuffixTextBox.Text,
                        LowerSuffix = datainLowerSuffixTextBox.Text,
                        DatetimePattern = datainDatetimePatternComboBox.SelectedIndex,
                        FrameFigure = datainFrameComboBox.SelectedIndex,
                        FrameCornerRadius = datainFrameCornerRadiusDoubleInput.Value,
                        Col = datainColorPickerButton.SelectedColor,
                        Thickness = datainFrameWidthDoubleInput.Value,
                        Blur = datainHoarseIntegerInput.Value,
                        IsOutlined = datainOutlinedSwitchButton.Value,
                    };
                    break;
                case 2:
                    stamp = new BusinessStamp
                    {
                        Text = businessinStringTextBox.Text,
                        FontName = selectedFontName(businessinFontComboBox),
                        IsFontBold = businessinFontBoldSwitchButton.Value,
                        Direction = businessinDirectComboBox.SelectedIndex,
                        FrameFigure = businessinFrameComboBox.SelectedIndex,
                        FontRatio = businessinFontRatioIntegerInput.Value,
                        StretchText = businessinTextStretchCheckBox.Checked,
                        FrameCornerRadius = businessinFrameCornerRadiusDoubleInput.Value,
                        Col = businessinColorPickerButton.SelectedColor,
                        Thickness = businessinFrameWidthDoubleInput.Value,
                        Blur = businessinHoarseIntegerInput.Value,
                        IsOutlined = businessinOutlinedSwitchButton.Value,
                        ClipFrame = !businessinClipFrameSwitchButton.Value,
                    };
                    break;
                case 3:
                    stamp = new UserStamp
                    {
                        Text = userinStringTextBox.Text,
                        FontName = selectedFontName(userinFontComboBox),
                        IsFontBold = userinFontBoldSwitchButton.Value,
                        Direction = userinDirectComboBox.SelectedIndex,
                        FontRatio = userinFontRatioIntegerInput.Value,
                        StretchText = userinTextStretchCheckBox.Checked,
                        FrameCornerRadius = userinFrameCornerRadiusDoubleInput.Value,
                        Col = userinColorPickerButton.SelectedColor,
                        Thickness = userinFrameWidthDoubleInput.Value,
                        Blur = userinHoarseIntegerInput.Value,
                        IsOutlined = userinOutlinedSwitchButton.Value,
                        ClipFrame = !userinClipFrameSwitchButton.Value,
                    };
                    break;
                // Any other index returns without building a stamp and without touching
                // currentStampEntity, the preview or isEdited.
                default:
                    return;
            }

            //詳細編集の変形を引き継ぐ
            if (superTabControl1.SelectedTab.Tag is List<StampEntityBase.StampTransform> transforms)
            {
                // A transform list stored on the selected tab's Tag is appended to the new stamp,
                // so transforms from detailed editing survive a rebuild from the controls. A Tag
                // of any other type, or a null Tag, adds nothing.
                stamp.Transforms.AddRange(transforms);
            }

            // The new entity replaces the previous one before its draw elements are handed to the
            // canvas. isEdited is set only on this path, after a stamp was actually built.
            currentStampEntity = stamp;
            stampPreviewCanvas.SetDrawItems(MainForm.Form.BuildDrawElement(currentStampEntity, false));
            isEdited = true;
        }

        /// <summary> 今日の日付ボタンが押されていれば日付マクロ、でなければ入力文字 </summary>
        private static string lineText(TextBoxX textBox)
        {
            // The check state of the text box's custom button decides between the macro constant
            // and the typed text; the typed text is ignored while the button is checked.
            return textBox.ButtonCustom.Checked ? DataStamp.TODAY_DATETIME_MACRO : textBox.Text;
        }

        private static string selectedFontName(ComboBoxEx comboBox)
        {
            // Returns an empty string when nothing is selected or the selected item is not a
            // ComboItem, for example right after SetFontComboBoxies has cleared the items.
            return (comboBox.SelectedItem as ComboItem)?.FontName ?? "";
        }

        /// <summary>
        /// 枠の型で使わないコントロールを無効にする（角の半径は角丸の枠だけ）
        /// </summary>
        private void updateControls()
        {
            // The data tab enables its corner-radius slider and input only at frame index 2, while
            // the business tab does so only at index 0. Each slider and its input are always
            // switched together.
            bool dataRound = datainFrameComboBox.SelectedIndex == 2;
            datainFrameCornerRadiusSlider.Enabled = datainFrameCornerRadiusDoubleInput.Enabled = dataRound;
            bool businessSquare = businessinFrameComboBox.SelectedIndex == 0;
            businessinFrameCornerRadiusSlider.Enabled = businessinFrameCornerRadiusDoubleInput.Enabled = businessSquare;
        }

        /// <summary>
        /// リサイズ時にプレビューの縦横比を保ち、倍率を合わせる
        /// </summary>
        private void keepPreviewAspect()
        {
            // The width is the smaller of the current width and the width the current height
            // allows, and the height follows from it. With a fixedAspect of 1.5 and a 300 by 100
            // canvas, min(300, 150) = 150, so the size becomes 150 by 100.
            int width = Math.Min(stampPreviewCanvas.Width, (int)(stampPreviewCanvas.Height * fixedAspect));
            stampPreviewCanvas.Size = new System.Drawing.Size(width, (int)(width / fixedAspect));
            UpdatePreviewZoomFactor();
        }

        /// <summary>
        /// インストールされたフォントでフォントコンボボックスを作る
        /// </summary>
        private void SetFontComboBoxies()
        {
            // Blocks the calling thread until fontReadTask has finished, so that
            // systemFontComboBoxItems is read only after the task is complete.
            fontReadTask.Wait();
            fontComboItems.Clear();
            fontComboItems.AddRange(systemFontComboBoxItems);
            // All six font boxes get the same list of items. Clearing Items drops each box's
            // selection, so selectedFontName returns an empty string for them until a font is
            // chosen again.
            foreach (var comboBox in new[] { mitomeinFontComboBox, datainUpperFontComboBox, datainMiddleFontComboBox, datainLowerFontComboBox, businessinFontComboBox, userinFontComboBox })
            {
                comboBox.Items.Clear();
                comboBox.Items.AddRange(fontComboItems.ToArray());
            }
        }
    }
}
