/*
 * These tests drive the main window and the built program through ProgramHost. Seals are seeded as
 * XML files or registered through the program's own dialog, then checked through the form's state,
 * the canvas's draw elements, painted bitmaps and files on disk. Each NewMainForm call empties the
 * stamp folder unless keepSeals is set, so any test that reads seals back must pass keepSeals:
 * true. WhenShown must be armed before the call that opens a modal dialog, because that call does
 * not return until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DalvaNo.VelteTia;
using Xunit;
using static EntrustStamp.Tests.CanvasDriver;
using static EntrustStamp.Tests.ProgramHost;

namespace EntrustStamp.Tests
{
    /// <summary>Jobs 1, 2, 3, 7, 8 and 9: the main window and the registered seals.</summary>
    public class ProgramTests
    {
        /// <summary>
        /// Single throws if the window holds no canvas or more than one.
        /// </summary>
        static RegisterdStampsCanvas canvasOf(MainForm form) => form.Controls.OfType<RegisterdStampsCanvas>().Single();

        /// <summary>
        /// Buttons are found by their caption text, so renaming a caption breaks every lookup that
        /// uses it.
        /// </summary>
        static Button button(MainForm form, string text) => form.Controls.OfType<Button>().Single(b => b.Text == text);

        /// <summary>Registers a name seal through the main window's own dialog, as a user does.</summary>
        static void registerThroughDialog(MainForm form, string text)
        {
            // This is armed before the click because PerformClick blocks while the modal dialog
            // runs; the watcher thread fills in the dialog and submits it on the window thread,
            // and that lets the click return.
            WhenShown<EasyMakeForm>(dialog =>
            {
                // Field reads private fields by name, searching up through the base types, so
                // renaming these fields breaks the test.
                Field<Control>(dialog, "mitomeinStringTextBox").Text = text;
                Field<Button>(dialog, "registStampButton").PerformClick();
            });
            button(form, "新しい印鑑を作成").PerformClick();
        }

        [Fact]
        public void MainWindowShowsTheRegisteredSealsUnderTheAssemblyTitle()
        {
            // The seals are written straight to disk without going through the program, in the
            // order 山田 and then 佐藤.
            Directory.CreateDirectory(StampFolder);
            foreach (var text in new[] { "山田", "佐藤" })
            {
                var element = new XElement("stamp");
                new MitomeStamp { Text = text }.XMLSerialize(element, true);
                element.Save(Path.Combine(StampFolder, text + ".xml"));
            }

            using (var form = NewMainForm(keepSeals: true))
            {
                Assert.Equal("EntrustStamp", form.Text);
                Assert.Same(form, MainForm.Form);
                var canvas = canvasOf(form);
                // The expected order is the reverse of the order the files were written in, so
                // this pins the order in which the form loads them.
                Assert.Equal(new[] { "佐藤", "山田" }, canvas.DrawElements.Select(de => ((StampEntityBase)de.Tag).Text));
                using (var bmp = new Bitmap(canvas.Width, canvas.Height))
                {
                    canvas.DrawToBitmap(bmp, new Rectangle(Point.Empty, canvas.Size));
                    // The canvas's top-right pixel must be painted in the grid line colour.
                    Assert.Equal(MainForm.REGIST_CANVAS_GRID_LINE_COLOR.ToArgb(), bmp.GetPixel(canvas.Width - 1, 0).ToArgb());
                }
            }
        }

        [Fact]
        public void MinimisingHidesToTheTrayTheNormalizeMessageBringsItBackAndQuittingTakesTheIconAway()
        {
            using (var form = NewMainForm())
            {
                // Minimising is expected to hide the window only when the form is residentable.
                Assert.True(form.IsResidentable);
                form.WindowState = FormWindowState.Minimized;
                // Pump gives the hide up to three seconds to go through.
                Pump(() => !form.Visible);
                Assert.False(form.Visible);

                // Program.WM_NORMALIZE, which a second start sends.
                var message = Message.Create(form.Handle, 6978, IntPtr.Zero, IntPtr.Zero);
                // WndProc is protected, so it is called by reflection; the Message struct is boxed
                // into the argument array.
                Call(form, "WndProc", message);
                // With a condition that never holds, Pump runs for the full three seconds, which
                // lets the queued restore events be handled.
                Pump(() => false);
                Assert.True(form.Visible);
                Assert.Equal(FormWindowState.Normal, form.WindowState);

                // The tray menu's 終了 takes the icon away, or its finalizer fails after the display is gone.
                var trayIcon = Field<NotifyIcon>(form, "notifyIcon");
                // Single throws unless the tray menu has exactly one 終了 item.
                trayIcon.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "終了").PerformClick();
                Assert.False(trayIcon.Visible);
            }
        }

        [Fact]
        public void StartedResidentTheProgramKeepsRunningWithoutAWindow()
        {
            // Started with /h, the program must still be running after four seconds; it is killed
            // afterwards so that it does not outlive the test.
            using (var resident = Start("/h"))
            {
                Assert.False(resident.WaitForExit(4000));
                resident.Kill();
            }
        }

        [Fact]
        public void ASecondStartHandsOverToTheFirstAndExits()
        {
            using (var first = Start())
            {
                // The wait gives the first instance time to come up before the second one starts
                // looking for it.
                Thread.Sleep(4000);
                using (var second = Start())
                {
                    // The second start must exit within fifteen seconds with code 0, while the
                    // first keeps running.
                    Assert.True(second.WaitForExit(15000));
                    Assert.Equal(0, second.ExitCode);
                }
                Assert.False(first.HasExited);
                first.Kill();
            }
        }

        [Fact]
        public void RegisteringASealAddsSavesAndShowsIt()
        {
            using (var form = NewMainForm())
            {
                // The seal is registered through the dialog and not built directly, so this covers
                // the window's whole path from registering to saving and showing.
                registerThroughDialog(form, "山田");

                var stamp = (MitomeStamp)form.StampEntities.Single();
                Assert.Equal("山田", stamp.Text);
                Assert.True(File.Exists(stamp.RelatedFilePath));
                var shown = canvasOf(form).DrawElements.Single();
                Assert.Same(stamp, shown.Tag);
                // A seal that has just been registered is shown already selected.
                Assert.True(shown.IsSelected);
            }
        }

        [Fact]
        public void ClosingAnEditedDialogAsksAndCancelKeepsItOpen()
        {
            // The dialog is shown modeless so that Close can be called from the test thread.
            using (var form = NewMainForm())
            using (var dialog = new EasyMakeForm())
            {
                dialog.Show();
                Field<Control>(dialog, "mitomeinStringTextBox").Text = "山田";
                bool asked = false;
                // WhenShown<Form> matches any visible form that was not open when it was armed, so
                // the already shown dialog is skipped and only the question box is caught.
                WhenShown<Form>(box =>
                {
                    asked = true;
                    box.DialogResult = DialogResult.Cancel;
                });
                // Close blocks while the question is open; answering Cancel must leave the dialog
                // shown and not closed.
                dialog.Close();
                Assert.True(asked);
                Assert.True(dialog.Visible);
            }
        }

        [Fact]
        public void RegisteredSealsAreReadBackAtStartAndCanBeDeleted()
        {
            string file;
            // The first window registers the seal and is disposed, so the second window can only
            // find the seal by reading it from disk.
            using (var form = NewMainForm())
            {
                registerThroughDialog(form, "佐藤");
                file = form.StampEntities.Single().RelatedFilePath;
            }

            using (var form = NewMainForm(keepSeals: true))
            {
                var stamp = (MitomeStamp)form.StampEntities.Single();
                Assert.Equal("佐藤", stamp.Text);
                Assert.Equal(file, stamp.RelatedFilePath);
                var deleteButton = button(form, "削除");
                // With nothing selected, 削除 is disabled.
                Assert.False(deleteButton.Enabled);

                var canvas = canvasOf(form);
                // A click at 50,50 is expected to land on the only seal, and selecting it enables
                // 削除.
                Down(canvas, 50, 50);
                Up(canvas, 50, 50);
                Assert.True(deleteButton.Enabled);
                deleteButton.PerformClick();

                Assert.Empty(form.StampEntities);
                Assert.Empty(canvas.DrawElements);
                // Deleting removes the seal's file as well as its entries in memory.
                Assert.False(File.Exists(file));
            }
        }

        [Fact]
        public void XmlOfEachSealKindKeepsItsSettingsAndTransforms()
        {
            // Every setting is given a value that is not its default, so a setting that is dropped
            // on the round trip changes the output.
            var data = new DataStamp { Text = "経理", MiddleText = DataStamp.TODAY_DATETIME_MACRO, LowerText = "山田", DatetimePattern = 3, FrameFigure = 2, FrameCornerRadius = 20.5, Col = Color.Blue, Thickness = 3.5, Blur = 7, IsOutlined = true };
            data.Transforms.Add(new StampEntityBase.StampTransform { Translation = new DalvaNo.COMath.CO2DVector(5.5, -3), RotateDegree = 30.5f, ShearX = 0.25f, Scale = new DalvaNo.COMath.CO2DVector(1.5, 0.5) });
            var seals = new StampEntityBase[]
            {
                new MitomeStamp { Text = "山田", Direction = 2, FrameFigure = 1, FontRatio = 120, LocalRotateDegree = 45.5f, ClipFrame = false },
                data,
                new BusinessStamp { Text = "株式会社\n山田", FrameFigure = 1, StretchText = false, FontRatio = 80, FrameCornerRadius = 7.5 },
                new UserStamp { Text = "承認", Direction = 1, FrameCornerRadius = 12.5, PasteEdge = 10.5f },
            };
            // The files are read back the same under a culture that writes decimal commas.
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE formats numbers such as 20.5 as "20,5", so a value written or read with the
            // current culture would show up as a difference.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                foreach (var seal in seals)
                {
                    var element = new XElement("stamp");
                    seal.XMLSerialize(element, true);
                    // Parsing the serialized text makes the round trip go through a string, as a
                    // file would.
                    var back = StampEntityBase.XMLDeserialize(XElement.Parse(element.ToString()));

                    Assert.IsType(seal.GetType(), back);
                    var again = new XElement("stamp");
                    back.XMLSerialize(again, true);
                    // The XML text is compared and not the properties, so a lost attribute or a
                    // reformatted number fails the test.
                    Assert.Equal(element.ToString(), again.ToString());
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // An unknown class name gives null rather than an exception.
            Assert.Null(StampEntityBase.XMLDeserialize(new XElement("stamp", new XAttribute("class", "NoSuchStamp"))));
        }

        [Fact]
        public void DraggingARegisteredSealWritesItsMetafileForTheDropTarget()
        {
            using (var form = NewMainForm())
            {
                registerThroughDialog(form, "山田");
                var canvas = canvasOf(form);
                // The .emf files that already exist are recorded, so that only the file written by
                // this drag is counted.
                var before = Directory.GetFiles(MainForm.TEMP_FOLDER_PATH, "*.emf");

                // This host's GDI+ cannot finish recording a metafile, so the drop itself is not
                // reached here (see the README).
                Exception failure = Record.Exception(() => Drag(canvas, 50, 50, 150, 150));

                // The drag must leave exactly one new metafile, even when recording it fails.
                Assert.Single(Directory.GetFiles(MainForm.TEMP_FOLDER_PATH, "*.emf").Except(before));
                // A failure is allowed only if its inner exception is a MemberAccessException; any
                // other failure text is shown in the assertion message.
                Assert.True(failure == null || failure.InnerException is MemberAccessException, failure?.ToString());
            }
        }

        [Fact]
        public void SealsAreBuiltWithFontsThatFillTheirCells()
        {
            using (var form = NewMainForm())
            {
                var stamp = new MitomeStamp { Text = "山田", FontName = "IPAGothic" };
                // For two characters there are three elements; the test treats elements 1 and 2 as
                // the characters, stacked from top to bottom.
                List<CODrawElement> elements = form.BuildDrawElement(stamp, false);
                Assert.Equal(3, elements.Count);
                using (var bmp = new Bitmap(EasyMakeForm.PreviewWidth, EasyMakeForm.PreviewHeight))
                using (var g = Graphics.FromImage(bmp))
                {
                    RectangleF first = elements[1].GetRegion().GetBounds(g);
                    // At the default font ratio, the first character's cell is between 60 and 125
                    // pixels tall.
                    Assert.InRange(first.Height, 60, 125);
                    Assert.True(first.Bottom <= elements[2].GetRegion().GetBounds(g).Top + 1);
                }

                stamp.FontRatio = 50;
                using (var bmp = new Bitmap(EasyMakeForm.PreviewWidth, EasyMakeForm.PreviewHeight))
                using (var g = Graphics.FromImage(bmp))
                {
                    // At FontRatio 50 the expected range is about half: 60/2 = 30 and 125/2 =
                    // 62.5, widened to 25 through 62.
                    Assert.InRange(form.BuildDrawElement(stamp, false)[1].GetRegion().GetBounds(g).Height, 25, 62);
                }

                // Random paste varies each paint but leaves the seal's own outline as it was.
                var pasted = form.BuildDrawElement(stamp, true)[1];
                // Each call paints the random-paste element three times or not at all, clears the
                // bitmap, then paints its outline and returns the PNG bytes.
                Func<bool, byte[]> outline = paintFirst =>
                {
                    using (var bmp = new Bitmap(EasyMakeForm.PreviewWidth, EasyMakeForm.PreviewHeight))
                    using (var png = new MemoryStream())
                    {
                        using (var g = Graphics.FromImage(bmp))
                        {
                            for (int i = 0; paintFirst && i < 3; i++) pasted.PaintProcess(g);
                            g.Clear(Color.White);
                            pasted.MovingPaintProcess(g);
                        }
                        bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        return png.ToArray();
                    }
                };
                // The outline must come out byte for byte the same whether or not the random
                // paints ran first.
                Assert.Equal(outline(false), outline(true));
            }
        }

        [Fact]
        public void SealFramesAndLinesAreLaidOutEvenly()
        {
            using (var form = NewMainForm())
            {
                // A rounded frame's band is as wide across its corners as along its edges (here
                // painted at twice the size).
                var seals = new (StampEntityBase, int)[]
                {
                    (new DataStamp { FrameFigure = 2, FrameCornerRadius = 60, Thickness = 12 }, 0),
                    (new UserStamp { Direction = 1, FrameCornerRadius = 60, Thickness = 12 }, 2 * (67 - 6)),
                    (new BusinessStamp { FrameFigure = 0, FrameCornerRadius = 60, Thickness = 12 }, 0),
                };
                // The second item of each pair is the row where the diagonal scan starts, at twice
                // the size.
                foreach (var (seal, top) in seals)
                {
                    var frame = form.BuildDrawElement(seal, false).Single(de => de.Tag == null);
                    using (var bmp = new Bitmap(EasyMakeForm.PreviewWidth * 2, EasyMakeForm.PreviewHeight * 2))
                    {
                        using (var g = Graphics.FromImage(bmp))
                        {
                            g.ScaleTransform(2, 2);
                            frame.PaintProcess(g);
                        }
                        // edge counts the opaque pixels in row 256 across the first 120 columns;
                        // corner counts them along a 45° diagonal.
                        int edge = Enumerable.Range(0, 120).Count(i => bmp.GetPixel(i, 256).A > 127);
                        int corner = Enumerable.Range(0, 120).Count(i => bmp.GetPixel(i, top + i).A > 127);
                        // A 45° diagonal crosses the band √2 times as long as the pixels it
                        // counts. For example, with an edge of 24, a corner of 17 gives 17 × 1.414
                        // ≈ 24.0, inside the range 22 to 26.
                        Assert.InRange(corner * Math.Sqrt(2), edge - 2, edge + 2);
                    }
                }

                using (var bmp = new Bitmap(EasyMakeForm.PreviewWidth, EasyMakeForm.PreviewHeight))
                using (var g = Graphics.FromImage(bmp))
                {
                    // The round frame's middle line is centred in the frame.
                    var date = new DataStamp { FrameFigure = 0, MiddleText = "山田" };
                    RectangleF middle = form.BuildDrawElement(date, false)[2].GetRegion().GetBounds(g);
                    // The centre of the middle line must fall between x 127 and 129.
                    Assert.InRange(middle.Left + middle.Width / 2, 127, 129);
                }
            }
        }
    }
}
