/*
 * Drives the seal-making dialog through its own controls and checks that the current seal and its
 * preview canvas follow each change. xUnit builds the class once per test and disposes it
 * afterwards, so every test gets a new main form and a newly shown dialog. Controls are fetched
 * from the dialog by field name. Forms that open during an action are answered by handlers
 * registered with WhenShown before that action. The last tests reach the detail editor through
 * such a handler and build the image-clip form and embedded fonts directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalvaNo.VelteTia;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Xunit;
using static EntrustStamp.Tests.CanvasDriver;
using static EntrustStamp.Tests.ProgramHost;

namespace EntrustStamp.Tests
{
    /// <summary>Jobs 4, 5, 6, 10 and 11: the seal designer and its dialogs.</summary>
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so the main form exists before the
        /// dialog is built.
        /// </summary>
        readonly MainForm mainForm = NewMainForm();
        readonly EasyMakeForm dialog;

        public DesignerTests()
        {
            dialog = new EasyMakeForm();
            // DoEvents lets the shown dialog handle its pending messages before a test reads sizes
            // or values from it.
            dialog.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// xUnit calls this after each test; the dialog is disposed before the main form.
        /// </summary>
        public void Dispose()
        {
            dialog.Dispose();
            mainForm.Dispose();
        }

        /// <summary>
        /// Looks the member up by name at run time, so renaming a field in the dialog breaks these
        /// tests only when they run.
        /// </summary>
        T control<T>(string name) => Field<T>(dialog, name);

        /// <summary>
        /// Read again on every use, so each access returns whatever the dialog holds at that
        /// moment.
        /// </summary>
        SuperTabControl tabs => control<SuperTabControl>("superTabControl1");

        StampCanvas preview => control<StampCanvas>("stampPreviewCanvas");

        [Fact]
        public void EachOpenTabBuildsItsSealKindLiveInThePreview()
        {
            // Setting Text alone is enough: the seal is rebuilt at once, with no button press
            // needed.
            control<TextBoxX>("mitomeinStringTextBox").Text = "山田";
            var name = Assert.IsType<MitomeStamp>(dialog.CurrentStampEntity);
            Assert.Equal("山田", name.Text);
            // The preview is expected to hold exactly three draw elements for this seal; the
            // detail-edit test below relies on the same count through its three transforms.
            Assert.Equal(3, preview.DrawElements.Count);

            // Changing the selected tab index switches the seal kind: 1 gives a date seal, 2 a
            // business seal and 3 a user seal.
            tabs.SelectedTabIndex = 1;
            var date = Assert.IsType<DataStamp>(dialog.CurrentStampEntity);
            // A fresh date seal starts with the today macro as its middle text, before anything is
            // typed.
            Assert.Equal(DataStamp.TODAY_DATETIME_MACRO, date.MiddleText);

            tabs.SelectedTabIndex = 2;
            control<TextBoxX>("businessinStringTextBox").Text = "株式会社";
            Assert.Equal("株式会社", Assert.IsType<BusinessStamp>(dialog.CurrentStampEntity).Text);

            tabs.SelectedTabIndex = 3;
            control<TextBoxX>("userinStringTextBox").Text = "承認";
            var user = Assert.IsType<UserStamp>(dialog.CurrentStampEntity);
            Assert.Equal(1, user.Direction);
            // The selection stays on tab 3, in contrast with the locked tab, which is refused
            // further down.
            Assert.Same(tabs.Tabs[3], tabs.SelectedTab);
        }

        [Fact]
        public void NameSealControlsReachTheSealAndStayInStep()
        {
            var frameWidth = control<DoubleInput>("mitomeinFrameWidthDoubleInput");
            // Reads the starting width instead of assuming one, so the checks below are relative
            // to the dialog's default.
            double width = frameWidth.Value;
            control<SwitchButton>("mitomeinFontBoldSwitchButton").Value = true;
            var seal = (MitomeStamp)dialog.CurrentStampEntity;
            Assert.True(seal.IsFontBold);
            // Bold adds 2 to the frame thickness; for a width of 3, the seal gets 5 and the slider
            // 500, which is 100 slider steps per unit.
            Assert.Equal(width + 2, seal.Thickness, 3);
            Assert.Equal((int)((width + 2) * 100), control<Slider>("mitomeinFrameWidthSlider").Value);
            control<SwitchButton>("mitomeinFontBoldSwitchButton").Value = false;
            // Turning bold off again gives back exactly the width read at the start.
            Assert.Equal(width, ((MitomeStamp)dialog.CurrentStampEntity).Thickness, 3);

            control<Slider>("mitomeinFontRatioSlider").Value = 150;
            // Slider and integer input mirror each other one to one for the font ratio.
            Assert.Equal(150, control<IntegerInput>("mitomeinFontRatioInput").Value);
            Assert.Equal(150, ((MitomeStamp)dialog.CurrentStampEntity).FontRatio);

            control<DoubleInput>("mitomeinRotationDoubleInput").Value = 90;
            // A typed rotation moves the knob too, so both show 90 degrees.
            Assert.Equal(90, control<COCircleAreaControl>("mitomeinRotationKnob").Degree, 2);
            Assert.Equal(90, ((MitomeStamp)dialog.CurrentStampEntity).LocalRotateDegree, 2);

            // All five settings are changed before the seal is read again, so the asserts below
            // check the seal built after the last change.
            control<SwitchButton>("mitomeinClipFrameSwitchButton").Value = true;
            control<SwitchButton>("mitomeinOutlinedSwitchButton").Value = true;
            control<IntegerInput>("mitomeinHoarseIntegerInput").Value = 30;
            control<ComboBoxEx>("mitomeinDirectComboBox").SelectedIndex = 2;
            control<ComboBoxEx>("mitomeinFrameComboBox").SelectedIndex = 1;
            seal = (MitomeStamp)dialog.CurrentStampEntity;
            Assert.False(seal.ClipFrame);
            Assert.True(seal.IsOutlined);
            Assert.Equal(30, seal.Blur);
            // Unlike the frame width, the hoarse slider uses the same scale as its input, so 30
            // stays 30.
            Assert.Equal(30, control<Slider>("mitomeinHoarseSlider").Value);
            Assert.Equal(2, seal.Direction);
            Assert.Equal(1, seal.FrameFigure);
        }

        [Fact]
        public void DateSealTodayButtonsFontUnificationAndCornerRadius()
        {
            // The date tab has to be selected first so that the controls below act on a date seal.
            tabs.SelectedTabIndex = 1;
            var upper = control<TextBoxX>("datainUpperStringTextBox");
            upper.Text = "経理";
            // The custom button toggles the upper text between the today macro, which makes the
            // box read-only, and the text typed before.
            upper.PerformButtonCustomClick();
            Assert.True(upper.ReadOnly);
            Assert.Equal(DataStamp.TODAY_DATETIME_MACRO, ((DataStamp)dialog.CurrentStampEntity).Text);
            upper.PerformButtonCustomClick();
            // A second press restores the typed text instead of leaving the macro.
            Assert.Equal("経理", ((DataStamp)dialog.CurrentStampEntity).Text);

            control<ComboBoxEx>("datainDatetimePatternComboBox").SelectedIndex = 4;
            control<TextBoxX>("datainLowerSuffixTextBox").Text = "様";
            Assert.Equal(4, ((DataStamp)dialog.CurrentStampEntity).DatetimePattern);
            Assert.Equal("様", ((DataStamp)dialog.CurrentStampEntity).LowerSuffix);

            var middleFont = control<ComboBoxEx>("datainMiddleFontComboBox");
            // Picks the last font in the list, so the arrange button has a font to spread that
            // differs from the first one.
            middleFont.SelectedIndex = middleFont.Items.Count - 1;
            control<SwitchButton>("datainMiddleFontBoldSwitchButton").Value = true;
            // The arrange button copies the middle font's name and boldness onto the upper and
            // lower texts.
            control<ButtonX>("datainMiddleArrangeFontButton").PerformClick();
            var seal = (DataStamp)dialog.CurrentStampEntity;
            Assert.Equal(seal.MiddleFontName, seal.FontName);
            Assert.Equal(seal.MiddleFontName, seal.LowerFontName);
            Assert.True(seal.IsFontBold && seal.IsLowerFontBold);

            var frame = control<ComboBoxEx>("datainFrameComboBox");
            var radius = control<DoubleInput>("datainFrameCornerRadiusDoubleInput");
            // Frame figure 1 disables the corner radius and figure 2 enables it again.
            frame.SelectedIndex = 1;
            Assert.False(radius.Enabled);
            frame.SelectedIndex = 2;
            Assert.True(radius.Enabled);
            // The radius slider counts hundredths, so 2000 becomes a radius of 20.
            control<Slider>("datainFrameCornerRadiusSlider").Value = 2000;
            Assert.Equal(20, radius.Value, 3);
            Assert.Equal(20, ((DataStamp)dialog.CurrentStampEntity).FrameCornerRadius, 3);
            Assert.Equal(2, ((DataStamp)dialog.CurrentStampEntity).FrameFigure);
        }

        [Fact]
        public void BusinessAndUserTabsFollowTheirControls()
        {
            tabs.SelectedTabIndex = 2;
            var radius = control<DoubleInput>("businessinFrameCornerRadiusDoubleInput");
            // On the business tab the default frame allows a corner radius, so it starts enabled.
            Assert.True(radius.Enabled);
            control<ComboBoxEx>("businessinFrameComboBox").SelectedIndex = 1;
            Assert.False(radius.Enabled);
            control<CheckBoxX>("businessinTextStretchCheckBox").Checked = false;
            control<IntegerInput>("businessinFontRatioIntegerInput").Value = 80;
            var business = (BusinessStamp)dialog.CurrentStampEntity;
            Assert.Equal(1, business.FrameFigure);
            Assert.False(business.StretchText);
            Assert.Equal(80, business.FontRatio);
            // The font ratio on this tab also mirrors one to one between the input and the slider.
            Assert.Equal(80, control<Slider>("businessinFontRatioSlider").Value);

            tabs.SelectedTabIndex = 3;
            control<DoubleInput>("userinFrameWidthDoubleInput").Value = 6;
            control<SwitchButton>("userinClipFrameSwitchButton").Value = true;
            var user = (UserStamp)dialog.CurrentStampEntity;
            Assert.Equal(6, user.Thickness, 3);
            // The frame width slider counts hundredths here as well, so 6 becomes 600.
            Assert.Equal(600, control<Slider>("userinFrameWidthSlider").Value);
            Assert.False(user.ClipFrame);
        }

        [Fact]
        public void PreviewKeepsItsAspectAndZoomOnResizeAndFontsComeFromTheSystem()
        {
            // Grows the dialog by 200 by 60 pixels and lets the layout run before measuring the
            // preview.
            dialog.Size = new Size(dialog.Width + 200, dialog.Height + 60);
            Application.DoEvents();
            Assert.Equal(preview.Width, preview.Height);
            // Zoom is the client width over 256; a 300-pixel preview, for example, gives 1.171875.
            Assert.Equal(preview.ClientSize.Width / 256.0, preview.ZoomFactor.X, 3);

            var installed = new InstalledFontCollection().Families.Select(f => f.Name).ToList();
            var fonts = control<ComboBoxEx>("mitomeinFontComboBox").Items.Cast<ComboItem>().Select(i => i.FontName).ToList();
            // Needs the IPA Gothic family installed; every font offered must also be one the
            // system reports.
            Assert.Contains("IPAGothic", fonts);
            Assert.All(fonts, f => Assert.Contains(f, installed));
        }

        [Fact]
        public void LockedTabsAreRefusedWithAPrompt()
        {
            bool prompted = false;
            // Registered before the tab change, because the prompt opens while the selection is
            // being handled.
            WhenShown<PromptForm>(prompt =>
            {
                prompted = true;
                prompt.Close();
            });
            // Tab 4 is expected to be locked.
            tabs.SelectedTabIndex = 4;

            Assert.True(prompted);
            // The refused selection falls back to tab 0, and the seal stays a name seal.
            Assert.Equal(0, tabs.SelectedTabIndex);
            Assert.IsType<MitomeStamp>(dialog.CurrentStampEntity);
        }

        [Fact]
        public void DetailEditHandsBackTransformsThatLaterBuildsKeep()
        {
            control<TextBoxX>("mitomeinStringTextBox").Text = "山田";
            WhenShown<EditStampForm>(edit =>
            {
                // The canvas is read from the edit form's field once that form is shown.
                var canvas = Field<StampCanvas>(edit, "stampCanvas");
                Assert.True(canvas.EditMode);
                // Element 1 is the one to move; its transform at index 1 is checked after the
                // editor closes.
                var character = canvas.DrawElements[1];
                var center = Point.Round(character.GetRegion().GetBounds(canvas.CreateGraphics()).Location);
                // Moves 20 units into the element's bounds so the press lands on it rather than on
                // its edge.
                center.Offset(20, 20);
                // Doubled because the asserts below expect the 40-pixel drag to come back as 20
                // units, so client pixels on this canvas are half a unit.
                center = new Point(center.X * 2, center.Y * 2);
                Drag(canvas, center.X, center.Y, center.X + 40, center.Y);
                ((Button)edit.AcceptButton).PerformClick();
            });
            // Opens the editor; the handler above drags the element and accepts before this call
            // returns.
            control<ImageColorButton>("detailEditButton").PerformClick();

            var transforms = dialog.CurrentStampEntity.Transforms;
            Assert.Equal(3, transforms.Count);
            // Only the dragged element carries the translation; element 2 stays at 0, and the
            // preview's matrix shows the same 20.
            Assert.Equal(20, transforms[1].Translation.X, 1);
            Assert.Equal(0, transforms[2].Translation.X, 1);
            Assert.Equal(20, preview.DrawElements[1].Matrix.OffsetX, 1);

            // Changing another setting rebuilds the seal, and the edited transform must survive
            // that rebuild.
            control<IntegerInput>("mitomeinHoarseIntegerInput").Value = 5;
            Assert.Equal(20, dialog.CurrentStampEntity.Transforms[1].Translation.X, 1);
        }

        [Fact]
        public void ImageClipCanvasFitsTheImageAndTheDrawnRectangleBecomesTheFrame()
        {
            using (var image = new Bitmap(64, 64))
            using (var form = new ImageClipForm(image) { ClientSize = new Size(300, 300) })
            {
                form.Show();
                Application.DoEvents();
                var canvas = Field<ImageClipCanvas>(form, "imageClipCanvas");
                // The canvas fits 256 units plus a fifth into the 300-pixel client, so the zoom is
                // 300/307.2, about 0.977.
                Assert.Equal(300 / (256 * 1.2), canvas.ZoomFactor.X, 3);

                // Maps logical (0,0) and (256,256) to client pixels so that the drag can start and
                // end 10 pixels inside that square.
                var origin = canvas.GetWorldMatrix();
                var points = new[] { new PointF(0, 0), new PointF(256, 256) };
                origin.TransformPoints(points);
                Drag(canvas, (int)points[0].X + 10, (int)points[0].Y + 10, (int)points[1].X - 10, (int)points[1].Y - 10);

                Assert.NotNull(form.OutlineFrameElementKeeper);
                Assert.Contains(form.OutlineFrameElementKeeper, canvas.DrawElements);
                // After the drag the canvas holds two elements, one of them being the frame the
                // form keeps.
                Assert.Equal(2, canvas.DrawElements.Count);
                Assert.True(form.IsCanvasAlwaysFit);
            }
        }

        [Fact]
        public void EmbeddedFontLoadsFromBytesAndDrawsItsPreview()
        {
            // First throws if no ipag.ttf is found, so this test needs the IPA fonts installed
            // under that folder.
            var path = Directory.GetFiles("/usr/share/fonts", "ipag.ttf", SearchOption.AllDirectories).First();
            using (var icon = new Bitmap(16, 16))
            {
                using (var g = Graphics.FromImage(icon)) g.Clear(Color.Red);
                var font = new EmbeddedFont(File.ReadAllBytes(path), "IPAゴシック", icon, false);
                // The family name comes from the font bytes, not from the display name passed in.
                Assert.Equal("IPAGothic", font.font.FontFamily.Name);
                Assert.Equal(new Size(250, 20), font.bmp.Size);
                // The icon is painted into the 250-by-20 preview, so a pixel near its top left
                // corner is red.
                Assert.Equal(Color.Red.ToArgb(), font.bmp.GetPixel(2, 2).ToArgb());

                // The last argument makes a sign font: a taller preview and size 16, which
                // ChangeSize can replace.
                var sign = new EmbeddedFont(File.ReadAllBytes(path), "サイン", null, true);
                Assert.Equal(38, sign.bmp.Height);
                Assert.Equal(16, sign.font.Size);
                sign.ChangeSize(30);
                Assert.Equal(30, sign.font.Size);
            }
        }
    }
}
