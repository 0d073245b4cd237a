/*
 * Exercises the drawing library without the application: canvases are built in code with a select
 * tool or create tools, squares come from CanvasDriver, and mouse input goes through CanvasDriver,
 * which calls the canvas's own handlers. Tests whose tools read the pointer position or need a
 * paint show the canvas in a window first. The rest check the command processor's undo, redo and
 * dirty-mark rules, the document's observers, the string, encoding, path, file and cipher helpers,
 * and vector and matrix math.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DalvaNo;
using DalvaNo.COMath;
using DalvaNo.System;
using DalvaNo.VelteTia;
using Xunit;
using static EntrustStamp.Tests.CanvasDriver;

namespace EntrustStamp.Tests
{
    /// <summary>Jobs 12 to 17: the DalvaNo drawing library.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// Registers the select tool and then makes it current, the order all canvases in these
        /// tests use.
        /// </summary>
        static COGeneralCanvas selectCanvas(out CODrawToolSelect tool)
        {
            var canvas = new COGeneralCanvas();
            tool = new CODrawToolSelect();
            canvas.AddDrawTool(tool);
            canvas.SetCurrentDrawTool(tool);
            return canvas;
        }

        [Fact]
        public void SelectToolSelectsAClickedElementAndMovesItByDragging()
        {
            var canvas = selectCanvas(out var tool);
            var square = Square(50, 50, 40);
            canvas.DrawElements.Add(square);
            var selchanges = new List<CODrawElement>();
            CODrawElementsTransformEventArgs moved = null;
            canvas.SelchangeElements += (o, e) => selchanges.AddRange(e.Elements);
            canvas.ElementTransformed += (o, e) => moved = e;

            // (60,60) lies inside the square covering 50 to 90 on both axes, so the click hits it.
            Down(canvas, 60, 60);
            Up(canvas, 60, 60);
            Assert.True(square.IsSelected);
            Assert.Contains(square, selchanges);

            // The drag from (60,60) to (90,80) moves the square by (30,20), which appears as the
            // matrix offset.
            Drag(canvas, 60, 60, 90, 80);
            Assert.Equal(30, square.Matrix.OffsetX, 3);
            Assert.Equal(20, square.Matrix.OffsetY, 3);
            Assert.Same(square, Assert.Single(moved.Elements));

            // Without rectangle selection a click on nothing only clears, and the next event
            // reports only what that click changed.
            tool.UseRectSelect = false;
            var other = Square(150, 50, 40);
            canvas.DrawElements.Add(other);
            var reported = new List<CODrawElement[]>();
            // This handler is added only now, so it collects just the two clicks below, one list
            // per event.
            canvas.SelchangeElements += (o, e) => reported.Add(e.Elements.ToArray());
            Down(canvas, 300, 300);
            Up(canvas, 300, 300);
            Down(canvas, 160, 60);
            Up(canvas, 160, 60);
            // The first event carries only the element that was deselected, and the second only
            // the newly selected one.
            Assert.Equal(new[] { square }, reported[0]);
            Assert.Equal(new[] { other }, reported[1]);
        }

        [Fact]
        public void SelectToolRectangleSelectsWhatItCoversAndAnEmptyClickClears()
        {
            var canvas = selectCanvas(out _);
            var inside = Square(20, 20, 20);
            var outside = Square(200, 200, 20);
            var locked = Square(30, 50, 10);
            locked.IsSelectable = false;
            canvas.DrawElements.AddRange(new[] { inside, outside, locked });

            // The rectangle from 5 to 100 covers the inside square and the locked square; the
            // locked one stays unselected because it is not selectable.
            Drag(canvas, 5, 5, 100, 100);
            Assert.True(inside.IsSelected);
            Assert.False(outside.IsSelected);
            Assert.False(locked.IsSelected);

            // (150,10) is on no element, so the click clears the selection.
            Down(canvas, 150, 10);
            Up(canvas, 150, 10);
            Assert.False(inside.IsSelected);
        }

        [Fact]
        public void ShortDragIsAClickAndAnImmovableElementStaysPut()
        {
            var canvas = selectCanvas(out _);
            var square = Square(50, 50, 40);
            var fixedSquare = Square(150, 50, 40);
            fixedSquare.IsMovable = false;
            canvas.DrawElements.AddRange(new[] { square, fixedSquare });

            // A one-pixel drag counts as a click: it selects but leaves the offset at 0.
            Drag(canvas, 60, 60, 61, 61);
            Assert.True(square.IsSelected);
            Assert.Equal(0, square.Matrix.OffsetX);

            // An element that is not movable is still selected by a drag, but its matrix does not
            // change.
            Drag(canvas, 160, 60, 200, 100);
            Assert.True(fixedSquare.IsSelected);
            Assert.Equal(0, fixedSquare.Matrix.OffsetX);
        }

        [Fact]
        public void ZoomAndScrollMapClientPointsToLogicalOnesForHitTesting()
        {
            var canvas = selectCanvas(out var tool);
            // At zoom 2, a logical point is half its client point.
            canvas.ZoomFactor = new CO2DVector(2, 2);
            var square = Square(50, 50, 40);
            canvas.DrawElements.Add(square);

            // For example, (120,180) in client pixels becomes (60,90) in logical units.
            CO2DVector logical = canvas.ClientToLogic(new Point(120, 180));
            Assert.Equal(60, logical.X, 3);
            Assert.Equal(90, logical.Y, 3);

            // Client (60,60) is logical (30,30), outside the square from 50 to 90, so nothing is
            // selected.
            Down(canvas, 60, 60);
            Up(canvas, 60, 60);
            Assert.False(square.IsSelected);
            // Client (120,120) is logical (60,60), inside the square, so it is selected.
            Down(canvas, 120, 120);
            Up(canvas, 120, 120);
            Assert.True(square.IsSelected);

            // A moved group snaps its box centre (100, 70) to another element's origin (0, 0),
            // in logical units at this zoom.
            tool.UseGuide = true;
            var second = Square(110, 50, 40);
            canvas.DrawElements.AddRange(new[] { second, Square(400, 400, 20) });
            // The square is already selected, so both squares move together.
            second.Select(true);
            // The drag is (-198,-138) pixels, or (-99,-69) logical units, one short in each axis;
            // the guide snaps the rest, so both squares end at an offset of (-100,-70).
            Drag(canvas, 120, 120, 120 - 198, 120 - 138);
            Assert.Equal(-100, square.Matrix.OffsetX, 3);
            Assert.Equal(-70, second.Matrix.OffsetY, 3);
        }

        [Fact]
        public void HandlesScaleAndRotateTheSelectedElement()
        {
            var canvas = selectCanvas(out _);
            var square = Square(100, 100, 100);
            canvas.DrawElements.Add(square);
            // A shown canvas has a handle, so CanvasDriver also moves the pointer, which the
            // handles read.
            using (Show(canvas))
            {
                Down(canvas, 150, 150);
                // Selecting the square first makes its handles available for the drags below.
                Up(canvas, 150, 150);

                // The top-left rotate handle released on the centre leaves a real matrix.
                Drag(canvas, 95, 95, 150, 150);
                // DrawToBitmap forces a paint with the new matrix before it is checked for NaN.
                using (var bmp = new Bitmap(400, 400)) { canvas.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 400)); }
                Assert.DoesNotContain(square.Matrix.Elements, float.IsNaN);

                // Bottom-right handle, just outside the corner, dragged 50 further out.
                Drag(canvas, 205, 205, 255, 255);
                square.DecomposeMatrix(out _, out _, out _, out CO2DVector scale);
                // The previous rotation changed the matrix, so the check is a loose lower bound
                // and not an exact scale.
                Assert.True(scale.X > 1.2 && scale.Y > 1.2, $"scale {scale.X}, {scale.Y}");

                var before = square.Matrix.Elements;
                // Top-left handle turns the element.
                Drag(canvas, 95, 95, 60, 180);
                square.DecomposeMatrix(out _, out float degree, out _, out _);
                Assert.NotEqual(0, degree, 1);
                Assert.NotEqual(before, square.Matrix.Elements);
            }
        }

        [Fact]
        public void DragOfADragDropItemHandsTheElementToTheDropAction()
        {
            var canvas = selectCanvas(out var tool);
            // In this mode a drag hands the pressed element to DragDropAction instead of moving
            // it.
            tool.IsDragDropDrawItem = true;
            var dropped = new List<CODrawElement>();
            tool.DragDropAction = de => dropped.Add(de);
            var square = Square(50, 50, 40);
            canvas.DrawElements.Add(square);

            // A 4-pixel drag does not reach the drop action; a 40-pixel drag hands it the square
            // exactly once.
            Drag(canvas, 60, 60, 64, 64);
            Assert.Empty(dropped);
            Drag(canvas, 60, 60, 100, 100);
            Assert.Same(square, Assert.Single(dropped));
        }

        [Fact]
        public void RectangleCreateToolRaisesItsEventWithTheDrawnRectangle()
        {
            var canvas = new COGeneralCanvas();
            var tool = new CODrawToolRectangleCreate();
            canvas.AddDrawTool(tool);
            canvas.SetCurrentDrawTool(tool);
            CORectangleElementCreatedEventArgs created = null;
            canvas.RectangleElementCreated += (o, e) => created = e;

            // The drag runs backwards, from bottom right to top left; the reported rectangle is
            // still (10,20) with size 50 by 50.
            Drag(canvas, 60, 70, 10, 20);

            Assert.Equal(new RectangleF(10, 20, 50, 50), created.Rectangle);
            // The element from the event is the one added to the canvas.
            Assert.Same(created.Element, Assert.Single(canvas.DrawElements));
        }

        [Fact]
        public void OtherCreateToolsRaiseTheirEventsWithTheDrawnShape()
        {
            // Zoom 2 shows which events report client pixels and which report logical units.
            var canvas = new COGeneralCanvas { ZoomFactor = new CO2DVector(2, 2) };
            var ellipse = new CODrawToolEllipseCreate();
            var line = new CODrawToolLineCreate();
            var star = new CODrawToolRegularPolygonCreate(true) { VertexCount = 5 };
            var polygon = new CODrawToolPolygonCreate();
            var textBox = new CODrawToolTextBoxCreate();
            foreach (var tool in new CODrawTool[] { ellipse, line, star, polygon, textBox }) canvas.AddDrawTool(tool);
            var events = new List<object>();
            canvas.EllipseElementCreated += (o, e) => events.Add(e);
            canvas.LineElementCreated += (o, e) => events.Add(e);
            canvas.PolygonElementCreated += (o, e) => events.Add(e);
            canvas.TextBoxElementCreated += (o, e) => events.Add(e);

            canvas.SetCurrentDrawTool(ellipse);
            Drag(canvas, 10, 10, 50, 30);
            // The ellipse and line events report client pixels, unchanged by the zoom.
            Assert.Equal(new RectangleF(10, 10, 40, 20), ((COEllipseElementCreatedEventArgs)events.Last()).Rectangle);

            canvas.SetCurrentDrawTool(line);
            Drag(canvas, 10, 10, 50, 30);
            var lineArgs = (COLineElementCreatedEventArgs)events.Last();
            Assert.Equal(new PointF(10, 10), lineArgs.Point0);
            Assert.Equal(new PointF(50, 30), lineArgs.Point1);

            canvas.SetCurrentDrawTool(star);
            // Dragging 40 pixels up from (100,100) sets the star's outer radius.
            Drag(canvas, 100, 100, 100, 60);
            var starArgs = (COPolygonElementCreatedEventArgs)events.Last();
            Assert.True(starArgs.IsRegular);
            // A five-pointed star has ten vertices; those at even indexes sit 40 pixels from the
            // centre.
            Assert.Equal(10, starArgs.Vertices.Count);
            Assert.All(starArgs.Vertices.Where((v, i) => i % 2 == 0), v => Assert.Equal(40, (v - new CO2DVector(100, 100)).GetLength(), 2));

            canvas.SetCurrentDrawTool(polygon);
            // Each left press adds a vertex, and the right press ends the polygon.
            Down(canvas, 20, 20);
            Down(canvas, 80, 20);
            Down(canvas, 80, 60);
            Down(canvas, 0, 0, MouseButtons.Right);
            var polygonArgs = (COPolygonElementCreatedEventArgs)events.Last();
            Assert.True(polygonArgs.IsLogical);
            // The polygon reports logical units, flagged by IsLogical: client X values 20, 80 and
            // 80 become 10, 40 and 40.
            Assert.Equal(new[] { 10.0, 40.0, 40.0 }, polygonArgs.Vertices.Select(v => v.X));

            canvas.SetCurrentDrawTool(textBox);
            // The text box tool creates on a single press, at the pressed point.
            Down(canvas, 30, 40);
            Assert.Equal(new PointF(30, 40), ((COTextBoxElementCreatedEventArgs)events.Last()).Point);
            Assert.Equal(5, events.Count);
            // One event and one added element come from each of the five tools.
            Assert.Equal(5, canvas.DrawElements.Count);
        }

        [Fact]
        public void CreateToolsIgnoreTinyDragsAndCanLeaveTheElementOut()
        {
            var canvas = new COGeneralCanvas();
            var tool = new CODrawToolRectangleCreate();
            canvas.AddDrawTool(tool);
            canvas.SetCurrentDrawTool(tool);
            int created = 0;
            canvas.RectangleElementCreated += (o, e) => created++;

            // A drag of 1 by 2 pixels is too small and creates nothing.
            Drag(canvas, 10, 10, 11, 12);
            Assert.Equal(0, created);

            // With this off the event still fires, but the element is not added to the canvas.
            tool.IsAddableDrawElement = false;
            Drag(canvas, 10, 10, 40, 40);
            Assert.Equal(1, created);
            Assert.Empty(canvas.DrawElements);

            // A star dragged back onto its centre draws its preview and creates nothing.
            var star = new CODrawToolRegularPolygonCreate(true);
            canvas.AddDrawTool(star);
            canvas.SetCurrentDrawTool(star);
            // The canvas is shown so that DrawToBitmap below paints the star's preview while the
            // drag is still in progress.
            using (Show(canvas))
            {
                Down(canvas, 200, 200);
                Move(canvas, 240, 230);
                Move(canvas, 200, 200);
                using (var bmp = new Bitmap(400, 400)) { canvas.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 400)); }
                Up(canvas, 200, 200);
            }
            // Still empty: the rectangle above was never added, and the star collapsed to its
            // centre.
            Assert.Empty(canvas.DrawElements);
        }

        [Fact]
        public void VertexEditToolReportsTheDraggedVertexAndLeavesOnAMiss()
        {
            var canvas = new COGeneralCanvas();
            var tool = new CODrawToolVertexEdit();
            canvas.AddDrawTool(tool);
            canvas.SetCurrentDrawTool(tool);
            // Each array holds three points, with the middle one at the centre of the others.
            var vertices = new List<CO2DVector[]>
            {
                new[] { new CO2DVector(40, 50), new CO2DVector(50, 50), new CO2DVector(60, 50) },
                new[] { new CO2DVector(140, 50), new CO2DVector(150, 50), new CO2DVector(160, 50) },
                new[] { new CO2DVector(90, 140), new CO2DVector(100, 150), new CO2DVector(110, 160) },
            };
            // The getter returns the test's own list, so changes the tool makes to these arrays
            // can be read back below.
            tool.SetVerticesWithScreenMatrixGetter(() => vertices);
            COEditVertexEventArgs edited = null;
            int aborted = 0;
            canvas.EditVertex += (o, e) => edited = e;
            canvas.AbortVertexEditMode += (o, e) => aborted++;
            using (Show(canvas))
            {
                // Presses on vertex 1 of array 1 at (150,50) and drags it 30 pixels to the right.
                Drag(canvas, 150, 50, 180, 50);

                // Each changed vertex is reported as (array index, point index, new position).
                var moved = edited.ChangedVertexInfo.Single(info => info.Item1 == 1 && info.Item2 == 1).Item3;
                Assert.Equal(180, moved.X, 3);
                Assert.Equal(50, moved.Y, 3);
                // The neighbours' facing handles follow by a third of the move.
                Assert.Equal(70, vertices[0][2].X, 3);
                Assert.Equal(0, aborted);

                // A press that hits no point raises the abort event once.
                Down(canvas, 300, 300);
                Up(canvas, 300, 300);
                Assert.Equal(1, aborted);
            }
        }

        [Fact]
        public void CircleKnobReportsItsDegreeAndRaisesUVChangingWhileDragged()
        {
            var knob = new COCircleAreaControl { Size = new Size(102, 102) };
            // Degrees round-trip through the UV, in reversed rotation too.
            knob.SetUVFromDegree(90);
            Assert.Equal(90, knob.Degree, 2);
            knob.SetUVFromDegree(225);
            Assert.Equal(225, knob.Degree, 2);
            var reversed = new COCircleAreaControl { Size = new Size(102, 102), ReverseRotation = true };
            reversed.SetUVFromDegree(30);
            Assert.Equal(30, reversed.Degree, 2);

            knob.SetUVFromDegree(0);
            var changes = new List<PointF>();
            knob.UVChanging += (o, e) => changes.Add(e.UV);
            // The knob element's matrix offset is its centre in client pixels, where the drag
            // starts.
            var knobCenter = new Point((int)knob.KnobDrawElement.Matrix.OffsetX, (int)knob.KnobDrawElement.Matrix.OffsetY);
            // (51,0) is the top middle of the 102-pixel control; the test expects it to read as 90
            // degrees at full distance 1.
            Drag(knob, knobCenter.X, knobCenter.Y, 51, 0);

            Assert.NotEmpty(changes);
            Assert.Equal(90, knob.Degree, 0);
            Assert.Equal(1, knob.DistanceFromCenter, 2);
        }

        [Fact]
        public void SquareKnobClampsItsUVToTheArea()
        {
            var knob = new COSquareAreaControl { Size = new Size(102, 102) };
            knob.UV = new PointF(0.5f, 0.5f);
            var changes = new List<PointF>();
            knob.UVChanging += (o, e) => changes.Add(e.UV);
            var knobCenter = new Point((int)knob.KnobDrawElement.Matrix.OffsetX, (int)knob.KnobDrawElement.Matrix.OffsetY);

            // The drag goes 500 pixels right and 20 pixels up from the knob's centre.
            Drag(knob, knobCenter.X, knobCenter.Y, knobCenter.X + 500, knobCenter.Y - 20);

            Assert.NotEmpty(changes);
            // U stops at 1 no matter how far the drag goes.
            Assert.Equal(1, knob.UV.X, 3);
            // Moving 20 pixels up lowers V from 0.5 but does not take it to 0.
            Assert.True(knob.UV.Y < 0.5f && knob.UV.Y > 0);
        }

        [Fact]
        public void CommandProcessorUndoesRedoesAndTracksTheDirtyMark()
        {
            var processor = new COCommandProcessor();
            var log = new List<string>();
            int updates = 0;
            processor.UpdateCommandProcess = () => updates++;
            Func<string, COCommand> command = name => new COCommand(true, name) { DoProcess = () => log.Add("do " + name), UndoProcess = () => log.Add("undo " + name) };

            // Submit runs the command's DoProcess at once, so the log fills as commands are
            // submitted.
            processor.Submit(command("a"));
            processor.Submit(command("b"));
            // Marks the state after b as the saved one, so at this point nothing counts as
            // modified.
            processor.MarkDirty();
            Assert.False(processor.IsModified());
            processor.Undo();
            Assert.True(processor.IsModified());
            Assert.True(processor.CanRedo());
            processor.Redo();
            Assert.False(processor.IsModified());
            Assert.Equal(new[] { "do a", "do b", "undo b", "do b" }, log);
            // Four updates: two submits, one undo and one redo; MarkDirty adds none.
            Assert.Equal(4, updates);

            // A new command after undoing past the saved state cuts that state off for good.
            processor.Undo();
            processor.Undo();
            // b's redo is dropped here, so the state after b, the saved one, can never be reached
            // again.
            processor.Submit(command("c"));
            processor.Undo();
            Assert.True(processor.IsModified());
        }

        [Fact]
        public void CommandProcessorRulesForNewCommandsAfterUndoAndUndoableOnes()
        {
            var processor = new COCommandProcessor();
            var log = new List<string>();
            Func<string, bool, COCommand> command = (name, canUndo) => new COCommand(canUndo, name) { DoProcess = () => log.Add("do " + name), UndoProcess = () => log.Add("undo " + name) };

            // Nothing to undo on a new processor.
            Assert.False(processor.CanUndo());
            processor.Submit(command("a", true));
            processor.Submit(command("b", true));
            processor.Undo();
            processor.Submit(command("c", true));
            Assert.False(processor.CanRedo());
            // Submitting after an undo throws away the undone b, leaving a and c.
            Assert.Equal(new[] { "a", "c" }, processor.Commands.Select(c => c.CommandName));

            processor.Submit(command("view", false));
            // A command that cannot be undone still runs, but it is not kept, so the count stays
            // at 2.
            Assert.Equal(2, processor.Commands.Count);
            processor.Undo();
            processor.Undo();
            Assert.False(processor.CanUndo());
            // The two undos undo c and then a; view never appears in the undo part of the log.
            Assert.Equal(new[] { "do a", "do b", "undo b", "do c", "do view", "undo c", "undo a" }, log);
        }

        [Fact]
        public void MultiCommandsUndoAsOneInReverseOrderOrAreRolledBack()
        {
            var processor = new COCommandProcessor();
            var log = new List<string>();
            Func<string, COCommand> command = name => new COCommand(true, name) { DoProcess = () => log.Add("do " + name), UndoProcess = () => log.Add("undo " + name) };

            processor.BeginMultiCommands();
            processor.Submit(command("a"));
            processor.Submit(command("b"));
            Assert.True(processor.IsMultiCommands);
            processor.EndMultiCommands();
            // Both commands submitted between Begin and End are kept as a single command.
            Assert.Single(processor.Commands);
            processor.Undo();
            processor.Redo();
            // Undo runs the parts in reverse order, b before a, and redo runs them in order again.
            Assert.Equal(new[] { "do a", "do b", "undo b", "undo a", "do a", "do b" }, log);

            log.Clear();
            processor.BeginMultiCommands();
            processor.Submit(command("c"));
            processor.Submit(command("d"));
            // c and d are undone at once, d first.
            processor.EndMultiCommandsAndUndoAll();
            // The single entry is still the earlier a-b group, so the rolled-back c-d batch is not
            // kept.
            Assert.Single(processor.Commands);
            Assert.Equal(new[] { "do c", "do d", "undo d", "undo c" }, log);
        }

        [Fact]
        public void DocumentTellsItsObserversAndNamesItselfAfterItsFile()
        {
            var document = new CODocument();
            var seen = new List<object>();
            Action<object, int, object> observer = (sender, param, hint) => seen.Add(hint);
            document.AddUpdateObserver(observer);
            // The copy is made after the observer was added, and its updates reach the same
            // observer.
            var copy = new CODocument(document);

            document.UpdateAllViews(this, 1, "first");
            copy.UpdateAllViews(this, 2, "copy");
            document.RemoveUpdateObserver(observer);
            document.UpdateAllViews(this, 3, "gone");

            // After removal the original's update is not seen; the copy's update was seen before
            // that.
            Assert.Equal(new object[] { "first", "copy" }, seen);
            document.DocumentFilePath = Path.Combine("seals", "name seal.xml");
            // The document name is the file name without its folder and without its extension.
            Assert.Equal("name seal", document.DocumentName);
        }

        [Fact]
        public void MiscUtilsMakeUniqueNamesAndFitStrings()
        {
            // A name without a number suffix gets _0.
            Assert.Equal("seal_0", COMiscUtils.GenerateUniqueString("seal"));
            // A number suffix goes up by one and keeps its width: 009 becomes 010.
            Assert.Equal("seal_010", COMiscUtils.GenerateUniqueString("seal_009"));
            // A non-number suffix is left as it is, and _0 is appended.
            Assert.Equal("seal_x_0", COMiscUtils.GenerateUniqueString("seal_x"));
            // A 14-digit suffix, beyond the Int32 range, still goes up by exactly one.
            Assert.Equal("seal_20261214111333", COMiscUtils.GenerateUniqueString("seal_20261214111332"));
            var taken = new HashSet<string> { "seal", "seal_0", "seal_1" };
            // With a predicate, counting continues past every name it reports as taken: _0 and _1
            // are taken, so _2.
            Assert.Equal("seal_2", COMiscUtils.GenerateUniqueString("seal", taken.Contains));

            using (var bmp = new Bitmap(10, 10))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            {
                string text = "A long seal description";
                // Text that fits in 1000 pixels comes back unchanged.
                Assert.Equal(text, COMiscUtils.AdjustStringForLength(g, text, font, 1000));
                string cut = COMiscUtils.AdjustStringForLength(g, text, font, 60);
                Assert.EndsWith("…", cut);
                // The cut text ends in an ellipsis and measures under 60 pixels, unless it is down
                // to two characters or fewer.
                Assert.True(g.MeasureString(cut, font).Width < 60 || cut.Length <= 2);
            }
        }

        [Fact]
        public void MiscUtilsDetectTextEncodings()
        {
            // Plain ASCII gives back the Encoding.ASCII instance itself.
            Assert.Same(Encoding.ASCII, COMiscUtils.GetCodeFrom(Encoding.ASCII.GetBytes("hanko 123")));
            Assert.Equal(Encoding.UTF8.CodePage, COMiscUtils.GetCodeFrom(Encoding.UTF8.GetBytes("山田太郎の印鑑")).CodePage);
            // Code pages 932 (Shift_JIS) and 51932 (EUC-JP) are told apart from the same Japanese
            // text.
            Assert.Equal(932, COMiscUtils.GetCodeFrom(Encoding.GetEncoding(932).GetBytes("山田太郎の印鑑")).CodePage);
            Assert.Equal(51932, COMiscUtils.GetCodeFrom(Encoding.GetEncoding(51932).GetBytes("山田太郎の印鑑")).CodePage);
            // A short byte sequence expected to be recognised as code page 50220.
            Assert.Equal(50220, COMiscUtils.GetCodeFrom(new byte[] { 0x1B, 0x24, 0x42, 0x3B, 0x33, 0x1B, 0x28, 0x42 }).CodePage);
            Assert.Same(Encoding.Unicode, COMiscUtils.GetCodeFrom(Encoding.Unicode.GetBytes("abc")));
            // Bytes that match no encoding give null.
            Assert.Null(COMiscUtils.GetCodeFrom(new byte[] { 0x01, 0x02, 0xFF, 0x80 }));
        }

        [Fact]
        public void MiscUtilsKnowImageFilesAndConvertPaths()
        {
            Assert.Contains(COMiscUtils.GetImageExtentions(), ext => ext.Equals("*.png", StringComparison.OrdinalIgnoreCase));
            Assert.Contains("*.png", COMiscUtils.GetImageFileFilter().ToLower());
            // The extension is checked without regard to case, and a file without an extension is
            // not an image.
            Assert.True(COMiscUtils.IsImageFile("seal.PNG"));
            Assert.False(COMiscUtils.IsImageFile("seal.xml"));
            Assert.False(COMiscUtils.IsImageFile("seal"));

            // The relative path comes back with a backslash, while the absolute one is joined with
            // a forward slash, as these asserts expect on this system.
            Assert.Equal("stamps\\seal.xml", COMiscUtils.AbsolutePathToRelativePath("/data/app/", "/data/app/stamps/seal.xml"));
            Assert.Equal("/data/app/stamps/seal.xml", COMiscUtils.RelativePathToAbsolutePath("/data/app/", "stamps/seal.xml"));
        }

        [Fact]
        public void MiscUtilsDeleteADirectoryWithReadOnlyFiles()
        {
            // A random folder name under the temp path keeps test runs apart.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "inner"));
            string file = Path.Combine(dir, "inner", "seal.xml");
            File.WriteAllText(file, "<stamp/>");
            // The read-only file sits one folder down, so deletion has to clear the attribute
            // inside a subfolder.
            File.SetAttributes(file, FileAttributes.ReadOnly);

            COMiscUtils.DeleteDirectoryForce(dir);

            Assert.False(Directory.Exists(dir));
        }

        [Fact]
        public void MiscUtilsEncryptAndDecryptBytesStreamsAndStrings()
        {
            byte[] plain = Encoding.UTF8.GetBytes("印鑑データ 0123456789");
            byte[] cipher = COMiscUtils.EncryptData(plain, plain.Length, "pass");
            // Only the first plain.Length bytes are compared, as the cipher may be longer than the
            // plain text.
            Assert.NotEqual(plain, cipher.Take(plain.Length));
            Assert.Equal(plain, COMiscUtils.DecryptData(cipher, cipher.Length, "pass"));
            // A wrong password must throw, whatever the exception type.
            Assert.ThrowsAny<Exception>(() => COMiscUtils.DecryptData(cipher, cipher.Length, "wrong"));

            var encrypted = new MemoryStream();
            COMiscUtils.EncryptData(new MemoryStream(plain), encrypted, "pass");
            var decrypted = new MemoryStream();
            // A new stream over the encrypted bytes is used because the written stream's position
            // is at its end.
            COMiscUtils.DecryptData(new MemoryStream(encrypted.ToArray()), decrypted, "pass");
            Assert.Equal(plain, decrypted.ToArray());

            string text = COMiscUtils.EncryptString("山田", "pass");
            Assert.NotEqual("山田", text);
            Assert.Equal("山田", COMiscUtils.DecryptString(text, "pass"));
        }

        [Fact]
        public void VectorAndMathUtilities()
        {
            var a = new CO2DVector(3, 4);
            var b = new CO2DVector(1, 2);
            Assert.Equal(5, a.GetLength(), 6);
            // a * b on two vectors is the dot product: 3·1 + 4·2 = 11.
            Assert.Equal(11, a * b, 6);
            Assert.Equal(new PointF(4, 6), (PointF)(a + b));
            Assert.Equal(new PointF(6, 8), (PointF)(a * 2));
            Assert.Equal(new PointF(1.5f, 2), (PointF)(a / 2));
            Assert.Equal(new PointF(-3, -4), (PointF)(-a));
            // A new vector with equal values is found in a hash set, so equality and hashing go by
            // value.
            Assert.Contains(new CO2DVector(3, 4), new HashSet<CO2DVector> { a });

            var matrix = new Matrix();
            matrix.Translate(10, 20);
            matrix.Rotate(90);
            // System.Drawing's Matrix prepends each call, so a point is scaled first, then
            // rotated, then translated.
            matrix.Scale(2, 3);
            // (1,1) is scaled to (2,3), rotated 90 degrees to (-3,2), then translated to (7,22).
            PointF p = matrix * new CO2DVector(1, 1);
            Assert.Equal(7, p.X, 3);
            Assert.Equal(22, p.Y, 3);
            COMathUtils.DecomposeMatrix(matrix, out CO2DVector translate, out double degree, out double shear, out CO2DVector scale);
            Assert.Equal(10, translate.X, 3);
            Assert.Equal(90, degree, 3);
            Assert.Equal(0, shear, 3);
            Assert.Equal(2, scale.X, 3);
            Assert.Equal(3, scale.Y, 3);

            RectangleF box = COMathUtils.TransformRectangle(new RectangleF(0, 0, 10, 5), matrix);
            // The corners, scaled and rotated, are (0,0), (0,20), (-15,0) and (-15,20); after
            // translation the bounds run from x -5 to 10 and from y 20 to 40.
            Assert.Equal(new RectangleF(-5, 20, 15, 20), box);
            Assert.Equal(9, COMathUtils.Max(3, 9, -1));
            Assert.Equal(-1f, COMathUtils.Min(3f, 9f, -1f));
            // A gap of 0.0005 is within the 0.001 tolerance, while 0.01 is not; with the default
            // tolerance, 0.1 + 0.2 matches 0.3.
            Assert.True(COMathUtils.NearlyEqual(1.0, 1.0005, 0.001));
            Assert.False(COMathUtils.NearlyEqual(1.0, 1.01, 0.001));
            Assert.True(COMathUtils.NearlyEqual(0.1 + 0.2, 0.3));

            // A mirrored matrix and a quarter turn back, where the cosine is negative or zero,
            // decompose like any other.
            COMathUtils.DecomposeMatrix(new Matrix(-2, 0, 0, 3, 0, 0), out _, out degree, out _, out scale);
            // The mirror shows up as a 180-degree turn, with the sign moved to the Y scale: 2 and
            // -3.
            Assert.Equal(180, degree, 3);
            Assert.Equal(2, scale.X, 3);
            Assert.Equal(-3, scale.Y, 3);
            new CODrawElement { Matrix = new Matrix(0, -2, 3, 0, 0, 0) }.DecomposeMatrix(out _, out float elementDegree, out float elementShear, out CO2DVector elementScale);
            // The first row (0,-2) points to -90 degrees and has length 2, which gives the X
            // scale.
            Assert.Equal(-90, elementDegree, 3);
            Assert.Equal(0, elementShear, 3);
            Assert.Equal(2, elementScale.X, 3);
            Assert.Equal(3, elementScale.Y, 3);

            // The property grid's text reads back under a culture with decimal commas.
            var converter = TypeDescriptor.GetConverter(typeof(CO2DVector));
            // The converter does not convert to its own type.
            Assert.False(converter.CanConvertTo(typeof(CO2DVector)));
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a decimal comma, so the text must read back under the culture that wrote
            // it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(new CO2DVector(1.5, -2.25), converter.ConvertFromString(converter.ConvertToString(new CO2DVector(1.5, -2.25))));
            }
            finally
            {
                // Restored in finally so that a failed assert cannot leave the culture changed for
                // later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
