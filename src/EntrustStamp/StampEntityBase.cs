/*
 * Defines the shared base for stamp entities. It holds the appearance settings and a list of
 * per-element transforms, reads and writes them as XML attributes, and provides helpers that turn
 * text into GraphicsPaths and wrap each path in a CODrawElement with paint, hit-test and
 * drag-preview callbacks. A subclass builds its elements in BuildDrawItems with these helpers and
 * then calls embedOutlineAndTransformInfo, which links every element to the frame element and
 * applies the stored transforms by list index. When outlined, the frame's Tag holds its own path
 * plus the other elements, and the frame fills them all as one path. Otherwise each element's Tag
 * points at the frame, which it uses as a clip.
 */
using DalvaNo.VelteTia;
using DalvaNo.COMath;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace EntrustStamp {
    /// <summary>
    /// Fields keep their initial values on load when an attribute is missing or unparsable, so
    /// these initializers are also the defaults for older or partial XML.
    /// </summary>
    public abstract class StampEntityBase {
        protected string relatedFilePath = "";
        protected string text = "";
        protected string fontName = "";
        protected bool isFontBold = false;
        protected Color col = Color.FromArgb(216, 0, 22);
        protected double thickness = 4.0;
        protected int blur = 0;
        protected float pasteEdge = 9.5f;
        protected bool isOutlined = false;
        /// <summary>
        /// Entry i is applied to draw element i by embedTransformInfo, so the order must match the
        /// order BuildDrawItems returns.
        /// </summary>
        protected List<StampTransform> transforms = new List<StampTransform>();
        protected bool clipFrame = true;
        /// <summary>
        /// The abstract property runs from the base constructor, before the derived constructor
        /// body, so an override must not depend on state that body sets.
        /// </summary>
        public StampEntityBase() {
            pasteEdge = InitPasteEdgeSize;
        }
        /// <summary>
        /// Defaults are the identity: no translation, rotation or shear, and a scale of 1 on both
        /// axes.
        /// </summary>
        public class StampTransform {
            protected DalvaNo.COMath.CO2DVector translation = new DalvaNo.COMath.CO2DVector();
            protected float rotateDegree = 0.0f;
            protected float shearX = 0.0f;
            protected DalvaNo.COMath.CO2DVector scale = new DalvaNo.COMath.CO2DVector(1, 1);
            public StampTransform() {
            }
            public DalvaNo.COMath.CO2DVector Translation {
                get => translation;
                set => translation = value;
            }
            public float RotateDegree {
                get => rotateDegree;
                set => rotateDegree = value;
            }
            public float ShearX {
                get => shearX;
                set => shearX = value;
            }
            public DalvaNo.COMath.CO2DVector Scale {
                get => scale;
                set => scale = value;
            }
            public void XMLSerialize(XElement element, bool isStoring) {
                if (isStoring) {
                    element.SetAttributeValue("translationX", translation.X);
                    element.SetAttributeValue("translationY", translation.Y);
                    element.SetAttributeValue("rotateDegree", rotateDegree);
                    element.SetAttributeValue("shearX", shearX);
                    element.SetAttributeValue("scaleX", scale.X);
                    element.SetAttributeValue("scaleY", scale.Y);
                }
                else {
                    // Reading uses the invariant culture, matching the culture-independent text
                    // that SetAttributeValue writes; a missing or bad attribute leaves the current
                    // value in place.
                    var attr = element.Attribute("translationX");
                    if (attr != null && double.TryParse(attr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var doubleValue)) {
                        translation.X = doubleValue;
                    }
                    attr = element.Attribute("translationY");
                    if (attr != null && double.TryParse(attr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out doubleValue)) {
                        translation.Y = doubleValue;
                    }
                    attr = element.Attribute("rotateDegree");
                    if (attr != null && float.TryParse(attr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var floatValue)) {
                        rotateDegree = floatValue;
                    }
                    attr = element.Attribute("shearX");
                    if (attr != null && float.TryParse(attr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out floatValue)) {
                        shearX = floatValue;
                    }
                    attr = element.Attribute("scaleX");
                    if (attr != null && double.TryParse(attr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out doubleValue)) {
                        scale.X = doubleValue;
                    }
                    attr = element.Attribute("scaleY");
                    if (attr != null && double.TryParse(attr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out doubleValue)) {
                        scale.Y = doubleValue;
                    }
                }
            }
        }
        public string RelatedFilePath {
            get => relatedFilePath;
            set => relatedFilePath = value;
        }
        public string Text {
            get => text;
            set => text = value;
        }
        public string FontName {
            get => fontName;
            set => fontName = value;
        }
        public bool IsFontBold {
            get => isFontBold;
            set => isFontBold = value;
        }
        public Color Col {
            get => col;
            set => col = value;
        }
        public double Thickness {
            get => thickness;
            set => thickness = value;
        }
        public int Blur {
            get => blur;
            set => blur = value;
        }
        public float PasteEdge {
            get => pasteEdge;
            set => pasteEdge = value;
        }
        public bool IsOutlined {
            get => isOutlined;
            set => isOutlined = value;
        }
        public List<StampTransform> Transforms {
            get => transforms;
        }
        public bool ClipFrame {
            get => clipFrame;
            set => clipFrame = value;
        }
        /// <summary>
        /// convertFontProc receives a Graphics, the text, its target rectangle, a font name, a
        /// style and a ratio, and returns the Font to lay the text out with (see
        /// makeTextGraphicsPath).
        /// </summary>
        public abstract List<CODrawElement> BuildDrawItems(Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc, bool isRandomPaste);
        public abstract float InitPasteEdgeSize {
            get;
        }
        /// <summary>
        /// Returns null when the class attribute is missing or names no type that can be found.
        /// </summary>
        public static StampEntityBase XMLDeserialize(XElement element) {
            var attr = element.Attribute("class");
            if (attr != null) {
                string className = attr.Value;
                // Only the short class name is stored, so the type is looked up in the namespace
                // named after the application's product name.
                Type stampType = Type.GetType(System.Windows.Forms.Application.ProductName + "." + className);
                if (null != stampType) {
                    // Creates the instance through its parameterless constructor, then fills it
                    // from the same element.
                    var stamp = stampType.InvokeMember(null, BindingFlags.CreateInstance, null, null, null) as StampEntityBase;
                    stamp.XMLSerialize(element, false);
                    return stamp;
                }
            }
            return null;
        }
        public virtual void XMLSerialize(XElement element, bool isStoring) {
            if (isStoring) {
                element.SetAttributeValue("class", GetType().Name);
                element.SetAttributeValue("text", text);
                element.SetAttributeValue("fontName", fontName);
                element.SetAttributeValue("isfontbold", isFontBold);
                // ToArgb gives a signed int, so an opaque color is written as its two's-complement
                // hex; for example the default color is ARGB 0xFFD80016, which is written as
                // "ffd80016", and parsing it with HexNumber gives back the same negative int.
                element.SetAttributeValue("col", Convert.ToString(col.ToArgb(), 16));
                element.SetAttributeValue("thickness", thickness);
                element.SetAttributeValue("blur", blur);
                element.SetAttributeValue("pasteEdge", pasteEdge);
                element.SetAttributeValue("isoutlined", isOutlined);
                // Each transform becomes a child "transform" element under one "transforms"
                // element, in list order.
                var transformsElement = new XElement("transforms");
                element.Add(transformsElement);
                transforms.ForEach(transform => {
                    var eltran = new XElement("transform");
                    transformsElement.Add(eltran);
                    transform.XMLSerialize(eltran, isStoring);
                });

                element.SetAttributeValue("clipFrame", clipFrame);
            }
            else {
                var attr = element.Attribute("text");
                if (attr != null) {
                    text = attr.Value;
                }
                attr = element.Attribute("fontName");
                if (attr != null) {
                    fontName = attr.Value;
                }
                attr = element.Attribute("isfontbold");
                if (attr != null && bool.TryParse(attr.Value, out var boolValue)) {
                    isFontBold = boolValue;
                }
                attr = element.Attribute("col");
                if (attr != null && int.TryParse(attr.Value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out int argb)) {
                    col = Color.FromArgb(argb);
                }
                attr = element.Attribute("thickness");
                if (attr != null && double.TryParse(attr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var doubleValue)) {
                    thickness = doubleValue;
                }
                attr = element.Attribute("blur");
                if (attr != null && int.TryParse(attr.Value, out var intValue)) {
                    blur = intValue;
                }
                attr = element.Attribute("pasteEdge");
                if (attr != null && float.TryParse(attr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var floatValue)) {
                    pasteEdge = floatValue;
                }
                attr = element.Attribute("isoutlined");
                if (attr != null && bool.TryParse(attr.Value, out boolValue)) {
                    isOutlined = boolValue;
                }
                // Loaded transforms are appended to the current list, and only children named
                // "transform" are read.
                var transformsElement = element.Element("transforms");
                if (transformsElement != null) {
                    foreach (var eltran in transformsElement.Elements().Where(n => n.Name.ToString().Equals("transform"))) {
                        StampTransform transform = new StampTransform();
                        transform.XMLSerialize(eltran, isStoring);
                        transforms.Add(transform);
                    }
                }
                attr = element.Attribute("clipFrame");
                if (attr != null && bool.TryParse(attr.Value, out boolValue)) {
                    clipFrame = boolValue;
                }
            }
        }
        /// <summary>
        /// Links the elements of one stamp to its frame in one of two ways. When outlined, every
        /// element except the frame is added to the list in the frame's Tag tuple, so the frame
        /// paints them as part of its own path. Otherwise each of those elements gets the frame
        /// itself as its Tag, and the paint callback later uses the frame as a clip.
        /// </summary>
        protected void embedOutline(List<CODrawElement> drawElements, CODrawElement frameDe) {
            if (isOutlined) {
                // The tuple is present only when the frame was built by makeGenericDrawElement
                // while isOutlined was true.
                var outlineInfo = frameDe.Tag as Tuple<GraphicsPath, List<CODrawElement>>;
                if (outlineInfo != null && outlineInfo.Item2 != null) {
                    drawElements.ForEach(de => {
                        if (de != frameDe) {
                            outlineInfo.Item2.Add(de);
                        }
                    });
                    // An empty list makes the frame's paint callback skip drawing entirely, so a
                    // single null entry keeps the frame drawable; the paint loop ignores the null.
                    if (outlineInfo.Item2.Count <= 0) {
                        //文字や絵柄が全て枠外にある場合、空の指定を入れてから設定前に戻す
                        outlineInfo.Item2.Add(null);
                    }
                }
            }
            else {
                drawElements.ForEach(de => {
                    if (de != frameDe) {
                        de.Tag = frameDe;
                    }
                });
            }
        }
        /// <summary>
        /// Transforms are applied only when there is exactly one per element; on any count
        /// mismatch, every element keeps its current matrix.
        /// </summary>
        protected void embedTransformInfo(List<CODrawElement> drawElements) {
            if (drawElements.Count == transforms.Count) {
                for (int ii=0; ii < transforms.Count; ii++) {
                    var transform = transforms[ii];
                    // Shear is passed as a vector whose Y part is always zero.
                    drawElements[ii].SetTransform(transform.Translation, transform.RotateDegree, new DalvaNo.COMath.CO2DVector(transform.ShearX, 0), transform.Scale);
                }
            }
        }
        protected void embedOutlineAndTransformInfo(List<CODrawElement> drawElements, CODrawElement frameDe) {
            embedOutline(drawElements, frameDe);
            embedTransformInfo(drawElements);
        }
        /// <summary>
        /// Builds the mask that gives the "blur" effect. The mask starts as the whole preview
        /// rectangle, and single pixels inside the path are removed from it at random. The caller
        /// intersects the graphics clip with the result, so the removed pixels stay unpainted.
        /// </summary>
        protected Region getBlurClipRegion(GraphicsPath gp, bool isRandomPaste, bool broken) {
            Region clipRegion = new Region(gp);
            Region blurClipRegion = new Region(new Rectangle(0, 0, EasyMakeForm.PreviewWidth, EasyMakeForm.PreviewHeight));
            // The fixed seed gives the same pixel pattern on every call; rand0 advances once per
            // pixel even when the pixel is outside the path, so a pixel's draw depends only on its
            // position.
            Random rand0 = new Random(64643);
            Random rand1 = new Random(new Random().Next(0xffff));
            bool brokend = false;
            for (int X = 0; X < EasyMakeForm.PreviewWidth; X++) {
                for (int Y = 0; Y < EasyMakeForm.PreviewHeight; Y++) {
                    // With blur = 50 a pixel is dropped when rand0 returns 951 to 999, which is 49
                    // of 1000 values, about 4.9%. With blur = 0 nothing is dropped, because
                    // Next(0, 1000) never exceeds 999. In random-paste mode the threshold is drawn
                    // again for each pixel, from 0 to 99.
                    if (rand0.Next(0, 1000) > (1000 - (isRandomPaste ? (int)(rand1.NextDouble() * 100) : blur)) && clipRegion.IsVisible(X, Y)) {
                        // At most one crack per call: each dropped pixel has a 1-in-100 chance of
                        // becoming an 18-pixel circle centred on it, until one crack has been
                        // made.
                        if (broken && !brokend && rand1.Next(100) == 0) {   //かすれ機能をランダム図形で実施している場合、ひびの範囲指定
                            var p = new GraphicsPath();
                            p.AddEllipse(new Rectangle(X - 9, Y - 9, 18, 18));
                            blurClipRegion.Exclude(p);
                            brokend = true;
                        }
                        else {
                            blurClipRegion.Exclude(new Rectangle(X, Y, 1, 1));
                        }
                    }
                }
            }
            return blurClipRegion;
        }
        /// <summary>
        /// Jitters about a quarter of the path points, those where Next(0, 4) returns 3, by up to
        /// ±2 on each axis, multiplied by the given factors. The caller passes 1/scale, so after
        /// the element's scale the shift is about ±2 again. For example, with scale 2 the factor is
        /// 0.5, the shift is ±1 in path units, and that becomes ±2 once scaled. A new path is
        /// returned, except that an empty path is returned as it is.
        /// </summary>
        protected GraphicsPath bleedGraphisPath(GraphicsPath gp, float scaleX, float scaleY) {
            Random rand1 = new Random(new Random().Next(0xffff));
            if (gp.PointCount <= 0) {
                return gp;
            }
            PointF[] points = gp.PathData.Points;
            byte[] types = gp.PathData.Types;
            FillMode fillMode = gp.FillMode;
            for (int ii = 0; ii < gp.PointCount; ii++) {
                if (rand1.Next(0, 4) == 3) {
                    points[ii].X += (float)((rand1.NextDouble() - 0.5) * 4) * scaleX;
                    points[ii].Y += (float)((rand1.NextDouble() - 0.5) * 4) * scaleY;
                }
            }
            return new GraphicsPath(points, types, fillMode);
        }
        /// <summary>
        /// Wraps a path in a draw element. The blur clip and the path bounds are computed once here
        /// and captured by all the callbacks. With isOutlined, the Tag tuple created at the end is
        /// what embedOutline later fills.
        /// </summary>
        protected CODrawElement makeGenericDrawElement(GraphicsPath gp, bool isRandomPaste, bool broken) {
            var drawElement = new CODrawElement();
            Brush brush = new SolidBrush(col);
            Pen editPen = new Pen(new SolidBrush(Color.Black));
            Region clipRegion = getBlurClipRegion(gp, isRandomPaste, broken);
            RectangleF boundsRect = gp.GetBounds();
            drawElement.PaintProcess = g => {
                // A tuple Tag means this element is an outlined frame; a CODrawElement Tag means
                // it is an element clipped by its frame.
                var outlineInfo = drawElement.Tag as Tuple<GraphicsPath, List<CODrawElement>>;
                if (outlineInfo != null && outlineInfo.Item2 != null && outlineInfo.Item2.Count <= 0) {
                    //文字や絵柄が全て枠外にある場合は描画自身はしない
                    return;
                }
                // Each clip step below intersects with the previous one, and the clip saved here
                // is restored after painting.
                var prevclip = g.Clip;
                g.SetClip(clipRegion, CombineMode.Intersect);
                if (outlineInfo != null && outlineInfo.Item2 != null) {
                    if (clipFrame) {
                        using (var edgePen = new Pen(Color.Transparent)) {
                            g.DrawPath(edgePen, gp);  //エッジを切らないと穴がピンク色になるので…
                        }
                        // Clipping to the path widened by 2 units keeps the combined fill from
                        // spilling past the frame's edge.
                        var gpOuter = (GraphicsPath)gp.Clone();
                        using (var widenPen = new Pen(Color.White, 2.0f)) {
                            gpOuter.Widen(widenPen);  //うまく切れないことがあるので念のため太くしておく
                        }
                        var clipReg = new Region(gpOuter);
                        clipReg.Union(gp);
                        g.SetClip(clipReg, CombineMode.Intersect);
                        clipReg.Dispose();
                        gpOuter.Dispose();
                    }
                    // Collects the frame and every linked element's path into one path. With the
                    // alternate fill mode, areas where text overlaps the frame come out as holes.
                    var gpl = (GraphicsPath)gp.Clone();
                    var invMat = drawElement.Matrix.Clone();
                    invMat.Invert();
                    outlineInfo.Item2.ForEach(de => {
                        if (de != null) {
                            if (de.Tag is Tuple<GraphicsPath, List<CODrawElement>> outlineInfo2) {
                                var gp2 = (GraphicsPath)outlineInfo2.Item1.Clone();
                                if (gp2.PointCount > 0) {
                                    var mat = invMat.Clone();
                                    // Multiply prepends by default, so points go through the
                                    // element's matrix first and then through the inverse of the
                                    // frame's matrix, which takes them from the element's local
                                    // coordinates into the frame's local coordinates.
                                    mat.Multiply(de.Matrix);
                                    gp2.Transform(mat);
                                    gpl.AddPath(gp2, false);
                                    mat.Dispose();
                                }
                                gp2.Dispose();
                            }
                        }
                    });
                    if (isRandomPaste) {
                        CO2DVector trans, scale;
                        drawElement.DecomposeMatrix(out trans, out _, out _, out scale);
                        // Uses the scale of this frame element, because the combined path is drawn
                        // under the frame's matrix.
                        gpl = bleedGraphisPath(gpl, (float)(1.0 / scale.X), (float)(1.0 / scale.Y));
                    }
                    g.FillPath(brush, gpl);
                    gpl.Dispose();
                    invMat.Dispose();
                }
                else {
                    // The non-outlined case clips to the frame's region so that only the part
                    // inside the frame is painted.
                    if (clipFrame) {
                        if (drawElement.Tag is CODrawElement frameDe) {
                            clip2(frameDe.GetRegion());
                        }
                    }
                    // The jitter goes into a copy for this paint, so gp keeps its shape for the
                    // next paint and for hit testing.
                    var gpPaint = gp;
                    if (isRandomPaste) {
                        CO2DVector trans, scale;
                        drawElement.DecomposeMatrix(out trans, out _, out _, out scale);
                        gpPaint = bleedGraphisPath(gp, (float)(1.0 / scale.X), (float)(1.0 / scale.Y));
                    }
                    g.FillPath(brush, gpPaint);
                }
                g.Clip = prevclip;
                prevclip.Dispose();

                // Applies the inverse of this element's matrix only while the clip is set, so this
                // element's own transform does not move the frame region; the graphics transform
                // is then restored.
                void clip2(Region region) {
                    var mtxSave = g.Transform;
                    Matrix invMat = drawElement.Matrix.Clone();
                    invMat.Invert();
                    g.MultiplyTransform(invMat);
                    g.SetClip(region, CombineMode.Intersect);
                    g.Transform = mtxSave;
                }
            };
            drawElement.SelectPaintProcess = drawElement.PaintProcess;
            // Drag preview. The bounds corners are mapped by hand and drawn under an identity
            // transform, so the rectangle's 1-unit pen is not scaled. The path outline is drawn
            // under the element's transform.
            drawElement.MovingPaintProcess = g => {
                PointF[] rect = { new PointF(boundsRect.Left, boundsRect.Top), new PointF(boundsRect.Right, boundsRect.Top), new PointF(boundsRect.Right, boundsRect.Bottom), new PointF(boundsRect.Left, boundsRect.Bottom) };
                Matrix mtxSave = g.Transform.Clone();
                g.Transform = new Matrix();
                mtxSave.TransformPoints(rect);
                g.DrawPolygon(editPen, rect);
                g.Transform = mtxSave;
                g.DrawPath(editPen, gp);
            };
            drawElement.GetRegionProcess = () => {
                // An element linked to a frame is hit-tested by its whole bounding box.
                if (drawElement.Tag is CODrawElement) {
                    return new Region(boundsRect);  //Tagが座標を保つ図形ならば、書いている領域全体を選ぶ扱いにする
                }
                var gpnew = (GraphicsPath)gp.Clone();
                gpnew.FillMode = FillMode.Winding;  //文字や図形の穴部分(「P」での○部分など)に入った時、選択にならないようにする
                return new Region(gpnew);
            };
            // Set last, so the tuple holds the same path that the callbacks captured.
            if (isOutlined) {
                drawElement.Tag = new Tuple<GraphicsPath, List<CODrawElement>>(gp, new List<CODrawElement>());
            }
            return drawElement;
        }
        /// <summary>
        /// Lays out the text in a font chosen by convertFontProc. If AddString throws, it retries
        /// once with a fallback font family, picked by whether the font's name contains "明朝". The
        /// finished path is then centred on strRect.
        /// </summary>
        protected GraphicsPath makeTextGraphicsPath(string str, RectangleF strRect, string fontName, FontStyle fontStyle, int fontRatio, Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc, bool isVertical) {
            var gp = new GraphicsPath();
            Font font = null;
            // A Graphics from the main form is created only to let convertFontProc measure or size
            // the font, and it is disposed right after.
            using (var g = MainForm.Form.CreateGraphics()) {
                font = convertFontProc(g, str, strRect, fontName, fontStyle, fontRatio);
            }
            var fmt = new StringFormat();
            fmt.FormatFlags |= StringFormatFlags.NoWrap;            //横方向に伸びが見られないようにNoWrapを指定
            if (isVertical) {
                fmt.FormatFlags |= StringFormatFlags.DirectionVertical;
            }
            try {
                gp.AddString(str, font.FontFamily, (int)fontStyle, font.SizeInPoints, strRect, fmt);
            }
            catch {            //Unable to create font instanceを拾うために、一応NoWrapを指定した子がめちゃ長い文字はMSPゴシックや明朝(のどちらか)で変換するようにする。
                string fallbackFontName = "ＭＳ ゴシック";
                if (font.FontFamily.Name.IndexOf("明朝") >= 0) {
                    fallbackFontName = "ＭＳ 明朝";
                }
                using (var g = MainForm.Form.CreateGraphics()) {
                    font = convertFontProc(g, str, strRect, fallbackFontName, fontStyle, fontRatio);
                }
                gp.AddString(str, font.FontFamily, (int)fontStyle, font.SizeInPoints, strRect, fmt);
            }
            var rect = gp.GetBounds();
            Matrix mat = new Matrix();
            // Moves the centre of the glyph bounds onto the centre of the rectangle. For example,
            // with strRect (0,0,100,50) and glyph bounds (10,5,60,30), the centres are (50,25) and
            // (40,20), so the path is translated by (10,5).
            mat.Translate(strRect.Left + strRect.Width / 2 - (rect.Left + rect.Width / 2), strRect.Top + strRect.Height / 2 - (rect.Top + rect.Height / 2));
            gp.Transform(mat);
            return gp;
        }
        /// <summary>
        /// The optional matrix is applied after centring and before the element is built, so the
        /// stored bounds and the blur mask reflect it; the broken (crack) option is always off for
        /// text.
        /// </summary>
        protected CODrawElement makeTextDrawElement(string str, RectangleF strRect, string fontName, FontStyle fontStyle, int fontRatio, Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc, bool isVertical, bool isRandomPaste, Matrix mat = null, FillMode fillMode = FillMode.Alternate) {
            var gp = makeTextGraphicsPath(str, strRect, fontName, fontStyle, fontRatio, convertFontProc, isVertical);
            gp.FillMode = fillMode;
            if (mat != null) {
                gp.Transform(mat);
            }
            return makeGenericDrawElement(gp, isRandomPaste, false);
        }
    }
}
