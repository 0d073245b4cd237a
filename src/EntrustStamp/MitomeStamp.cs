/*
 * Builds the drawing elements of a single-line name stamp: an elliptical frame, either a circle or
 * a narrower ellipse, with each character of the text in its own square cell. Depending on
 * direction, the cells are stacked top to bottom or laid out left to right or right to left. A
 * rotation by localRotateDegree about the frame's centre is passed to every text cell, and for the
 * narrower ellipse it is also applied to the frame. XMLSerialize saves and restores this class's
 * four settings on top of the base class's attributes.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using DalvaNo.VelteTia;
using System.Text;
using System.Xml.Linq;
using System.Globalization;

namespace EntrustStamp {
    public class MitomeStamp : StampEntityBase {
        /// <summary>
        /// Size argument given to makeTextDrawElement for every character; the default 100 matches
        /// DataStamp's main text.
        /// </summary>
        protected int fontRatio = 100;
        public int FontRatio {
            get { return fontRatio; }
            set { fontRatio = value; } }
        /// <summary>
        /// 0 stacks characters top to bottom, 1 places them left to right and 2 right to left; any
        /// other value adds no text elements.
        /// </summary>
        protected int direction;
        public int Direction {
            get { return direction; }
            set { direction = value; } }
        /// <summary>
        /// 0 gives the 244×244 circle; any other value gives a 202×244 ellipse inset from the left
        /// and right.
        /// </summary>
        protected int frameFigure;
        public int FrameFigure {
            get { return frameFigure; }
            set { frameFigure = value; } }
        protected float localRotateDegree;
        public float LocalRotateDegree {
            get { return localRotateDegree; }
            set { localRotateDegree = value; } }
        public override float InitPasteEdgeSize {
            get { return 9.5f; }
        }

        public MitomeStamp() : base() {
        }

        public override List<CODrawElement> BuildDrawItems(Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc, bool isRandomPaste) {
            List<CODrawElement> drawElements = new List<CODrawElement>();

            GraphicsPath frameGp = new GraphicsPath();
            RectangleF frameRect = frameFigure == 0 ? new RectangleF(6, 6, 244, 244) : new RectangleF(26, 6, 202, 244);

            // Outlined stamps get one ellipse on the centreline. Otherwise two ellipses, h outside
            // and h inside it, form the edges of a stroke of the base thickness; for example,
            // thickness 4 on the circle gives widths 248 and 240.
            if (isOutlined) {
                frameGp.AddEllipse(new RectangleF(frameRect.Left, frameRect.Top, frameRect.Width, frameRect.Height));
            } else {
                frameGp.StartFigure();
                double halfThickness = thickness / 2;
                frameGp.AddEllipse(new RectangleF(frameRect.Left - (float)halfThickness, frameRect.Top - (float)halfThickness, frameRect.Width + (float)thickness, frameRect.Height + (float)thickness));
                frameGp.AddEllipse(new RectangleF(frameRect.Left + (float)halfThickness, frameRect.Top + (float)halfThickness, frameRect.Width - (float)thickness, frameRect.Height - (float)thickness));
                frameGp.CloseFigure();
            }

            // Rotation about the frame centre, 128,128 for the circle. The three calls prepend, so
            // points are moved to the origin, rotated, then moved back.
            Matrix frameMatrix = new Matrix();
            float cx = frameRect.Left + frameRect.Width / 2, cy = frameRect.Top + frameRect.Height / 2;
            frameMatrix.Translate(cx, cy);
            frameMatrix.Rotate(localRotateDegree);
            frameMatrix.Translate(-cx, -cy);
            CODrawElement frame = makeGenericDrawElement(frameGp, isRandomPaste, !isOutlined & isRandomPaste);
            // Only the non-circular frame gets the rotation, since the circle looks the same
            // rotated. Multiply prepends by default, so the element's existing matrix is applied
            // before the rotation, and Clone leaves frameMatrix unchanged for the text cells.
            if (frameFigure != 0) {
                Matrix frameConcatedMatrix = frameMatrix.Clone();
                frameConcatedMatrix.Multiply(frame.Matrix);
                frame.Matrix = frameConcatedMatrix;
            }
            frame.IsMovable = false;
            if (!isOutlined && DalvaNo.COMath.COMathUtils.NearlyEqual(thickness, 0, 0.001)) {
                frame.Hide();
                frame.IsSelectable = false;
            }
            drawElements.Add(frame);

            // StringInfo counts text elements, so a surrogate pair or a base character with
            // combining marks takes one cell. Empty text gives a count of 0, and no character
            // elements are added.
            StringInfo stringInfo = new StringInfo(text);
            int stringInfoLen = stringInfo.LengthInTextElements;
            switch (direction) {
                case 0: {
                        // Cells are squares whose side is the frame height divided by the count,
                        // centred horizontally. Example: the circle with 4 characters gives
                        // 61-unit cells at x 97.5 and y 6, 67, 128 and 189.
                        float stampHeight = frameRect.Height / stringInfoLen;
                        for (int i = 0; i < stringInfoLen; i++) {
                            String textElement = stringInfo.SubstringByTextElements(i, 1);

                            // Characters that take more than one byte in Shift_JIS are drawn with
                            // the rotate flag set; single-byte ones are not.
                            bool isRotate = Encoding.GetEncoding("Shift_JIS").GetBytes(textElement).Length > 1;
                            RectangleF rect = new RectangleF(frameRect.Left + (frameRect.Width - stampHeight) / 2, frameRect.Top + stampHeight * i, stampHeight, stampHeight);
                            CODrawElement drawElement = makeTextDrawElement(textElement, rect, fontName, isFontBold ? FontStyle.Bold : FontStyle.Regular, fontRatio, convertFontProc, isRotate, isRandomPaste, frameMatrix);
                            drawElements.Add(drawElement);
                        }
                        break;
                    }
                case 1: {
                        // Cells are squares whose side is the frame width divided by the count,
                        // centred vertically; on the 202-wide ellipse, 2 characters get 101-unit
                        // cells.
                        float stampWidth = frameRect.Width / stringInfoLen;
                        for (int i = 0; i < stringInfoLen; i++) {
                            String textElement = stringInfo.SubstringByTextElements(i, 1);

                            RectangleF rect = new RectangleF(frameRect.Left + stampWidth * i, frameRect.Top + (frameRect.Height - stampWidth) / 2, stampWidth, stampWidth);
                            CODrawElement drawElement = makeTextDrawElement(textElement, rect, fontName, isFontBold ? FontStyle.Bold : FontStyle.Regular, fontRatio, convertFontProc, false, isRandomPaste, frameMatrix);
                            drawElements.Add(drawElement);
                        }
                        break;
                    }
                case 2: {
                        float stampWidth = frameRect.Width / stringInfoLen;
                        for (int i = 0; i < stringInfoLen; i++) {
                            // Same cells as direction 1, but filled from the last text element, so
                            // the first character ends up rightmost.
                            String textElement = stringInfo.SubstringByTextElements(stringInfoLen - i - 1, 1);

                            RectangleF rect = new RectangleF(frameRect.Left + stampWidth * i, frameRect.Top + (frameRect.Height - stampWidth) / 2, stampWidth, stampWidth);
                            CODrawElement drawElement = makeTextDrawElement(textElement, rect, fontName, isFontBold ? FontStyle.Bold : FontStyle.Regular, fontRatio, convertFontProc, false, isRandomPaste, frameMatrix);
                            drawElements.Add(drawElement);
                        }
                        break;
                    }
            }

            embedOutlineAndTransformInfo(drawElements, frame);
            return drawElements;
        }

        /// <summary>
        /// Writes or reads fontRatio, direction, frameFigure and localRotateDegree after the base
        /// class's attributes. When reading, a missing or unparsable attribute keeps its current
        /// value, and the angle is parsed with the invariant culture so its decimal point reads
        /// back under any current culture.
        /// </summary>
        public override void XMLSerialize(XElement element, bool isStoring) {
            base.XMLSerialize(element, isStoring);

            if (isStoring) {
                element.SetAttributeValue("fontRatio", fontRatio);
                element.SetAttributeValue("direction", direction);
                element.SetAttributeValue("frameFigure", frameFigure);
                element.SetAttributeValue("localRotateDegree", localRotateDegree);
            } else {
                XAttribute attribute = element.Attribute("fontRatio");
                if (attribute != null) {
                    int value;
                    if (Int32.TryParse(attribute.Value, out value))
                        fontRatio = value;
                }

                attribute = element.Attribute("direction");
                if (attribute != null) {
                    int value;
                    if (Int32.TryParse(attribute.Value, out value))
                        direction = value;
                }

                attribute = element.Attribute("frameFigure");
                if (attribute != null) {
                    int value;
                    if (Int32.TryParse(attribute.Value, out value))
                        frameFigure = value;
                }

                attribute = element.Attribute("localRotateDegree");
                if (attribute != null) {
                    float value;
                    if (Single.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        localRotateDegree = value;
                }
            }
        }
    }
}
