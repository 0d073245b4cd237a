/*
 * Sets up a stamp-making window with four editing tabs and a live preview, and asks for
 * confirmation before closing with unsaved edits. The constructor fills the direction, frame,
 * date-pattern and font lists and sets default values. It then attaches handlers so that almost
 * every edit calls buildStampDrawItems to redraw the preview. Paired controls (a numeric input and
 * its slider, or the rotation knob and its input) copy values to each other, with the shared
 * controlBlock flag stopping them from bouncing back and forth. blockBuildStampDrawItems is raised
 * around multi-control updates. The isEdited flag is cleared on Load and by the register button,
 * and OnFormClosing reads it to decide whether to ask the user.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EntrustStamp
{

    public partial class EasyMakeForm : Form
    {

        //最初からある要素
        protected List<DevComponents.Editors.ComboItem> fontComboItems = new List<DevComponents.Editors.ComboItem>();
        /// <summary>
        /// Second font list, kept apart from fontComboItems. The default-font lookup below searches
        /// only fontComboItems, and this list is not read anywhere in this constructor.
        /// </summary>
        protected List<DevComponents.Editors.ComboItem> fontComboItemsForSign = new List<DevComponents.Editors.ComboItem>();
        /// <summary>
        /// Starts at 1.0 and is replaced in the constructor by the preview canvas's width divided
        /// by its height, measured right after InitializeComponent. For example, a 400×300 canvas
        /// gives 1.333. keepPreviewAspect runs on every SizeChanged and once at the end of the
        /// constructor.
        /// </summary>
        protected float fixedAspect = 1.0f;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EasyMakeForm()
        {

            //初期化
            this.InitializeComponent();
            
            //比率を取る（アスペクト比を固定したい場合に使う)
            fixedAspect = (float)stampPreviewCanvas.Width / (float)stampPreviewCanvas.Height;
            //リサイズ時に縦横比を固定
            this.SizeChanged += (o, e) => { keepPreviewAspect(); };
            //ロードイベントでフラグを降ろす
            this.Load += (o, e) => { this.isEdited = false; };

            //データ印用の本日付ボタン制御
            Action<DevComponents.DotNetBar.Controls.TextBoxX> setTodayTextBox = textBox =>
            {
                //子が押されたときのイベントを追加
                textBox.ButtonCustomClick += (o, e) =>
                {
                    //ステータスを反対にして
                    textBox.ButtonCustom.Checked = !textBox.ButtonCustom.Checked;
                    //ステータスによっていろいろ反対にする
                    if (textBox.ButtonCustom.Checked)
                    {
                        //押されたときの処理から反対の作業をさせる
                        textBox.ButtonCustom.Text = "今日の\n日付を解除";
                        // The typed text is stored in Tag before the box is cleared, so that
                        // unchecking the button can bring it back. The empty box then shows only
                        // the watermark, and the read-only state stops typing while the date mode
                        // is on.
                        textBox.Tag = textBox.Text;
                        textBox.Text = "";
                        textBox.WatermarkText = "今日の日付になります";
                        // After the box becomes read-only, a TAB keystroke is sent to move focus
                        // away from it, which gives the user a visible reaction to the click.
                        textBox.ReadOnly = true;
                        //フォーカスを変えてリアクションをとる
                        System.Windows.Forms.SendKeys.Send("{TAB}");
                    }
                    else
                    {
                        textBox.ButtonCustom.Text = "今日の\n日付にする";
                        // Restores the text saved in Tag when date mode was turned on. If Tag was
                        // never set, the box is left empty instead of throwing on a null.
                        textBox.Text = textBox.Tag == null ? "" : textBox.Tag.ToString();
                        textBox.WatermarkText = "改行ができます";
                        textBox.ReadOnly = false;
                    }
                    //できたものを表示させる
                    buildStampDrawItems();
                };
            };



            //向きコンボボックスの追加方法
            Action<DevComponents.DotNetBar.Controls.ComboBoxEx, bool> setDirectComboBox = (comboBox, simpleVertical) =>
            {
                // Every direction list starts with the vertical entry at index 0. With
                // simpleVertical true the list gets one plain horizontal entry (two items in
                // total). Otherwise it gets left-to-right and right-to-left horizontal entries
                // (three items). A given index can therefore mean different things in different
                // combo boxes.
                comboBox.Items.Add("縦");
                if (simpleVertical)
                {
                    comboBox.Items.Add("横");
                    return;
                }
                comboBox.Items.Add("横（左から右）");
                comboBox.Items.Add("横（右から左）");
            };



            //
            //トップの処理
            //


            //ここでフォントリストを作る
            float xdpiRatio, ydpiRatio;
            // Gets the form's horizontal and vertical DPI scale factors, so that the fixed tab
            // size set next grows with the display scaling instead of staying at raw pixel values.
            MainForm.GetDPIRatio(this, out xdpiRatio, out ydpiRatio);
            // The base 180×58 tab size is multiplied by each ratio and truncated to int. For
            // example, ratios of 1.5 give 270×87, and 1.25 gives 225×72.
            superTabControl1.FixedTabSize = new Size((int)(180f * xdpiRatio), (int)(58f * ydpiRatio));
            //フォントを通常リストと印鑑(記号ナド)専用リスト
            SetFontComboBoxies();

            //************印影ウィザードのデータ印
            //上印のための、本日付を設置するイベントを追加する
            setTodayTextBox(datainUpperStringTextBox);
            //中印のための、本日付を設置するイベントを追加する
            setTodayTextBox(datainMiddleStringTextBox);
            //下印のための、本日付を設置するイベントを追加する
            setTodayTextBox(datainLowerStringTextBox);
            //ここで日付を中印に入れとく
            datainMiddleStringTextBox.PerformButtonCustomClick();


            //日付パターンのボックスに要素を追加
            for (int i = 0; i < 11; i++)
            {
                // Indices 0 through 10 are passed to DataStamp.GetDatetimeString, so the list
                // holds eleven entries in that order. The position selected in this combo box is
                // the pattern number for that helper.
                datainDatetimePatternComboBox.Items.Add(DataStamp.GetDatetimeString(i));
            }
            // Picks pattern 0 as the default. This happens before the SelectedValueChanged handler
            // is attached further down, so it does not trigger a rebuild here.
            datainDatetimePatternComboBox.SelectedIndex = 0;

            //向きを設定
            setDirectComboBox(mitomeinDirectComboBox, false);
            // The business and user stamps get the short two-item list (vertical, horizontal).
            // Only the mitomein list has the two horizontal directions.
            setDirectComboBox(businessinDirectComboBox, true);
            setDirectComboBox(userinDirectComboBox, true);

            //枠を設定
            mitomeinFrameComboBox.Items.Add("丸型");
            mitomeinFrameComboBox.Items.Add("小判型");
            datainFrameComboBox.Items.Add("丸型");
            datainFrameComboBox.Items.Add("角型");
            datainFrameComboBox.Items.Add("角丸型");
            businessinFrameComboBox.Items.Add("角型");
            businessinFrameComboBox.Items.Add("丸型");


            //向きはデフォルトで表示
            mitomeinDirectComboBox.SelectedIndex = 0;
            businessinDirectComboBox.SelectedIndex = 0;
            // Index 1 in the two-item list built for userinDirectComboBox is the plain horizontal
            // entry, so this stamp starts horizontal while the others start vertical.
            userinDirectComboBox.SelectedIndex = 1;
            //見つかったメイリオのインデックスを保管する
            int meiriodefaultindex = fontComboItems.FindIndex(ci => ci.Text == "メイリオ");
            // FindIndex returns -1 when no item has that exact text. The index falls back to 0 so
            // that the SelectedIndex assignments below always get a valid position.
            if (meiriodefaultindex < 0) meiriodefaultindex = 0;
            //枠は決め打ち
            mitomeinFrameComboBox.SelectedIndex = 0;
            //フォントはメイリオにする
            mitomeinFontComboBox.SelectedIndex = meiriodefaultindex;

            // A chained assignment runs right to left: the lower combo is set first, then the
            // middle, then the upper, all to the same index. The index comes from fontComboItems,
            // so it picks the intended font only if these combo boxes list their fonts in that
            // same order.
            datainUpperFontComboBox.SelectedIndex = datainMiddleFontComboBox.SelectedIndex =
            datainLowerFontComboBox.SelectedIndex = meiriodefaultindex;   //これが肝
            datainFrameComboBox.SelectedIndex = 0;

            // The business and user font boxes get the same default position. Their
            // SelectedIndexChanged handlers are not attached yet, so these assignments do not
            // redraw.
            businessinFontComboBox.SelectedIndex = meiriodefaultindex;
            businessinFrameComboBox.SelectedIndex = 0;
            userinFontComboBox.SelectedIndex = meiriodefaultindex;

            //色は決め打ち
            mitomeinColorPickerButton.SelectedColor = INIT_STAMP_COLOR;
            // All four stamp types share the INIT_STAMP_COLOR starting color. The
            // SelectedColorChanged handlers are attached later, so no redraw happens here.
            datainColorPickerButton.SelectedColor = INIT_STAMP_COLOR;
            businessinColorPickerButton.SelectedColor = INIT_STAMP_COLOR;
            userinColorPickerButton.SelectedColor = INIT_STAMP_COLOR;

            //スライダ系はとりあえず0
            mitomeinRotationDoubleInput.Value = 0;
            // Roughness starts at 0 on every tab. Only the numeric inputs are set here; their
            // handlers that copy into the sliders are attached later, so the sliders are not
            // updated by these lines.
            mitomeinHoarseIntegerInput.Value = 0;
            datainHoarseIntegerInput.Value = 0;
            businessinHoarseIntegerInput.Value = 0;
            userinHoarseIntegerInput.Value = 0;

            //初期化できたので作る
            buildStampDrawItems();



            //
            //御認印編集の処理
            //

            //更新
            mitomeinStringTextBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            // Handlers are attached only after every default above is in place, so setting the
            // defaults did not cause one redraw per control. The single explicit
            // buildStampDrawItems call before this block produces the first preview. The middle
            // date box is the exception: its handler was attached earlier, and its
            // PerformButtonCustomClick already triggers a rebuild.
            mitomeinDirectComboBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            mitomeinFrameComboBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            mitomeinFontComboBox.SelectedIndexChanged += (o, e) => { buildStampDrawItems(); };
            //太字にすると枠も太くするＦｘ宣言
            mitomeinFontBoldSwitchButton.ValueChanged += (o, e) =>
            {
                //制御
                if (blockBuildStampDrawItems) return;
                // The flag makes a re-entrant call return right away. It stays raised while the
                // frame width is changed below, and it is lowered before the final rebuild.
                blockBuildStampDrawItems = true;
                //太字にしたら枠を増やす
                double addnum = mitomeinFontBoldSwitchButton.Value ? 2.0 : -2.0;
                // Turning bold on adds 2.0 to the frame width and turning it off subtracts 2.0, so
                // a toggle on then off returns to the starting width. For example, 3.0 becomes 5.0
                // and then 3.0 again. The width input's own ValueChanged handler also runs from
                // this assignment.
                mitomeinFrameWidthDoubleInput.Value += addnum;
                //スライダーに値を代入
                mitomeinFrameWidthSlider.Value = (int)(mitomeinFrameWidthDoubleInput.Value * 100.0);
                //制御
                blockBuildStampDrawItems = false;

                // A single rebuild after the frame width and slider have both been updated and the
                // flag has been lowered.
                buildStampDrawItems();
            };
            //啓の文字倍率sliderとNumericを接続
            mitomeinFontRatioInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                // controlBlock is shared by every paired control on all tabs. While one handler
                // copies a value into its partner, the partner's handler sees the flag and
                // returns. This prevents an endless back-and-forth and gives exactly one rebuild
                // per user change. The flag must be lowered before buildStampDrawItems runs.
                controlBlock = true;

                mitomeinFontRatioSlider.Value = mitomeinFontRatioInput.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            mitomeinFontRatioSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                mitomeinFontRatioInput.Value = mitomeinFontRatioSlider.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //色を接続
            mitomeinColorPickerButton.SelectedColorChanged += (o, e) => { buildStampDrawItems(); };
            //枠の太さを接続
            mitomeinFrameWidthDoubleInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                // The slider holds the width as an integer in hundredths. For example, 2.5 becomes
                // 250. Any precision finer than 0.01 is truncated by the int cast, so 2.557
                // becomes 255.
                mitomeinFrameWidthSlider.Value = (int)(mitomeinFrameWidthDoubleInput.Value * 100.0);

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            mitomeinFrameWidthSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                // The reverse conversion divides by 100.0 so that the result is a double. For
                // example, a slider value of 250 gives 2.5, while integer division would have lost
                // the fraction.
                mitomeinFrameWidthDoubleInput.Value = mitomeinFrameWidthSlider.Value / 100.0;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //かすれを接続
            mitomeinHoarseIntegerInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                // Roughness is copied as-is in both directions with no scaling, unlike frame width
                // and corner radius.
                mitomeinHoarseSlider.Value = mitomeinHoarseIntegerInput.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            mitomeinHoarseSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                mitomeinHoarseIntegerInput.Value = mitomeinHoarseSlider.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //書式アウトラインスイッチ
            mitomeinOutlinedSwitchButton.ValueChanged += (o, e) =>
            {
                buildStampDrawItems();
            };
            //はみ出し切り取りスイッチ
            mitomeinClipFrameSwitchButton.ValueChanged += (o, e) =>
            {
                buildStampDrawItems();
            };
            //回転つまみ
            mitomeinRotationKnob.UVChanging += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                // UVChanging fires while the knob is being dragged, so the numeric rotation value
                // and the preview follow the drag continuously. The knob's Degree is written into
                // the numeric input.
                mitomeinRotationDoubleInput.Value = mitomeinRotationKnob.Degree;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            mitomeinRotationDoubleInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;
                
                // The reverse path narrows the double value to float for SetUVFromDegree.
                // controlBlock keeps the knob's own UVChanging handler from writing the value
                // back.
                mitomeinRotationKnob.SetUVFromDegree((float)mitomeinRotationDoubleInput.Value);

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };


            //
            //印影ウィザードデータ印編集の処理
            //

            //本文変更で更新
            datainUpperStringTextBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            // For the date stamp, each of the three lines has its own text, font, bold and suffix
            // controls, and all of them trigger a rebuild directly.
            datainUpperFontComboBox.SelectedIndexChanged += (o, e) => { buildStampDrawItems(); };
            datainUpperFontBoldSwitchButton.ValueChanged += (o, e) => { buildStampDrawItems(); };
            //本文編集：「すべての行のフォントを上行と同じにする宣言」
            datainUpperArrangeFontButton.Click += (o, e) =>
            {
                // blockBuildStampDrawItems is raised while up to four controls change. Each of
                // those controls has a handler that calls buildStampDrawItems, and one explicit
                // rebuild follows once the flag is lowered.
                blockBuildStampDrawItems = true;
                // Copies the upper line's font and bold setting to the middle and lower lines. In
                // each chained assignment the lower control is set first and the middle control
                // second.
                datainMiddleFontComboBox.SelectedIndex = datainLowerFontComboBox.SelectedIndex = datainUpperFontComboBox.SelectedIndex;
                datainMiddleFontBoldSwitchButton.Value = datainLowerFontBoldSwitchButton.Value = datainUpperFontBoldSwitchButton.Value;
                blockBuildStampDrawItems = false;
                buildStampDrawItems(); 
            };
            datainUpperSuffixTextBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            datainMiddleStringTextBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            datainMiddleFontComboBox.SelectedIndexChanged += (o, e) => { buildStampDrawItems(); };
            datainMiddleFontBoldSwitchButton.ValueChanged += (o, e) => { buildStampDrawItems(); };
            datainMiddleFontBoldSwitchButton.ValueChanged += (o, e) => { buildStampDrawItems(); };
            //すべてを中行のフォントにそろえる
            datainMiddleArrangeFontButton.Click += (o, e) =>
            {
                blockBuildStampDrawItems = true;
                // Same as the upper-line button, but with the middle line as the source.
                datainUpperFontComboBox.SelectedIndex = datainLowerFontComboBox.SelectedIndex = datainMiddleFontComboBox.SelectedIndex;
                datainUpperFontBoldSwitchButton.Value = datainLowerFontBoldSwitchButton.Value = datainMiddleFontBoldSwitchButton.Value;
                blockBuildStampDrawItems = false;
                buildStampDrawItems();
            };
            datainMiddleSuffixTextBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            datainLowerStringTextBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            datainLowerFontComboBox.SelectedIndexChanged += (o, e) => { buildStampDrawItems(); };
            datainLowerFontBoldSwitchButton.ValueChanged += (o, e) => { buildStampDrawItems(); };
            //ラストはすべて下行に
            datainLowerArrangeFontButton.Click += (o, e) =>
            {
                blockBuildStampDrawItems = true;
                // Same as the upper-line button, but with the lower line as the source.
                datainUpperFontComboBox.SelectedIndex = datainMiddleFontComboBox.SelectedIndex = datainLowerFontComboBox.SelectedIndex;
                datainUpperFontBoldSwitchButton.Value = datainMiddleFontBoldSwitchButton.Value = datainLowerFontBoldSwitchButton.Value;
                blockBuildStampDrawItems = false;
                buildStampDrawItems();
            };
            datainLowerSuffixTextBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            //枠角丸：sizer接続
            datainFrameCornerRadiusDoubleInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                // Corner radius uses the same hundredths scale as frame width. For example, 0.35
                // becomes 35 on the slider and 35 becomes 0.35 again.
                datainFrameCornerRadiusSlider.Value = (int)(datainFrameCornerRadiusDoubleInput.Value * 100.0);

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            datainFrameCornerRadiusSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                datainFrameCornerRadiusDoubleInput.Value = datainFrameCornerRadiusSlider.Value / 100.0;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //色
            datainColorPickerButton.SelectedColorChanged += (o, e) => { buildStampDrawItems(); };
            //枠線の太さ
            datainFrameWidthDoubleInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                datainFrameWidthSlider.Value = (int)(datainFrameWidthDoubleInput.Value * 100.0);

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            datainFrameWidthSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                datainFrameWidthDoubleInput.Value = datainFrameWidthSlider.Value / 100.0;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //かすれ
            datainHoarseIntegerInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                datainHoarseSlider.Value = datainHoarseIntegerInput.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            datainHoarseSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                datainHoarseIntegerInput.Value = datainHoarseSlider.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //「書式で表現する丸数字、丸アルファベット処理」Sw
            datainOutlinedSwitchButton.ValueChanged += (o, e) =>
            {
                buildStampDrawItems();
            };
            // Changing the date pattern only redraws. The selected index is the pattern number
            // that filled this list.
            datainDatetimePatternComboBox.SelectedValueChanged += (o, e) => { buildStampDrawItems(); };
            //データ印パターン：丸印１に切り替えたときにはすべてのコントロールがそのモードになる
            datainFrameComboBox.SelectedValueChanged += (o, e) =>
            {
                // updateControls runs before the rebuild, because the frame choice changes which
                // controls apply, and the control state should be settled before the preview is
                // built from it.
                updateControls();
                buildStampDrawItems();
            };


            //
            //実務印（角印、長角印）編集処理
            //
            //文字を本文に入力で更新
            businessinStringTextBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            //指定向きの変更で更新
            businessinDirectComboBox.SelectedIndexChanged += (o, e) => { buildStampDrawItems(); };
            // The business stamp reacts to the frame's TextChanged rather than
            // SelectedValueChanged. It follows the same order: update the controls first, then
            // rebuild.
            businessinFrameComboBox.TextChanged += (o, e) =>
            {
                updateControls();
                buildStampDrawItems();
            };
            //フォント変更で更新
            businessinFontComboBox.SelectedIndexChanged += (o, e) => { buildStampDrawItems(); };
            //太字スイッチに枠も太くしたり...
            businessinFontBoldSwitchButton.ValueChanged += (o, e) =>
            {
                //制御
                if (blockBuildStampDrawItems) return;
                blockBuildStampDrawItems = true;
                //太字にしたら枠を増やす
                double addnum = businessinFontBoldSwitchButton.Value ? 2.0 : -2.0;
                // Same bold-to-frame-width coupling as the mitomein tab: plus or minus 2.0 on the
                // width, the slider set to the width times 100, and one rebuild at the end.
                businessinFrameWidthDoubleInput.Value += addnum;
                //スライダーに値を代入
                businessinFrameWidthSlider.Value = (int)(businessinFrameWidthDoubleInput.Value * 100.0);
                //制御
                blockBuildStampDrawItems = false;

                buildStampDrawItems();
            };
            //﨟の倍率コンロトール
            businessinFontRatioSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                // The font ratio slider and integer input swap values directly with no scaling,
                // guarded by the shared controlBlock flag.
                controlBlock = true;
                
                //同期
                businessinFontRatioIntegerInput.Value = businessinFontRatioSlider.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            businessinFontRatioIntegerInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                businessinFontRatioSlider.Value = businessinFontRatioIntegerInput.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //枠角丸
            businessinFrameCornerRadiusDoubleInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                // Business corner radius uses the same ×100 slider scale as the other tabs.
                controlBlock = true;

                //同期
                businessinFrameCornerRadiusSlider.Value = (int)(businessinFrameCornerRadiusDoubleInput.Value * 100.0);
                
                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            businessinFrameCornerRadiusSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                businessinFrameCornerRadiusDoubleInput.Value = businessinFrameCornerRadiusSlider.Value / 100.0;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //色
            businessinColorPickerButton.SelectedColorChanged += (o, e) => { buildStampDrawItems(); };
            //枠線の太さ
            businessinFrameWidthDoubleInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                businessinFrameWidthSlider.Value = (int)(businessinFrameWidthDoubleInput.Value * 100.0);

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            businessinFrameWidthSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                businessinFrameWidthDoubleInput.Value = businessinFrameWidthSlider.Value / 100.0;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //かすれ
            businessinHoarseIntegerInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                businessinHoarseSlider.Value = businessinHoarseIntegerInput.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            businessinHoarseSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                businessinHoarseIntegerInput.Value = businessinHoarseSlider.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //書式で表現する丸数字、丸アルファベット処理」Sw
            businessinOutlinedSwitchButton.ValueChanged += (o, e) =>
            {
                buildStampDrawItems();
            };
            //校正フレームスイッチ
            businessinClipFrameSwitchButton.ValueChanged += (o, e) =>
            {
                buildStampDrawItems();
            };
            //文字をフレーム内で均等
            businessinTextStretchCheckBox.CheckedChanged += (o, e) =>
            {
                buildStampDrawItems();
            };



            //
            //特殊印（ギザギザ印）編集処理
            //
            //本文で更新
            userinStringTextBox.TextChanged += (o, e) => { buildStampDrawItems(); };
            //向き
            userinDirectComboBox.SelectedIndexChanged += (o, e) => { buildStampDrawItems(); };
            //フォント
            userinFontComboBox.SelectedIndexChanged += (o, e) => { buildStampDrawItems(); };
            //太字＿枠の太さを追従
            userinFontBoldSwitchButton.ValueChanged += (o, e) =>
            {
                //制御
                if (blockBuildStampDrawItems) return;
                blockBuildStampDrawItems = true;
                //太字にしたら枠を増やす
                double addnum = userinFontBoldSwitchButton.Value ? 2.0 : -2.0;
                // The user stamp repeats the same bold coupling. For example, a width of 4.0
                // becomes 6.0 with the slider at 600.
                userinFrameWidthDoubleInput.Value += addnum;
                //スライダーに値を代入
                userinFrameWidthSlider.Value = (int)(userinFrameWidthDoubleInput.Value * 100.0);
                //制御
                blockBuildStampDrawItems = false;

                buildStampDrawItems();
            };
            //啓の文字倍率sliderとNumericを接続
            userinFontRatioIntegerInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                userinFontRatioSlider.Value = userinFontRatioIntegerInput.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            userinFontRatioSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                userinFontRatioIntegerInput.Value = userinFontRatioSlider.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //枠角丸
            userinFrameCornerRadiusDoubleInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                userinFrameCornerRadiusSlider.Value = (int)(userinFrameCornerRadiusDoubleInput.Value * 100.0);

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            userinFrameCornerRadiusSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                userinFrameCornerRadiusDoubleInput.Value = userinFrameCornerRadiusSlider.Value / 100.0;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //色
            userinColorPickerButton.SelectedColorChanged += (o, e) => { buildStampDrawItems(); };
            //枠線の太さ
            userinFrameWidthDoubleInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                userinFrameWidthSlider.Value = (int)(userinFrameWidthDoubleInput.Value * 100.0);

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            userinFrameWidthSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                userinFrameWidthDoubleInput.Value = userinFrameWidthSlider.Value / 100.0;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //かすれ
            userinHoarseIntegerInput.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                userinHoarseSlider.Value = userinHoarseIntegerInput.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            userinHoarseSlider.ValueChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                controlBlock = true;

                //同期
                userinHoarseIntegerInput.Value = userinHoarseSlider.Value;

                //制御
                controlBlock = false;

                buildStampDrawItems();
            };
            //「書式で表現する丸数字、丸アルファベット処理」Sw
            userinOutlinedSwitchButton.ValueChanged += (o, e) =>
            {
                buildStampDrawItems();
            };
            //校正フレームスイッチ
            userinClipFrameSwitchButton.ValueChanged += (o, e) =>
            {
                buildStampDrawItems();
            };
            //文字をフレーム内で均等
            userinTextStretchCheckBox.CheckedChanged += (o, e) =>
            {
                buildStampDrawItems();
            };


            //
            //新規作成用のタブ操作に関する処理
            //

            // New buttonコントロールの制御
            superTabControl1.SelectedTabChanging += (o, e) =>
            {
                // When controlBlock is raised, the tab change is let through unchecked. Otherwise
                // only tabs at positions 0 through 3 are allowed. IndexOf returns -1 for a tab not
                // in the collection, which the lower bound also catches.
                if (controlBlock) return;
                //操作先のインデックスを取る
                int operatenewindex = superTabControl1.Tabs.IndexOf(e.NewValue);
                //条件に合わなければキャンセル
                if (operatenewindex >= 4 || operatenewindex < 0)
                {
                    // The change is cancelled before the dialog opens, so the current tab stays
                    // selected whatever the user does in PromptForm.
                    e.Cancel = true;
                    PromptForm pform = new PromptForm() { StartPosition = FormStartPosition.CenterScreen };
                    pform.ShowDialog();
                    return;
                }
            };
            // Switching tabs rebuilds the preview from the newly active tab's controls, unless
            // controlBlock is raised.
            superTabControl1.SelectedTabChanged += (o, e) =>
            {
                //制御
                if (controlBlock) return;
                //タブが変更されたので再描画する
                buildStampDrawItems();
            };


            //表示領域
            stampPreviewCanvas.Paint += (o, e) =>
            {
                // Each paint draws a checkerboard sized to the canvas's current width and height,
                // with cell size CHECKER_EDGE, starting at the origin.
                MainForm.DrawChecker(e.Graphics, stampPreviewCanvas.Width, stampPreviewCanvas.Height, CHECKER_EDGE, 0, 0);
            };

            //詳細の編集処理

            detailEditButton.Click += (o, e) =>
            {

                //フォームの生成＋返り値の決定＋合成
                using (EditStampForm eform = new EditStampForm(currentStampEntity)
                { StartPosition = FormStartPosition.CenterScreen })
                if(eform.ShowDialog() == DialogResult.OK)
                {
                    //この作法でしかできない
                    List<StampEntityBase.StampTransform> transforms = eform.GetTransforms();
                    //EasyMakeではドロップされた画像は編集不可能ので...
                    currentStampEntity.Transforms.Clear();
                    // The using block disposes the edit form once it closes. On OK, the entity's
                    // transforms are cleared and replaced with the list the dialog returns. The
                    // preview is then rebuilt from the entity with BuildDrawElement(…, false) and
                    // invalidated so it repaints.
                    transforms.ForEach(transform =>
                    {
                        currentStampEntity.Transforms.Add(transform);
                    });
                    //一部切り出して再構成
                    stampPreviewCanvas.SetDrawItems(MainForm.Form.BuildDrawElement(currentStampEntity, false));
                    //再描画
                    stampPreviewCanvas.Invalidate();

                    //保存時のためにフォームに保存する。ここ独自
                    //保存ファイルがあって、ここに保存されていると、プレビューを切り替えたときに
                    //こちらの保存情報を参照されるので無問題
                    //ファイル保存を起動させない
                    if (currentStampEntity.RelatedFilePath.Length > 0) return;
                    // When the entity has a related file path, the handler returns before this
                    // line, so nothing is stored on the tab. Only an entity with an empty path
                    // gets the transform list stored in the selected tab's Tag.
                    superTabControl1.SelectedTab.Tag = transforms;

                }
            };

            //新規作成
            registStampButton.Click += (o, e) =>
            {
                //更新か...
                buildStampDrawItems();
                //フラグを降ろす
                this.isEdited = false;
            };


            //コントロールの展開等を必要とする
            updateControls();
            //リサイズ時に縦横比を固定
            keepPreviewAspect();
        }




        /// <summary>
        /// フォームを閉じようとしたときに、編集を破棄するかのダイアログを出すこと
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {

            // The prompt only appears when isEdited is set. That flag is cleared on Load and by
            // the register button.
            if (isEdited)
            {
                // The message box caption is the assembly's AssemblyTitleAttribute title. A
                // missing attribute would leave attr null here.
                System.Reflection.AssemblyTitleAttribute attr = (System.Reflection.AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyTitleAttribute));
                if(MessageBox.Show("編集内容が破棄されますがよろしいですか？", attr.Title, 
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    // Any answer other than OK cancels the close. The method returns without
                    // calling the base, so FormClosing subscribers are not raised for this
                    // attempt.
                    e.Cancel = true;
                    return;
                }
            }

            // Reached when nothing was edited or the user confirmed with OK. The base call raises
            // the normal FormClosing event.
            base.OnFormClosing(e);
        }





    }
}
