/*
 * Builds the drawing elements of a three-line date stamp. The frame is an ellipse, square or
 * rounded square, cut by two horizontal bands into upper, middle and lower text areas, and each
 * line can carry a smaller suffix beside it. BuildDrawItems draws the frame path first. It then
 * lays out each line, turning the exact date macro into today's date through checkText and
 * GetDatetimeString. When a line and its suffix don't fit, it shrinks them through the matching
 * contain…Suffix method. XMLSerialize saves and restores the extra settings on top of the base
 * class's attributes, so the same fields drive both layout and persistence.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using DalvaNo.VelteTia;
using System.Xml.Linq;
using System.Globalization;

namespace EntrustStamp {
    public class DataStamp : StampEntityBase {
        /// <summary>
        /// Placeholder text: a line whose text equals this string exactly is drawn as today's date
        /// in the format chosen by datetimePattern. It is public static but not readonly, so
        /// assigning it changes the match for every stamp.
        /// </summary>
        public static String TODAY_DATETIME_MACRO = "$(TODAY_DATETIME)";
        /// <summary>
        /// The middle line defaults to the date macro, so a new stamp shows today's date in the
        /// middle.
        /// </summary>
        protected String middleText = TODAY_DATETIME_MACRO;
        public String MiddleText {
            get { return middleText; }
            set { middleText = value; } }
        protected String middleFontName = "";
        public String MiddleFontName {
            get { return middleFontName; }
            set { middleFontName = value; } }
        protected bool isMiddleFontBold = false;
        public bool IsMiddleFontBold {
            get { return isMiddleFontBold; }
            set { isMiddleFontBold = value; } }
        protected String lowerText = "";
        public String LowerText {
            get { return lowerText; }
            set { lowerText = value; } }
        protected String lowerFontName = "";
        public String LowerFontName {
            get { return lowerFontName; }
            set { lowerFontName = value; } }
        protected bool isLowerFontBold = false;
        public bool IsLowerFontBold {
            get { return isLowerFontBold; }
            set { isLowerFontBold = value; } }
        /// <summary>
        /// Selects a case in GetDatetimeString; it defaults to 0, and any value outside 0 to 10
        /// falls back to the same format as 0.
        /// </summary>
        protected int datetimePattern;
        public int DatetimePattern {
            get { return datetimePattern; }
            set { datetimePattern = value; } }
        /// <summary>
        /// An empty suffix draws its line as a single text element; a non-empty one triggers the
        /// measure-and-fit layout in BuildDrawItems, and the same holds for the middle and lower
        /// suffixes.
        /// </summary>
        protected String upperSuffix = "";
        public String UpperSuffix {
            get { return upperSuffix; }
            set { upperSuffix = value; } }
        protected String middleSuffix = "";
        public String MiddleSuffix {
            get { return middleSuffix; }
            set { middleSuffix = value; } }
        protected String lowerSuffix = "";
        public String LowerSuffix {
            get { return lowerSuffix; }
            set { lowerSuffix = value; } }
        /// <summary>
        /// Frame shape: 0 is an ellipse, 1 a square, 2 a rounded square. BuildDrawItems treats
        /// every value other than 0 like the square when drawing bands and placing text, and
        /// makeReverseElement adds no outline shape for values outside 0 to 2.
        /// </summary>
        protected int frameFigure;
        public int FrameFigure {
            get { return frameFigure; }
            set { frameFigure = value; } }
        /// <summary>
        /// Read only for the rounded frame, where it sets the size of each corner box drawn in
        /// makeReverseElement.
        /// </summary>
        protected double frameCornerRadius = 32;
        public double FrameCornerRadius {
            get { return frameCornerRadius; }
            set { frameCornerRadius = value; } }

        /// <summary>
        /// Formats today's local date for the given pattern. Patterns 2, 5, 8 and 9 use a ja-JP
        /// culture whose calendar is JapaneseCalendar, so the year counts from the current era, and
        /// pattern 9's g adds the era name. The other patterns format with the current culture.
        /// Patterns 0, 3 and 6 print a two-digit year after an apostrophe, and the default repeats
        /// pattern 0.
        /// </summary>
        public static String GetDatetimeString(int pattern) {
            // A fresh culture is built on every call; false makes it ignore user overrides of
            // ja-JP, and setting its calendar affects only this instance.
            CultureInfo japCulture = new CultureInfo("ja-JP", false);
            japCulture.DateTimeFormat.Calendar = new JapaneseCalendar();
            switch (pattern) {
                case 0:
                    return "'" + DateTime.Today.ToString("yy.MM.dd");
                case 1:
                    return DateTime.Today.ToString("yyyy.MM.dd");
                case 2:
                    return DateTime.Today.ToString("yy.MM.dd", japCulture);
                case 3:
                    return "'" + DateTime.Today.ToString("yy-MM-dd");
                case 4:
                    return DateTime.Today.ToString("yyyy-MM-dd");
                case 5:
                    return DateTime.Today.ToString("yy-MM-dd", japCulture);
                case 6:
                    return "'" + DateTime.Today.ToString("yy年MM月dd日");
                case 7:
                    return DateTime.Today.ToString("yyyy年MM月dd日");
                case 8:
                    return DateTime.Today.ToString("yy年MM月dd日", japCulture);
                case 9:
                    return DateTime.Today.ToString("gy年MM月dd日", japCulture);
                case 10:
                    return DateTime.Today.ToString("MM月dd日");
                default:
                    return "'" + DateTime.Today.ToString("yy.MM.dd");
            }
        }

        public override float InitPasteEdgeSize {
            get { return 24f; }
        }

        public DataStamp() : base() {
        }

        /// <summary>
        /// Adds one closed figure for the frame outline to gp, pushed outward on every side by
        /// halfThicknessSign, or inward when it is negative. BuildDrawItems calls it once with 0
        /// for an outlined stamp, which gives the centerline. Otherwise it calls it twice, with +h
        /// and −h, which puts the outer and inner edges of a stroke 2h wide into the same path.
        /// </summary>
        private void makeReverseElement(GraphicsPath gp/*Centerline of the stroke for outline*/, float halfThicknessSign, ref RectangleF frameRect, List<CODrawElement> drawElements, bool isRandomPaste) {
            gp.StartFigure();
            switch (frameFigure) {
                case 0:
                    // Example: frameRect 6,6,244,244 with h = 2 gives an ellipse at 4,4 sized
                    // 248×248; with −2 it gives one at 8,8 sized 240×240.
                    gp.AddEllipse(new RectangleF(frameRect.Left - halfThicknessSign, frameRect.Top - halfThicknessSign, frameRect.Width + halfThicknessSign * 2, frameRect.Height + halfThicknessSign * 2));
                    break;
                case 1:
                    // Each corner moves out by h along both axes, so the side length grows by 2h.
                    PointF[] polygonPoints = {
                        new PointF(frameRect.Left - halfThicknessSign, frameRect.Top - halfThicknessSign),
                        new PointF(frameRect.Right + halfThicknessSign, frameRect.Top - halfThicknessSign),
                        new PointF(frameRect.Right + halfThicknessSign, frameRect.Bottom + halfThicknessSign),
                        new PointF(frameRect.Left - halfThicknessSign, frameRect.Bottom + halfThicknessSign)};
                    gp.AddPolygon(polygonPoints);
                    break;
                case 2:
                    // Each corner arc is drawn in a d×d box, so the arc radius is d/2 and
                    // frameCornerRadius acts as the corner diameter. With 32 and a half thickness
                    // of 2, d = 36 and the arc radius is 18, concentric with the inner arc's 14.
                    float d = (float)frameCornerRadius + halfThicknessSign * 2;
                    // The four arcs run clockwise from the top-left corner at 180°, each sweeping
                    // 90°, and the lines form the straight sides. AddArc and AddLine continue the
                    // current figure, so CloseFigure joins the last arc back to the first.
                    gp.AddArc(new RectangleF(frameRect.Left - halfThicknessSign, frameRect.Top - halfThicknessSign, d, d), 180, 90);
                    gp.AddLine(new PointF(frameRect.Left - halfThicknessSign + d, frameRect.Top - halfThicknessSign), new PointF(frameRect.Right - d + halfThicknessSign, frameRect.Top - halfThicknessSign));
                    gp.AddArc(new RectangleF(frameRect.Right - d + halfThicknessSign, frameRect.Top - halfThicknessSign, d, d), 270, 90);
                    gp.AddLine(new PointF(frameRect.Right + halfThicknessSign, frameRect.Top - halfThicknessSign + d), new PointF(frameRect.Right + halfThicknessSign, frameRect.Bottom - d + halfThicknessSign));
                    gp.AddArc(new RectangleF(frameRect.Right - d + halfThicknessSign, frameRect.Bottom - d + halfThicknessSign, d, d), 0, 90);
                    gp.AddLine(new PointF(frameRect.Right - d + halfThicknessSign, frameRect.Bottom + halfThicknessSign), new PointF(frameRect.Left - halfThicknessSign + d, frameRect.Bottom + halfThicknessSign));
                    gp.AddArc(new RectangleF(frameRect.Left - halfThicknessSign, frameRect.Bottom - d + halfThicknessSign, d, d), 90, 90);
                    break;
            }
            gp.CloseFigure();
        }

        /// <summary>
        /// Returns text unchanged unless it equals TODAY_DATETIME_MACRO exactly, by an ordinal,
        /// case-sensitive comparison; in that case it returns the date for datetimePattern. text
        /// must not be null, since Equals is called on it.
        /// </summary>
        private String checkText(string text, ref RectangleF frameRect, List<CODrawElement> drawElements, bool isRandomPaste) {
            if (!text.Equals(TODAY_DATETIME_MACRO))
                return text;
            return GetDatetimeString(datetimePattern);
        }

        /// <summary>
        /// Adds the upper line's text and its suffix side by side, scaled by ratio. Each rectangle
        /// is inflated horizontally by w·ratio − w per side, so its width becomes w·(2·ratio − 1).
        /// With ratio 1 nothing changes; with ratio 0.816, a 204-wide area becomes about 129 wide.
        /// textRect and suffixRect supply only the measured widths used for placement, and
        /// basicRect is the caller's text area, changed through ref.
        /// </summary>
        private void containUpperSuffix(ref RectangleF basicRect, ref RectangleF textRect, ref RectangleF suffixRect, float ratio, float space, List<CODrawElement> drawElements, Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc, bool isRandomPaste) {
            basicRect.Inflate(basicRect.Width * ratio - basicRect.Width, 0);
            textRect.Inflate(textRect.Width * ratio - textRect.Width, 0);
            suffixRect.Inflate(suffixRect.Width * ratio - suffixRect.Width, 0);
            // The text area moves left by half the suffix width. The suffix area starts from a
            // copy of it and moves right by space + suffix width + half the text-minus-suffix
            // width difference. Example with ratio 1, text 120, suffix 60 and space 10: the text
            // area shifts by −30, and the suffix area shifts a further 10 + 60 + 30 = 100 from
            // there.
            basicRect.Offset(-suffixRect.Width / 2, 0);
            RectangleF suffixRect2 = basicRect;
            suffixRect2.Offset(space + suffixRect.Width + (textRect.Width - suffixRect.Width) / 2, 0);

            // Main text uses size argument 100 and the suffix 70, the same values they were
            // measured with in BuildDrawItems, both in the upper line's font and weight.
            drawElements.Add(makeTextDrawElement(checkText(text, ref textRect, drawElements, isRandomPaste), basicRect, fontName, isFontBold ? FontStyle.Bold : FontStyle.Regular, 100, convertFontProc, false, isRandomPaste));
            drawElements.Add(makeTextDrawElement(upperSuffix, suffixRect2, fontName, isFontBold ? FontStyle.Bold : FontStyle.Regular, 70, convertFontProc, false, isRandomPaste));
        }

        /// <summary>
        /// Same layout as containUpperSuffix, using the middle line's text, suffix, font and weight.
        /// </summary>
        private void containMiddleSuffix(ref RectangleF basicRect, ref RectangleF textRect, ref RectangleF suffixRect, float ratio, float space, List<CODrawElement> drawElements, Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc, bool isRandomPaste) {
            basicRect.Inflate(basicRect.Width * ratio - basicRect.Width, 0);
            textRect.Inflate(textRect.Width * ratio - textRect.Width, 0);
            suffixRect.Inflate(suffixRect.Width * ratio - suffixRect.Width, 0);
            basicRect.Offset(-suffixRect.Width / 2, 0);
            RectangleF suffixRect2 = basicRect;
            suffixRect2.Offset(space + suffixRect.Width + (textRect.Width - suffixRect.Width) / 2, 0);

            drawElements.Add(makeTextDrawElement(checkText(middleText, ref textRect, drawElements, isRandomPaste), basicRect, middleFontName, isMiddleFontBold ? FontStyle.Bold : FontStyle.Regular, 100, convertFontProc, false, isRandomPaste));
            drawElements.Add(makeTextDrawElement(middleSuffix, suffixRect2, middleFontName, isMiddleFontBold ? FontStyle.Bold : FontStyle.Regular, 70, convertFontProc, false, isRandomPaste));
        }

        /// <summary>
        /// Same layout as containUpperSuffix, using the lower line's text, suffix, font and weight.
        /// </summary>
        private void containLowerSuffix(ref RectangleF basicRect, ref RectangleF textRect, ref RectangleF suffixRect, float ratio, float space, List<CODrawElement> drawElements, Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc, bool isRandomPaste) {
            basicRect.Inflate(basicRect.Width * ratio - basicRect.Width, 0);
            textRect.Inflate(textRect.Width * ratio - textRect.Width, 0);
            suffixRect.Inflate(suffixRect.Width * ratio - suffixRect.Width, 0);
            basicRect.Offset(-suffixRect.Width / 2, 0);
            RectangleF suffixRect2 = basicRect;
            suffixRect2.Offset(space + suffixRect.Width + (textRect.Width - suffixRect.Width) / 2, 0);

            drawElements.Add(makeTextDrawElement(checkText(lowerText, ref textRect, drawElements, isRandomPaste), basicRect, lowerFontName, isLowerFontBold ? FontStyle.Bold : FontStyle.Regular, 100, convertFontProc, false, isRandomPaste));
            drawElements.Add(makeTextDrawElement(lowerSuffix, suffixRect2, lowerFontName, isLowerFontBold ? FontStyle.Bold : FontStyle.Regular, 70, convertFontProc, false, isRandomPaste));
        }

        /// <summary>
        /// Returns a new list on each call: the frame element first, then, for each of the upper,
        /// middle and lower lines, either one text element or a text element followed by its
        /// suffix. Coordinates are fixed, with the frame spanning 6 to 250 on both axes.
        /// convertFontProc and isRandomPaste are passed to every text element built.
        /// </summary>
        public override List<CODrawElement> BuildDrawItems(Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc, bool isRandomPaste) {
            List<CODrawElement> drawElements = new List<CODrawElement>();

            // One path collects every frame figure, both the outline from makeReverseElement and
            // the two bands below, so the whole frame becomes a single element.
            GraphicsPath frameGp = new GraphicsPath();
            RectangleF frameRect = new RectangleF(6, 6, 244, 244);
            // Half the base stroke thickness; it offsets the outline and is the half height of
            // each band.
            float halfThicknessSign = (float)(thickness / 2);

            if (isOutlined) {
                makeReverseElement(frameGp, 0, ref frameRect, drawElements, isRandomPaste);
            } else {
                makeReverseElement(frameGp, halfThicknessSign, ref frameRect, drawElements, isRandomPaste);
                makeReverseElement(frameGp, -halfThicknessSign, ref frameRect, drawElements, isRandomPaste);
            }

            // Band centres sit at one and two thirds of the frame's 244-unit height: 6 + 244/3 ≈
            // 87.33 and 6 + 2·244/3 ≈ 168.67. Each band extends h above and below its centre, so
            // with a thickness of 4 the middle band spans about 85.33 to 89.33.
            float stampRepMiddleStartY = 87.333333333333343f - halfThicknessSign, stampRepMiddleEndY = 87.333333333333343f + halfThicknessSign;
            float stampRepLastStartY = 168.66666666666669f - halfThicknessSign, stampRepLastEndY = 168.66666666666669f + halfThicknessSign;
            // For the ellipse the bands end on the frame's curve instead of on straight vertical
            // edges.
            if (frameFigure == 0) {
                // Unless outlined, the arcs follow an ellipse shrunk by h on each side, the inner
                // edge of the frame stroke. radius is 122 − h to match, since 122 is half of 244.
                float frameOffset = isOutlined ? 0 : -halfThicknessSign;
                RectangleF roundFrameRect = new RectangleF(frameRect.Left - frameOffset, frameRect.Top - frameOffset, frameRect.Width + frameOffset * 2, frameRect.Height + frameOffset * 2);
                frameGp.StartFigure();
                double radius = 122 - halfThicknessSign;
                // Each angle is the asin of the vertical distance from half of PreviewHeight to a
                // band edge, divided by the radius, converted to degrees. degree1 belongs to the
                // band's lower edge and degree2 to its upper edge, so degree1 is the smaller while
                // both edges lie above that line. The distance must not exceed the radius, or Asin
                // returns NaN.
                double degree1 = 180 * Math.Asin(((EasyMakeForm.PreviewHeight >> 1) - stampRepMiddleEndY) / radius) / Math.PI;
                double degree2 = 180 * Math.Asin(((EasyMakeForm.PreviewHeight >> 1) - stampRepMiddleStartY) / radius) / Math.PI;
                // GDI+ measures angles clockwise from the positive x axis with y pointing down. So
                // −degree1 is on the right side at the band's lower edge, and the negative sweep
                // degree1 − degree2 runs up to the upper edge. The second arc then runs down the
                // left side from the upper edge, closing one band.
                frameGp.AddArc(roundFrameRect, -(float)degree1, (float)(degree1 - degree2));
                frameGp.AddArc(roundFrameRect, -(float)(180 - degree2), (float)(degree1 - degree2));
                frameGp.CloseFigure();
                // The same angles with their signs flipped mirror the first band across the
                // horizontal axis, which places the second band below the centre.
                frameGp.StartFigure();
                frameGp.AddArc(roundFrameRect, (float)degree1, (float)(degree2 - degree1));
                frameGp.AddArc(roundFrameRect, (float)(180 - degree2), (float)(degree2 - degree1));
                frameGp.CloseFigure();
            } else {
                // For square and rounded frames each band is a plain rectangle running from h
                // inside the left frame edge to h inside the right one, for example 8 to 248 when
                // h is 2.
                float x = frameRect.Left + halfThicknessSign, r = frameRect.Right - halfThicknessSign;
                frameGp.StartFigure();
                frameGp.AddRectangle(new RectangleF(x, stampRepMiddleStartY, r - x, stampRepMiddleEndY - stampRepMiddleStartY));
                frameGp.CloseFigure();
                frameGp.StartFigure();
                frameGp.AddRectangle(new RectangleF(x, stampRepLastStartY, r - x, stampRepLastEndY - stampRepLastStartY));
                frameGp.CloseFigure();
            }

            // The frame element cannot be moved. When the stamp isn't outlined and the thickness
            // is within 0.001 of zero, the frame is hidden and made unselectable, but it is still
            // added and still passed to embedOutlineAndTransformInfo.
            CODrawElement frame = makeGenericDrawElement(frameGp, isRandomPaste, !isOutlined & isRandomPaste);
            frame.IsMovable = false;
            if (!isOutlined && DalvaNo.COMath.COMathUtils.NearlyEqual(thickness, 0, 0.001)) {
                frame.Hide();
                frame.IsSelectable = false;
            }
            drawElements.Add(frame);

            // For the ellipse, the upper and lower text areas are inset to x 26–230 and are 61.33
            // high so they stay inside the curve, while the middle area fills the gap between the
            // bands. Otherwise every line takes the full 244 width and a third of the height,
            // 81.33.
            RectangleF upper = frameFigure == 0 ? new RectangleF(26, 26, 204, 61.333336f) : new RectangleF(6, 6, 244, 81.333336f);
            // This element is built even when a suffix follows, because its bounds are measured
            // below.
            CODrawElement upperStampRepresentation = makeTextDrawElement(checkText(text, ref upper, drawElements, isRandomPaste), upper, fontName, isFontBold ? FontStyle.Bold : FontStyle.Regular, 100, convertFontProc, false, isRandomPaste);

            // The text and suffix are built first only to measure them; neither measurement is
            // added. containUpperSuffix adds the final pair instead.
            if (upperSuffix.Length > 0) {
                float space = 10;
                // Measuring needs a Graphics from the main form; the using block disposes it after
                // the pair has been added.
                using (Graphics g = MainForm.Form.CreateGraphics()) {
                    RectangleF upperStampRepresentationRect = upperStampRepresentation.GetRegionProcess().GetBounds(g);
                    RectangleF upperSuffixStampRepresentationRect = makeTextDrawElement(upperSuffix, upper, fontName, isFontBold ? FontStyle.Bold : FontStyle.Regular, 70, convertFontProc, false, isRandomPaste).GetRegionProcess().GetBounds(g);
                    // The suffix width grows by 10% of itself on each side, 1.2 times in total, so
                    // a 50-wide suffix is treated as 60.
                    upperSuffixStampRepresentationRect.Inflate(upperSuffixStampRepresentationRect.Width * 1.1f - upperSuffixStampRepresentationRect.Width, 0);
                    // If text, suffix and the fixed 10-unit gap exceed the area's width, ratio
                    // scales them down. Example: area 204, text 180, suffix 60 gives 250 > 204, so
                    // ratio = 204 / 250 = 0.816. Otherwise ratio 1 leaves every size unchanged.
                    if (upperStampRepresentationRect.Width + upperSuffixStampRepresentationRect.Width + space > upper.Width) {
                        float ratio = upper.Width / (upperStampRepresentationRect.Width + upperSuffixStampRepresentationRect.Width + space);
                        containUpperSuffix(ref upper, ref upperStampRepresentationRect, ref upperSuffixStampRepresentationRect, ratio, space, drawElements, convertFontProc, isRandomPaste);
                    } else {
                        containUpperSuffix(ref upper, ref upperStampRepresentationRect, ref upperSuffixStampRepresentationRect, 1, space, drawElements, convertFontProc, isRandomPaste);
                    }
                }
            } else {
                drawElements.Add(upperStampRepresentation);
            }

            // The middle and lower lines repeat the upper line's build, measure and fit steps with
            // their own text, suffix, font and weight.
            RectangleF middle = frameFigure == 0 ? new RectangleF(6, stampRepMiddleEndY, 244, stampRepLastStartY - stampRepMiddleEndY) : new RectangleF(6, stampRepMiddleEndY, 244, 81.333336f);
            CODrawElement middleStampRepresentation = makeTextDrawElement(checkText(middleText, ref middle, drawElements, isRandomPaste), middle, middleFontName, isMiddleFontBold ? FontStyle.Bold : FontStyle.Regular, 100, convertFontProc, false, isRandomPaste);
            if (middleSuffix.Length > 0) {
                float space = 10;
                using (Graphics g = MainForm.Form.CreateGraphics()) {
                    RectangleF middleStampRepresentationRect = middleStampRepresentation.GetRegionProcess().GetBounds(g);
                    RectangleF middleSuffixStampRepresentationRect = makeTextDrawElement(middleSuffix, middle, middleFontName, isMiddleFontBold ? FontStyle.Bold : FontStyle.Regular, 70, convertFontProc, false, isRandomPaste).GetRegionProcess().GetBounds(g);
                    middleSuffixStampRepresentationRect.Inflate(middleSuffixStampRepresentationRect.Width * 1.1f - middleSuffixStampRepresentationRect.Width, 0);
                    if (middleStampRepresentationRect.Width + middleSuffixStampRepresentationRect.Width + space > middle.Width) {
                        float ratio = middle.Width / (middleStampRepresentationRect.Width + middleSuffixStampRepresentationRect.Width + space);
                        containMiddleSuffix(ref middle, ref middleStampRepresentationRect, ref middleSuffixStampRepresentationRect, ratio, space, drawElements, convertFontProc, isRandomPaste);
                    } else {
                        containMiddleSuffix(ref middle, ref middleStampRepresentationRect, ref middleSuffixStampRepresentationRect, 1, space, drawElements, convertFontProc, isRandomPaste);
                    }
                }
            } else {
                drawElements.Add(middleStampRepresentation);
            }

            // The lower text area starts at the lower edge of the second band.
            RectangleF lower = frameFigure == 0 ? new RectangleF(26, stampRepLastEndY, 204, 61.333336f) : new RectangleF(6, stampRepLastEndY, 244, 81.333336f);
            CODrawElement lowerStampRepresentation = makeTextDrawElement(checkText(lowerText, ref lower, drawElements, isRandomPaste), lower, lowerFontName, isLowerFontBold ? FontStyle.Bold : FontStyle.Regular, 100, convertFontProc, false, isRandomPaste);

            if (lowerSuffix.Length > 0) {
                float space = 10;
                using (Graphics g = MainForm.Form.CreateGraphics()) {
                    RectangleF lowerStampRepresentationRect = lowerStampRepresentation.GetRegionProcess().GetBounds(g);
                    RectangleF lowerSuffixStampRepresentationRect = makeTextDrawElement(lowerSuffix, lower, lowerFontName, isLowerFontBold ? FontStyle.Bold : FontStyle.Regular, 70, convertFontProc, false, isRandomPaste).GetRegionProcess().GetBounds(g);
                    lowerSuffixStampRepresentationRect.Inflate(lowerSuffixStampRepresentationRect.Width * 1.1f - lowerSuffixStampRepresentationRect.Width, 0);
                    if (lowerStampRepresentationRect.Width + lowerSuffixStampRepresentationRect.Width + space > lower.Width) {
                        float ratio = lower.Width / (lowerStampRepresentationRect.Width + lowerSuffixStampRepresentationRect.Width + space);
                        containLowerSuffix(ref lower, ref lowerStampRepresentationRect, ref lowerSuffixStampRepresentationRect, ratio, space, drawElements, convertFontProc, isRandomPaste);
                    } else {
                        containLowerSuffix(ref lower, ref lowerStampRepresentationRect, ref lowerSuffixStampRepresentationRect, 1, space, drawElements, convertFontProc, isRandomPaste);
                    }
                }
            } else {
                drawElements.Add(lowerStampRepresentation);
            }

            // Called only after the frame and all text elements are in the list, with the frame
            // also passed on its own.
            embedOutlineAndTransformInfo(drawElements, frame);
            return drawElements;
        }

        /// <summary>
        /// When isStoring is true, writes this class's twelve settings as attributes after the base
        /// class's. Otherwise it reads them back, and any field whose attribute is missing or fails
        /// to parse keeps its current value.
        /// </summary>
        public override void XMLSerialize(XElement element, bool isStoring) {
            base.XMLSerialize(element, isStoring);
            if (isStoring) {
                element.SetAttributeValue("middleText", middleText);
                element.SetAttributeValue("middleFontName", middleFontName);
                element.SetAttributeValue("ismiddlefontbold", isMiddleFontBold);
                element.SetAttributeValue("lowerText", lowerText);
                element.SetAttributeValue("lowerFontName", lowerFontName);
                element.SetAttributeValue("islowerfontbold", isLowerFontBold);
                element.SetAttributeValue("datetimePattern", datetimePattern);
                element.SetAttributeValue("upperSuffix", upperSuffix);
                element.SetAttributeValue("middleSuffix", middleSuffix);
                element.SetAttributeValue("lowerSuffix", lowerSuffix);
                element.SetAttributeValue("frameFigure", frameFigure);
                element.SetAttributeValue("frameCornerRadius", frameCornerRadius);
            } else {
                XAttribute attribute = element.Attribute("middleText");
                if (attribute != null)
                    middleText = attribute.Value;

                attribute = element.Attribute("middleFontName");
                if (attribute != null)
                    middleFontName = attribute.Value;

                // Boolean.TryParse ignores case, so the lowercase true and false that
                // SetAttributeValue writes read back correctly.
                attribute = element.Attribute("ismiddlefontbold");
                if (attribute != null) {
                    bool value;
                    if (Boolean.TryParse(attribute.Value, out value))
                        IsMiddleFontBold = value;
                }

                attribute = element.Attribute("lowerText");
                if (attribute != null)
                    lowerText = attribute.Value;

                attribute = element.Attribute("lowerFontName");
                if (attribute != null)
                    lowerFontName = attribute.Value;

                attribute = element.Attribute("islowerfontbold");
                if (attribute != null) {
                    bool value;
                    if (Boolean.TryParse(attribute.Value, out value))
                        isLowerFontBold = value;
                }

                attribute = element.Attribute("datetimePattern");
                if (attribute != null) {
                    int value;
                    if (Int32.TryParse(attribute.Value, out value))
                        datetimePattern = value;
                }

                attribute = element.Attribute("upperSuffix");
                if (attribute != null)
                    upperSuffix = attribute.Value;

                attribute = element.Attribute("middleSuffix");
                if (attribute != null)
                    middleSuffix = attribute.Value;

                attribute = element.Attribute("lowerSuffix");
                if (attribute != null)
                    lowerSuffix = attribute.Value;

                attribute = element.Attribute("frameFigure");
                if (attribute != null) {
                    int value;
                    if (Int32.TryParse(attribute.Value, out value))
                        frameFigure = value;
                }

                // The radius is parsed with the invariant culture, so the decimal point XmlConvert
                // wrote reads back under any current culture.
                attribute = element.Attribute("frameCornerRadius");
                if (attribute != null) {
                    double value;
                    if (Double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        frameCornerRadius = value;
                }
            }
        }
    }
}
