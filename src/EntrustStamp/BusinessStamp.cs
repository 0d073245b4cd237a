/*
 * Builds the draw elements for a stamp: a rounded-square or elliptical frame, with text laid out
 * one character per cell inside it, and saves and loads its layout settings as XML attributes.
 * BuildDrawItems first collects the frame outline in one GraphicsPath and wraps it in a draw
 * element that cannot be moved. It then splits the text into lines and each line into text
 * elements, gives every element an equal cell of the frame area, and turns the cells into draw
 * elements through a local helper. The full list and the frame element go to
 * embedOutlineAndTransformInfo before being returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DalvaNo.VelteTia;
using DalvaNo.COMath;

namespace EntrustStamp
{
	// DrawDir 0 = Vertical, 1 = Horizontal
	// FrameFigure 0 = Square, 1 = Ellipse

	public class BusinessStamp : StampEntityBase
	{
		/// <summary>
		/// Percentage size of each glyph's cell: 100 keeps the full cell, while 80 shrinks it to
		/// 80% around the same centre.
		/// </summary>
		protected int fontRatio = 100;
		protected bool stretchText = true;

		/// <summary>
		/// 0 lays lines out as columns; any other value lays them out as rows.
		/// </summary>
		protected int direction;
		/// <summary>
		/// 0 draws the rounded square and any other value the ellipse, but the text area is inset
		/// only when this equals 1.
		/// </summary>
		protected int frameFigure;
		protected double frameCornerRadius = 32;

		public int Direction { get { return direction; } set { direction = value; } }
		public int FrameFigure { get { return frameFigure; } set { frameFigure = value; } }
		public int FontRatio { get { return fontRatio; } set { fontRatio = value; } }
		public bool StretchText { get { return stretchText; } set { stretchText = value; } }
		public double FrameCornerRadius { get { return frameCornerRadius; } set { frameCornerRadius = value; } }

		public override float InitPasteEdgeSize { get { return 24 /* MM */; } }

		public BusinessStamp() { }

		public override List<CODrawElement> BuildDrawItems(Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc,
																							 bool isRandomPaste)
		{
			List<CODrawElement> drawElements = new List<CODrawElement>();

			// Left and top are 6, and width and height are 244, so the right and bottom edges sit
			// at 250, the same numbers addRoundRectFigure uses.
			RectangleF frameRect = new RectangleF(6, 6, 250 - 6, 250 - 6);
			GraphicsPath frameGp = new GraphicsPath();

			// Rounded square figure, offset outward (+) or inward (-) by halfThicknessSign
			void addRoundRectFigure(float halfThicknessSign)
			{
				// Each call starts a separate closed figure, so the outer and inner figures
				// together leave only the band between them filled under the path's default
				// alternate fill mode.
				frameGp.StartFigure();

				// RectangleF arc = LTWH
				float arcDiameter = (float)frameCornerRadius + halfThicknessSign * 2;

				// frameCornerRadius is used as the arc's bounding-box size, not a true radius.
				// Twice halfThicknessSign grows or shrinks it, so with thickness 4 the outer corners
				// use 36 and the inner ones 28, and both arcs share one centre.
				frameGp.AddArc(new RectangleF(6 - halfThicknessSign, 6 - halfThicknessSign, arcDiameter, arcDiameter), 180, 90);
				// The top edge joins the end of the top-left arc to the start of the top-right
				// arc; the other sides follow clockwise, each arc sweeping 90 degrees from where
				// the previous line ended.
				frameGp.AddLine(new PointF(6 - halfThicknessSign + arcDiameter, 6 - halfThicknessSign),
									 new PointF(250 - arcDiameter + halfThicknessSign, 6 - halfThicknessSign));

				frameGp.AddArc(new RectangleF(250 - arcDiameter + halfThicknessSign,
																6 - halfThicknessSign,
																arcDiameter,
																arcDiameter), 270, 90);
				frameGp.AddLine(new PointF(250 + halfThicknessSign,
							 6 - halfThicknessSign + arcDiameter),
							 new PointF(250 + halfThicknessSign,
							 250 - arcDiameter + halfThicknessSign));

				frameGp.AddArc(new RectangleF(250 - arcDiameter + halfThicknessSign,
																250 - arcDiameter + halfThicknessSign,
																arcDiameter,
																arcDiameter), 0, 90);
				frameGp.AddLine(new PointF(250 - arcDiameter + halfThicknessSign,
                                 250 + halfThicknessSign),
																new PointF(6 - halfThicknessSign + arcDiameter,
                                 250 + halfThicknessSign));

				frameGp.AddArc(new RectangleF(6 - halfThicknessSign,
																250 - arcDiameter + halfThicknessSign,
																arcDiameter,
																arcDiameter), 90, 90);

				frameGp.CloseFigure();
			}

			// Makes draw elements from (str, strRect) pairs
			void addTextDrawElements(dynamic query, bool verticalCheck)
			{
				if (stretchText)
				{
					List<dynamic> gpRects = new List<dynamic>();
					foreach (dynamic item in query)
					{
						// A character takes more than one byte in Shift_JIS only if it is a
						// double-byte character, so single-byte ones such as ASCII stay upright
						// even in a column.
						bool isVertical = verticalCheck && Encoding.GetEncoding("Shift_JIS").GetBytes(item.str).Length > 1;
						// The path is built at ratio 100 because fontRatio is applied below by
						// shrinking the target rectangle instead.
						GraphicsPath strGp = makeTextGraphicsPath(item.str, item.strRect, fontName,
																											isFontBold ? FontStyle.Bold : FontStyle.Regular, 100, convertFontProc, isVertical);

						// A 50 by 40 cell with fontRatio 80 gives a 40 by 32 rectangle, offset by
						// 5 and 4 so it stays centred.
						float strWidth = item.strRect.Width * (float)fontRatio / 100f;
						float strHeight = item.strRect.Height * (float)fontRatio / 100f;
						float strLeft = item.strRect.X + (item.strRect.Width - strWidth) / 2f;
						float strTop = item.strRect.Y + (item.strRect.Height - strHeight) / 2f;

						gpRects.Add(new { strGp = strGp, strRect = new RectangleF(strLeft, strTop, strWidth, strHeight) });
					}

					// An empty line yields nothing, and this return also keeps Min from running on
					// an empty list, which would throw.
					if (gpRects.Count <= 0)
						return;

					// The smallest ratio in the line is shared by all its glyphs so they match in
					// size, and 0.9 leaves a 10% margin; target width 40 and glyph widths 30 and
					// 20 give 1.2 and 1.8, so both use 1.2. Width and height ratios are
					// independent, so glyphs can stretch.
					float minHorzRatio = gpRects.Min(gr => 0.9f * gr.strRect.Width / gr.strGp.GetBounds().Width);
					float minVertRatio = gpRects.Min(gr => 0.9f * gr.strRect.Height / gr.strGp.GetBounds().Height);

					gpRects.ForEach(gr =>
					{
						Matrix matrix = new Matrix();
						float centerX = gr.strRect.Left + gr.strRect.Width / 2f;
						float centerY = gr.strRect.Top + gr.strRect.Height / 2f;

						// Translate, scale, then translate back scales the path around the cell
						// centre, which is also the centre of the original cell.
						matrix.Translate(centerX, centerY);
						matrix.Scale(minHorzRatio, minVertRatio);
						matrix.Translate(-centerX, -centerY);

						gr.strGp.Transform(matrix);
						drawElements.Add(makeGenericDrawElement(gr.strGp, isRandomPaste, false));
					});
					return;
				}

				// Without stretching, fontRatio is passed straight to makeTextDrawElement.
				foreach (dynamic item in query)
				{
					bool isVertical = verticalCheck && Encoding.GetEncoding("Shift_JIS").GetBytes(item.str).Length > 1;
					CODrawElement textElement = makeTextDrawElement(item.str, item.strRect, fontName,
																													isFontBold ? FontStyle.Bold : FontStyle.Regular, fontRatio,
																													convertFontProc, isVertical, isRandomPaste, null);
					drawElements.Add(textElement);
				}
			}

			if (frameFigure == 0)       // Square
			{
				// An outlined frame is a single figure on the nominal edge; otherwise it is a band
				// of width thickness centred on that edge.
				if (isOutlined)
					addRoundRectFigure(0);
				else
				{
					// Thickness 4 gives 2, so one figure lies 2 units outside the nominal edge and
					// the other 2 units inside.
					float halfThickness = (float)(this.thickness / 2.0);

					addRoundRectFigure(halfThickness);
					addRoundRectFigure(-halfThickness);
				}
			}
			else                        // Ellipse
			{
				if (isOutlined)
					frameGp.AddEllipse(frameRect);
				else
				{
					float halfThickness = (float)(this.thickness / 2.0);

					// With thickness 4 the outer ellipse starts at 4 and is 248 wide, the inner
					// one starts at 8 and is 240 wide, both centred on frameRect.
					frameGp.StartFigure();

					// outer ellipse : frameRect + 2 * halfThickness
					frameGp.AddEllipse(new RectangleF(frameRect.Left - halfThickness, frameRect.Top - halfThickness,
																						frameRect.Width + (float)this.thickness, frameRect.Height + (float)this.thickness));
					frameGp.AddEllipse(new RectangleF(frameRect.Left + halfThickness, frameRect.Top + halfThickness,
																						frameRect.Width - (float)this.thickness, frameRect.Height - (float)this.thickness));

					frameGp.CloseFigure();
				}
			}

			CODrawElement frameDrawElement = makeGenericDrawElement(frameGp, isRandomPaste, (!isOutlined & isRandomPaste));   // 내곽테인 경우 -> outer outline 자름

			// it cannot move
			frameDrawElement.IsMovable = false;

			// When frame is inline, if thichness is zero, hide frame and inner line
			if (!isOutlined && COMathUtils.NearlyEqual(this.thickness, 0, 0.001))
			{
				// The hidden frame is still added to the list and still passed to
				// embedOutlineAndTransformInfo.
				frameDrawElement.Hide();
				frameDrawElement.IsSelectable = false;
			}

			drawElements.Add(frameDrawElement);

			// Setup for text writing area
			if (frameFigure == 1)       // Ellipse
			{
				// The ellipse's text area is inset by 26 on each side, so 244 becomes 192; the
				// square frame keeps the full rectangle.
				frameRect.X += 26;
				frameRect.Y += 26;
				frameRect.Width -= 52;
				frameRect.Height -= 52;
			}

			if (text.Length > 0)
			{
				// 텍스트를 라인별로 나눠서 Drawable로 만들어 DrawElement에 추가
				List<string> lines = new List<string>();
				using (StringReader strReader = new StringReader(text))
				{
					// A trailing line break adds no extra line, but a blank line in the middle
					// still takes up a column or row with no glyphs.
					while (strReader.Peek() > -1)
					{
						lines.Add(strReader.ReadLine());
					}
				}

				if (direction == 0)     // Vertical
				{
					int linesLength = lines.Count;
					for (int i = 0; i < linesLength; i++)
					{
						string line = lines[i];
						// StringInfo counts text elements, so surrogate pairs and combining
						// sequences stay together in one cell.
						StringInfo strInfo = new StringInfo(line);
						int lineLength = strInfo.LengthInTextElements;

						float rectWidth = frameRect.Width / linesLength;
						float rectLeft = frameRect.Left + rectWidth * (linesLength - i - 1);

						// An empty line divides by zero here, giving infinity rather than an
						// exception, and the empty range then produces no cells.
						float rectHeight = frameRect.Height / lineLength;

						var textElementRectPairs =
							from textIndex in Enumerable.Range(0, lineLength)
							let str = strInfo.SubstringByTextElements(textIndex, 1)
							let rectTop = frameRect.Top + rectHeight * textIndex
							let strRect = new RectangleF(rectLeft, rectTop, rectWidth, rectHeight)
							select new { str, strRect };

						// Only the column layout asks for the vertical-glyph check.
						addTextDrawElements(textElementRectPairs, true);
					}
				}
				else                    // Horizontal
				{
					int linesLength = lines.Count;
					for (int i = 0; i < linesLength; i++)
					{
						string line = lines[i];
						StringInfo strInfo = new StringInfo(line);
						int lineLength = strInfo.LengthInTextElements;

						float rectHeight = frameRect.Height / linesLength;
						// Rows run from top to bottom, and each character gets an equal share of
						// the width.
						float rectTop = frameRect.Top + rectHeight * i;

						float rectWidth = frameRect.Width / lineLength;

						var textElementRectPairs =
							from textIndex in Enumerable.Range(0, lineLength)
							let str = strInfo.SubstringByTextElements(textIndex, 1)
							let rectLeft = frameRect.Left + rectWidth * textIndex
							let strRect = new RectangleF(rectLeft, rectTop, rectWidth, rectHeight)
							select new { str, strRect };

						addTextDrawElements(textElementRectPairs, false);
					}
				}
			}

			// Called only after the frame and all text elements are in the list.
			embedOutlineAndTransformInfo(drawElements, frameDrawElement);

			return drawElements;
		}

		public override void XMLSerialize(XElement element, bool isStoring)
		{
			// The base runs first in both directions, so its attributes are written and read
			// before this class's own ones.
			base.XMLSerialize(element, isStoring);

			if (isStoring)
			{
				element.SetAttributeValue("direction", direction);
				element.SetAttributeValue("frameFigure", frameFigure);
				element.SetAttributeValue("fontRatio", fontRatio);
				// The boolean is written as lowercase true or false, which bool.TryParse accepts
				// on load.
				element.SetAttributeValue("stretchText", stretchText);
				element.SetAttributeValue("frameCornerRadius", frameCornerRadius);
			}
			else
			{
				// Each attribute is optional; a missing or unparsable value keeps the current
				// field. Nothing checks the range, so a direction of 5 loads and is treated as
				// rows.
				XAttribute attrib = element.Attribute("direction");
				if (attrib != null)
				{
					int tmp;
					if (int.TryParse(attrib.Value, out tmp))
						this.direction = tmp;
				}

				attrib = element.Attribute("frameFigure");
				if (attrib != null)
				{
					int tmp;
					if (int.TryParse(attrib.Value, out tmp))
						this.frameFigure = tmp;
				}

				attrib = element.Attribute("fontRatio");
				if (attrib != null)
				{
					int tmp;
					if (int.TryParse(attrib.Value, out tmp))
						this.fontRatio = tmp;
				}

				attrib = element.Attribute("stretchText");
				if (attrib != null)
				{
					bool tmp;
					if (bool.TryParse(attrib.Value, out tmp))
						this.stretchText = tmp;
				}

				attrib = element.Attribute("frameCornerRadius");
				if (attrib != null)
				{
					double tmp;
					// Invariant culture makes a value such as 32.5 parse the same on any machine
					// culture.
					if (double.TryParse(attrib.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out tmp))
						this.frameCornerRadius = tmp;
				}
			}
		}
	}
}
