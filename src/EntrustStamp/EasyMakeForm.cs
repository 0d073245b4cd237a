/*
 * Declares the state and control fields of a partial Windows Forms form. The state is a stamp
 * entity readable through a get-only property, plus three protected flags that start false. The
 * controls, from the DotNetBar library, form a tabbed editor beside a StampCanvas preview. Tab
 * panels are paired with MySuperTabItem fields, and numeric settings pair a Slider with an
 * IntegerInput or DoubleInput inside a PanelEx. Controls are grouped by name prefix such as
 * mitomein, datain, businessin and userin.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Layout;
using DevComponents.Editors;
using System.ComponentModel;
using System.Windows.Forms;

namespace EntrustStamp
{
    public partial class EasyMakeForm : Form
    {

        /// <summary>
        /// Expression-bodied and get-only, so code outside the class can read the current entity
        /// but cannot replace it. Each read returns the protected field as it is at that moment, so
        /// a later assignment to the field shows through this property at once.
        /// </summary>
        public StampEntityBase CurrentStampEntity => this.currentStampEntity;

        /// <summary>
        /// Has no initializer, so it holds its type's default until other code assigns it. Being
        /// protected, derived forms can set it directly, while outside callers only see it through
        /// CurrentStampEntity.
        /// </summary>
        protected StampEntityBase currentStampEntity;

        /// <summary>
        /// The explicit false matches the bool default, so the flag starts cleared whether or not
        /// the initializer is kept. Protected access lets derived forms read and set it.
        /// </summary>
        protected bool blockBuildStampDrawItems = false;

        /// <summary>
        /// Starts false, like the other two protected flags. Any code that sets it must clear it
        /// again itself, since nothing in these declarations resets it.
        /// </summary>
        protected bool controlBlock = false;

        /// <summary>
        /// Starts false for each new instance of the form. A reused instance keeps whatever value
        /// was last set.
        /// </summary>
        protected bool isEdited = false;

        /// <summary>
        /// Typed as IContainer and left unassigned by these declarations, so it stays null until
        /// some code creates the container.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Hosts the tab panels declared below. Each SuperTabControlPanel field is declared
        /// directly before a MySuperTabItem field: panel 1 with mitomein, 2 with datain, 3 with
        /// businessin, 4 with userin, 5 with addressin, 6 with ceoin, 7 with illustin, 8 with
        /// scannerin and 9 with signin.
        /// </summary>
        private SuperTabControl superTabControl1;
        private SuperTabControlPanel superTabControlPanel4;
        private MySuperTabItem userinSuperTabItem;
        private SuperTabControlPanel superTabControlPanel3;
        private MySuperTabItem businessinSuperTabItem;
        private SuperTabControlPanel superTabControlPanel2;
        private MySuperTabItem datainSuperTabItem;
        private SuperTabControlPanel superTabControlPanel1;
        private MySuperTabItem mitomeinTabItem;
        /// <summary>
        /// One of three ImageColorButton fields, alongside detailEditButton and cancelButton. The
        /// others are plain ButtonX or SwitchButton controls.
        /// </summary>
        private ImageColorButton registStampButton;
        /// <summary>
        /// The four LayoutControl fields are declared in the order 1, 2, 4, 3. Their number
        /// suffixes do not say which tab each belongs to.
        /// </summary>
        private LayoutControl layoutControl1;
        private LayoutControl layoutControl2;
        private LayoutControl layoutControl4;
        private LayoutControl layoutControl3;
        /// <summary>
        /// Opens the mitomein group. It has a frame, direction and font combo box, a text box, a
        /// color picker, and outlined, bold and clip-frame switches. It also has the rotation knob
        /// and rotation input, plus slider pairs for font ratio, frame width and hoarse. It has no
        /// corner-radius pair, unlike the datain, businessin and userin groups.
        /// </summary>
        private ComboBoxEx mitomeinFrameComboBox;
        /// <summary>
        /// LayoutControlItem numbers are not contiguous and not ordered by tab. Find an item's
        /// control by what it is bound to, not by its number.
        /// </summary>
        private LayoutControlItem layoutControlItem1;
        private ComboBoxEx mitomeinDirectComboBox;
        private ComboBoxEx mitomeinFontComboBox;
        private TextBoxX mitomeinStringTextBox;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem4;
        private MyColorPickerButton mitomeinColorPickerButton;
        private LayoutControlItem layoutControlItem2;
        /// <summary>
        /// Datain has upper, middle and lower rows. Each row has a text box, font combo box, bold
        /// switch, arrange-font button and suffix text box, plus a layout group per row. One color
        /// picker, frame combo box, outlined switch and datetime-pattern combo box serve all three
        /// rows.
        /// </summary>
        private TextBoxX datainUpperStringTextBox;
        private TextBoxX datainMiddleStringTextBox;
        private TextBoxX datainLowerStringTextBox;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem layoutControlItem13;
        private LayoutGroup datainUpperLayoutGroup;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem layoutControlItem12;
        private ComboBoxEx datainUpperFontComboBox;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem15;
        private ComboBoxEx datainMiddleFontComboBox;
        private ComboBoxEx datainLowerFontComboBox;
        private LayoutGroup datainMiddleLayoutGroup;
        private LayoutControlItem layoutControlItem18;
        private LayoutGroup datainLowerLayoutGroup;
        private LayoutControlItem layoutControlItem20;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem19;
        private MyColorPickerButton datainColorPickerButton;
        private LayoutGroup datainOtherLayoutGroup;
        private LayoutControlItem layoutControlItem24;
        private LayoutGroup mitomeinLayoutGroup;
        private LayoutControlItem layoutControlItem21;
        private LayoutControlItem layoutControlItem22;
        private LayoutControlItem layoutControlItem23;
        /// <summary>
        /// Userin mirrors businessin field for field, including the text-stretch check box, with
        /// one exception. It has no frame combo box.
        /// </summary>
        private TextBoxX userinStringTextBox;
        private ComboBoxEx userinDirectComboBox;
        private ComboBoxEx userinFontComboBox;
        private MyColorPickerButton userinColorPickerButton;
        private LayoutGroup layoutGroup7;
        private LayoutControlItem layoutControlItem40;
        private LayoutControlItem layoutControlItem42;
        private LayoutControlItem layoutControlItem44;
        private LayoutControlItem layoutControlItem46;
        /// <summary>
        /// Businessin has its own frame combo box, declared separately further down, next to the
        /// rotation knob.
        /// </summary>
        private TextBoxX businessinStringTextBox;
        private ComboBoxEx businessinDirectComboBox;
        private ComboBoxEx businessinFontComboBox;
        private MyColorPickerButton businessinColorPickerButton;
        private LayoutGroup layoutGroup6;
        private LayoutControlItem layoutControlItem27;
        private LayoutControlItem layoutControlItem29;
        private LayoutControlItem layoutControlItem32;
        private LayoutControlItem layoutControlItem34;
        private LayoutControlItem layoutControlItem28;
        private LayoutControlItem layoutControlItem30;
        private LayoutControlItem layoutControlItem31;
        private LayoutControlItem layoutControlItem33;
        private LayoutControlItem layoutControlItem35;
        private LayoutControlItem layoutControlItem37;
        private LayoutControlItem layoutControlItem39;
        private LayoutControlItem layoutControlItem41;
        private LayoutControlItem layoutControlItem43;
        private LayoutControlItem layoutControlItem45;
        private LayoutControlItem layoutControlItem47;
        private LayoutControlItem layoutControlItem49;
        /// <summary>
        /// The only StampCanvas field in the form.
        /// </summary>
        private StampCanvas stampPreviewCanvas;
        /// <summary>
        /// Written with its full namespace because that namespace is not among the using directives
        /// at the top of the file.
        /// </summary>
        private DalvaNo.VelteTia.COCircleAreaControl mitomeinRotationKnob;
        private ComboBoxEx businessinFrameComboBox;
        private LayoutControlItem layoutControlItem54;
        private LayoutControlItem layoutControlItem55;
        /// <summary>
        /// The four outlined SwitchButton fields follow one per prefix: mitomein, businessin,
        /// datain, userin.
        /// </summary>
        private SwitchButton mitomeinOutlinedSwitchButton;
        private LayoutControlItem layoutControlItem57;
        private SwitchButton businessinOutlinedSwitchButton;
        private LayoutControlItem layoutControlItem59;
        private SwitchButton datainOutlinedSwitchButton;
        private LayoutControlItem layoutControlItem58;
        private SwitchButton userinOutlinedSwitchButton;
        private LayoutControlItem layoutControlItem60;
        /// <summary>
        /// Panels 5 to 9 and their tab items, for addressin, ceoin, illustin, scannerin and signin,
        /// are the only fields declared here under those prefixes. No input controls carry those
        /// prefixes in this declaration list.
        /// </summary>
        private SuperTabControlPanel superTabControlPanel5;
        private MySuperTabItem addressinSuperTabItem;
        private SuperTabControlPanel superTabControlPanel6;
        private MySuperTabItem ceoinSuperTabItem;
        private SuperTabControlPanel superTabControlPanel7;
        private MySuperTabItem illustinSuperTabItem;
        /// <summary>
        /// The one datetime-specific input. It belongs only to datain, and no other prefix has a
        /// datetime field.
        /// </summary>
        private ComboBoxEx datainDatetimePatternComboBox;
        private LayoutControlItem layoutControlItem61;
        private LayoutControlItem layoutControlItem65;
        private LayoutControlItem layoutControlItem68;
        private LayoutControlItem layoutControlItem71;
        private LayoutControlItem layoutControlItem73;
        private LayoutControlItem layoutControlItem76;
        private LayoutControlItem layoutControlItem79;
        private LayoutControlItem layoutControlItem81;
        private LayoutControlItem layoutControlItem84;
        private LayoutControlItem layoutControlItem86;
        private LayoutControlItem layoutControlItem88;
        /// <summary>
        /// Mitomein, businessin, userin and datain each get a PanelEx named after the prefix.
        /// </summary>
        private PanelEx datainPanel;
        private SwitchButton datainLowerFontBoldSwitchButton;
        private SwitchButton datainMiddleFontBoldSwitchButton;
        private SwitchButton datainUpperFontBoldSwitchButton;
        private LayoutControlItem layoutControlItem92;
        private LayoutControlItem layoutControlItem93;
        private LayoutControlItem layoutControlItem94;
        private SwitchButton mitomeinFontBoldSwitchButton;
        private LayoutControlItem layoutControlItem91;
        private SwitchButton userinFontBoldSwitchButton;
        private LayoutControlItem layoutControlItem96;
        private SwitchButton businessinFontBoldSwitchButton;
        private LayoutControlItem layoutControlItem95;
        private LayoutControlItem layoutControlItem100;
        private LayoutControlItem layoutControlItem103;
        private SwitchButton businessinClipFrameSwitchButton;
        private LayoutControlItem layoutControlItem106;
        private SwitchButton mitomeinClipFrameSwitchButton;
        private LayoutControlItem layoutControlItem105;
        private SwitchButton userinClipFrameSwitchButton;
        private LayoutControlItem layoutControlItem107;
        private LayoutControlItem layoutControlItem108;
        private LayoutControlItem layoutControlItem110;
        private LayoutControlItem layoutControlItem112;
        private LayoutControlItem layoutControlItem113;
        private LayoutControlItem layoutControlItem116;
        private LayoutControlItem layoutControlItem117;
        private LayoutControlItem layoutControlItem118;
        private LayoutControlItem layoutControlItem122;
        private LayoutControlItem layoutControlItem124;
        private LayoutControlItem layoutControlItem127;
        private LayoutControlItem layoutControlItem129;
        private LayoutControlItem layoutControlItem131;
        private LayoutControlItem layoutControlItem133;
        private LayoutControlItem layoutControlItem135;
        private LayoutControlItem layoutControlItem136;
        private LayoutControlItem layoutControlItem139;
        private LayoutControlItem layoutControlItem141;
        private LayoutControlItem layoutControlItem142;
        private LayoutControlItem layoutControlItem144;
        private LayoutControlItem layoutControlItem134;
        private LayoutControlItem layoutControlItem147;
        private ImageColorButton detailEditButton;
        private PanelEx mitomeinPanel;
        private PanelEx businessinPanel;
        private PanelEx userinPanel;
        /// <summary>
        /// The arrange-font buttons are plain ButtonX controls, one per datain row, declared lower
        /// to upper.
        /// </summary>
        private ButtonX datainLowerArrangeFontButton;
        private ButtonX datainMiddleArrangeFontButton;
        private ButtonX datainUpperArrangeFontButton;
        private LayoutControlItem layoutControlItem149;
        private LayoutControlItem layoutControlItem150;
        private LayoutControlItem layoutControlItem151;
        private ImageColorButton cancelButton;
        private LayoutControlItem layoutControlItem128;
        private SuperTabControlPanel superTabControlPanel8;
        private MySuperTabItem scannerinSuperTabItem;
        /// <summary>
        /// The suffix text boxes are declared upper, lower, middle. Each still pairs with the row
        /// its name gives, not its position in this list.
        /// </summary>
        private TextBoxX datainUpperSuffixTextBox;
        private LayoutControlItem layoutControlItem158;
        private TextBoxX datainLowerSuffixTextBox;
        private TextBoxX datainMiddleSuffixTextBox;
        private LayoutControlItem layoutControlItem161;
        private LayoutControlItem layoutControlItem164;
        private ComboBoxEx datainFrameComboBox;
        private LayoutControlItem layoutControlItem169;
        private LayoutControlItem layoutControlItem166;
        /// <summary>
        /// Sits beside mitomeinRotationKnob as a second control for mitomein rotation. As a
        /// DoubleInput it holds fractional values rather than whole numbers.
        /// </summary>
        private DoubleInput mitomeinRotationDoubleInput;
        private SuperTabControlPanel superTabControlPanel9;
        private MySuperTabItem signinSuperTabItem;
        private LayoutControlItem layoutControlItem179;
        private LayoutControlItem layoutControlItem180;
        private LayoutControlItem layoutControlItem181;
        private LayoutControlItem layoutControlItem185;
        private PanelEx mitomeinRotatePanel;
        private LayoutControlItem layoutControlItem187;
        /// <summary>
        /// Carries no prefix, unlike the other panels, and is paired with
        /// characterSpacingLayoutControlItem. The mitomein font-ratio slider and input are declared
        /// right after it.
        /// </summary>
        private PanelEx characterSpacingPanel;
        /// <summary>
        /// The font-ratio pairs, for mitomein, businessin and userin, use an IntegerInput, so they
        /// hold whole numbers only.
        /// </summary>
        private Slider mitomeinFontRatioSlider;
        private IntegerInput mitomeinFontRatioInput;
        private LayoutControlItem layoutControlItem189;
        private LayoutControlItem characterSpacingLayoutControlItem;
        /// <summary>
        /// PanelEx1 to 9 each wrap one Slider with one numeric input, except number 10, which does
        /// not appear. Frame-width pairs use DoubleInput, while hoarse and font-ratio pairs use
        /// IntegerInput.
        /// </summary>
        private PanelEx panelEx1;
        private Slider mitomeinFrameWidthSlider;
        private DoubleInput mitomeinFrameWidthDoubleInput;
        private LayoutControlItem layoutControlItem190;
        private LayoutControlItem layoutControlItem52;
        private PanelEx panelEx2;
        private Slider mitomeinHoarseSlider;
        private IntegerInput mitomeinHoarseIntegerInput;
        private LayoutControlItem layoutControlItem194;
        private LayoutControlItem layoutControlItem6;
        private PanelEx panelEx3;
        private Slider datainFrameWidthSlider;
        private DoubleInput datainFrameWidthDoubleInput;
        private LayoutControlItem layoutControlItem53;
        private LayoutControlItem layoutControlItem7;
        private PanelEx panelEx4;
        private Slider datainHoarseSlider;
        private IntegerInput datainHoarseIntegerInput;
        private LayoutControlItem layoutControlItem192;
        private LayoutControlItem layoutControlItem25;
        /// <summary>
        /// Only businessin and userin have a text-stretch check box. It is a CheckBoxX, where the
        /// other on/off settings in the form use SwitchButton.
        /// </summary>
        private CheckBoxX businessinTextStretchCheckBox;
        private LayoutControlItem layoutControlItem26;
        private PanelEx panelEx5;
        private Slider businessinFontRatioSlider;
        private IntegerInput businessinFontRatioIntegerInput;
        private LayoutControlItem layoutControlItem188;
        private LayoutControlItem layoutControlItem178;
        private PanelEx panelEx6;
        private Slider businessinFrameWidthSlider;
        private DoubleInput businessinFrameWidthDoubleInput;
        private LayoutControlItem layoutControlItem191;
        private LayoutControlItem layoutControlItem56;
        private PanelEx panelEx7;
        private Slider businessinHoarseSlider;
        private IntegerInput businessinHoarseIntegerInput;
        private LayoutControlItem layoutControlItem197;
        private LayoutControlItem layoutControlItem36;
        private CheckBoxX userinTextStretchCheckBox;
        private LayoutControlItem layoutControlItem38;
        private PanelEx panelEx8;
        private Slider userinFontRatioSlider;
        private IntegerInput userinFontRatioIntegerInput;
        private LayoutControlItem layoutControlItem193;
        private LayoutControlItem layoutControlItem170;
        private PanelEx panelEx9;
        private Slider userinFrameWidthSlider;
        private DoubleInput userinFrameWidthDoubleInput;
        private LayoutControlItem layoutControlItem199;
        private LayoutControlItem layoutControlItem104;
        private PanelEx panelEx11;
        private Slider userinHoarseSlider;
        private IntegerInput userinHoarseIntegerInput;
        private LayoutControlItem layoutControlItem207;
        private LayoutControlItem layoutControlItem48;
        private LayoutControlItem layoutControlItem171;
        private LayoutControlItem layoutControlItem50;
        private LayoutControlItem layoutControlItem69;
        private LayoutControlItem layoutControlItem72;
        private LayoutControlItem layoutControlItem101;
        private LayoutControlItem layoutControlItem176;
        private LayoutControlItem layoutControlItem85;
        private LayoutControlItem layoutControlItem87;
        private LayoutControlItem layoutControlItem143;
        private LayoutControlItem layoutControlItem148;
        private LayoutControlItem layoutControlItem119;
        private LayoutControlItem layoutControlItem121;
        private LayoutControlItem layoutControlItem123;
        private LayoutControlItem layoutControlItem132;
        private LayoutControlItem layoutControlItem138;
        private LayoutControlItem layoutControlItem140;
        private LayoutControlItem layoutControlItem163;
        private LayoutControlItem layoutControlItem167;
        /// <summary>
        /// PanelEx29 to 31 hold the corner-radius pairs for datain, businessin and userin. Like
        /// frame width, these use DoubleInput, so they hold fractional values.
        /// </summary>
        private PanelEx panelEx29;
        private Slider datainFrameCornerRadiusSlider;
        private DoubleInput datainFrameCornerRadiusDoubleInput;
        private LayoutControlItem layoutControlItem208;
        private LayoutControlItem layoutControlItem160;
        private PanelEx panelEx30;
        private Slider businessinFrameCornerRadiusSlider;
        private DoubleInput businessinFrameCornerRadiusDoubleInput;
        private LayoutControlItem layoutControlItem223;
        private LayoutControlItem layoutControlItem184;
        private PanelEx panelEx31;
        private Slider userinFrameCornerRadiusSlider;
        private DoubleInput userinFrameCornerRadiusDoubleInput;
        private LayoutControlItem layoutControlItem228;
        private LayoutControlItem layoutControlItem202;
        private LayoutControlItem layoutControlItem205;
        /// <summary>
        /// Ends the declarations without a constructor or Dispose override. Setup and teardown of
        /// these fields happen elsewhere in the partial class.
        /// </summary>
        private LayoutControlItem layoutControlItem211;

    }
}
