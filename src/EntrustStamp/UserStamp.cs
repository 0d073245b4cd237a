/*
 * Builds the drawable pieces of a rounded-rectangle stamp holding a line of text, and saves or
 * loads its layout settings as XML attributes. BuildDrawItems picks a fixed frame rectangle by
 * direction, splits the text into one cell per text element along the frame's long side, and hands
 * the cells to local functions. makeFrame adds the frame path first. makeString then adds one
 * element per cell, either as a path scaled to fit or as a font-sized text element. The local
 * functions share the drawElements list and the frameDe variable with the outer method, which
 * passes both to embedOutlineAndTransformInfo only after they are filled. XMLSerialize runs the
 * base class first and then handles this class's six settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using DalvaNo.VelteTia;
using DalvaNo.COMath;

namespace EntrustStamp
  {
    /// <summary>
    /// Stamp whose text sits in a single column or row of equal cells inside a rounded frame; the
    /// settings below are read by BuildDrawItems and persisted by XMLSerialize.
    /// </summary>
    public class UserStamp : StampEntityBase
    {
      //------------------------------------------------------------------
      //  object status variables are defined here
      //------------------------------------------------------------------
      protected int direction;
      /// <summary>
      /// Percentage of each cell the text may occupy, where 100 means the whole cell. In stretch
      /// mode it shrinks the target box around the cell center; otherwise it is passed to
      /// makeTextDrawElement.
      /// </summary>
      protected int fontRatio = 100;
      /// <summary>
      /// When true, glyphs are drawn as paths scaled to fill their cells; when false, as ordinary
      /// text elements.
      /// </summary>
      protected bool stretchText = true;
      protected int illustinPosition;
      protected int illustinRatio = 100;
      /// <summary>
      /// Used as the side of each corner arc's bounding box, so the drawn corner radius is half
      /// this value before thickness offsets.
      /// </summary>
      protected double frameCornerRadius = 32;

      //------------------------------------------------------------------
      //  getter and setter for status variables
      //------------------------------------------------------------------
      public int Direction { get { return this.direction; } set { this.direction = value; } }
      public int FontRatio { get { return this.fontRatio; } set { this.fontRatio = value; } }
      public bool StretchText { get { return this.stretchText; } set { this.stretchText = value; } }
      public int IllustinPosition { get { return this.illustinPosition; } set { this.illustinPosition = value; } }
      public int IllustinRatio { get { return this.illustinRatio; } set { this.illustinRatio = value; } }
      public double FrameCornerRadius { get { return this.frameCornerRadius; } set { this.frameCornerRadius = value; } }

      //------------------------------------------------------------------
      //  default constructor
      //------------------------------------------------------------------
      public UserStamp() : base()
      {

      }

      //------------------------------------------------------------------
      //  default edge size which is created to paste to a document is overrided here.
      //------------------------------------------------------------------
      public override float InitPasteEdgeSize { get { return 36.0f; } }

      //------------------------------------------------------------------
      //  buildDrawItems() create drawnItems list which will be drawn to the document.
      //------------------------------------------------------------------
      public override List<CODrawElement> BuildDrawItems(Func<Graphics, string, RectangleF, string, FontStyle, int, Font> convertFontProc, bool isRandomPaste)
      {
        // The frame goes in first and text elements after it, so the frame is element zero in both
        // layouts, and the only element when there is no text.
        List<CODrawElement> drawElements = new List<CODrawElement>();
        // Frame contours sit this far to either side of the frame rectangle, so the stroke band is
        // centered on it.
        float halfThickness = (float)(thickness / 2);
        CODrawElement frameDe = null;
        StringInfo si = new StringInfo(this.text);
        // Counts text elements, not chars, so a surrogate pair or a base letter with combining
        // marks gets a single cell. Empty text gives zero, and then only the frame is built.
        int elmCnt = si.LengthInTextElements;

        // Zero stacks the cells top to bottom in a tall frame; any other value lines them up left
        // to right in a wide one.
        if (0 == direction) {
          //
          // horizontal
          //
          RectangleF rectFrame = new RectangleF(67.0f, 6.0f, 122.0f, 244.0f);
          makeFrame(rectFrame);

          if (0 < elmCnt) {
            // Each cell takes an equal share of the frame height: with four elements the pitch is
            // 244 / 4 = 61, so element 2 gets the cell (67, 128, 122, 61).
            float pitch = (float)rectFrame.Height / (float)elmCnt;
            var textElements =
              from ix in Enumerable.Range(0, elmCnt)
              select new { textIndex = ix, str = si.SubstringByTextElements(ix, 1) }
              ;
            // The queries are lazy, so nothing is evaluated until makeString enumerates them.
            // Because their elements are of an anonymous type, makeString takes its argument as
            // dynamic.
            var textElementRectPairs =
              from element in textElements
              let rectTop = (float)(rectFrame.Top + pitch * element.textIndex)
              let strRect = new RectangleF(rectFrame.Left, rectTop, (float)(rectFrame.Width), (float)pitch)
              select new { str = element.str, strRect }
              ;

            makeString(textElementRectPairs, true);
          }
        } else {
          //
          // vertical
          //

          RectangleF rectFrame = new RectangleF(6.0f, 67.0f, 244.0f, 122.0f);
          makeFrame(rectFrame);

          if (0 < elmCnt) {
            // Same split along the width: with three elements the pitch is about 81.3, so element
            // 1 starts at x = 6 + 81.3 ≈ 87.3 and keeps the full 122 height.
            float pitch = (float)rectFrame.Width / (float)elmCnt;
            var textElements =
              from ix in Enumerable.Range(0, elmCnt)
              select new { textIndex = ix, str = si.SubstringByTextElements(ix, 1) }
              ;
            var textElementRectPairs =
              from element in textElements
              let rectLeft = (float)(rectFrame.Left + pitch * element.textIndex)
              let strRect = new RectangleF(rectLeft, rectFrame.Top, (float)pitch, (float)(rectFrame.Height))
              select new { str = element.str, strRect }
              ;

            // Passing false means no glyph is rotated in the row layout.
            makeString(textElementRectPairs, false);
          }
        }

        // frameDe is assigned inside makeFrame, so this call must stay after it.
        embedOutlineAndTransformInfo(drawElements, frameDe);
        return drawElements;

        //==================================================
        //  Divide the code into several non public methods
        //==================================================

        GraphicsPath makeFrame(RectangleF rectFrame)
        {
          GraphicsPath frameGp;
          //  内枠典拠輪郭線の作成
          frameGp = new GraphicsPath();
          // An outlined frame is a single contour on the frame rectangle itself. Otherwise an
          // outer and an inner contour are built, and under the path's default alternate fill mode
          // a fill covers the band between them.
          if (isOutlined) {
            makeFragment(0.0f);
          } else {
            makeFragment(halfThickness);
            makeFragment(-halfThickness);
          }

          frameDe = makeGenericDrawElement(frameGp, isRandomPaste, !isOutlined & isRandomPaste);
          // Pins the frame element so it cannot be moved on its own.
          frameDe.IsMovable = false;

          // A thickness within 0.001 of zero counts as no visible frame.
          if (!isOutlined && COMathUtils.NearlyEqual(thickness, 0.0, 0.001)) {
            // hide the rectangle which surrounds an illustion
            frameDe.Hide();
            // prevent the rectangle which surrounds an illustion from being selected
            frameDe.IsSelectable = false;
          }
          drawElements.Add(frameDe);
          return frameGp;

          //==================================================
          //  nested method
          //==================================================

          void makeFragment(float halfThicknessSign)
          {
            // Figures trace clockwise: top-left corner, top edge, top-right corner, right edge,
            // bottom-right corner, bottom edge, bottom-left corner, and CloseFigure supplies the
            // left edge. A positive offset pushes every side outward, and a negative one pulls it
            // in.
            frameGp.StartFigure();
            // Arc boxes grow with twice the offset so the outer figure's corners stay concentric
            // with the inner one's. With radius 32 and thickness 4, the outer box is 36 and the
            // inner box is 28.
            float width = (float)frameCornerRadius + halfThicknessSign * 2;
            frameGp.AddArc(
                new RectangleF(
                    rectFrame.Left - halfThicknessSign
                  , rectFrame.Top - halfThicknessSign
                  , width
                  , width
                  )
                , 180
                , 90
                );

            // Straight edges run between the arc ends, so each side is shortened by the arc box
            // size at both ends.
            frameGp.AddLine(
                new PointF(
                  rectFrame.Left - halfThicknessSign + width
                  , rectFrame.Top - halfThicknessSign
                  )
                ,
                new PointF(
                  rectFrame.Right - width + halfThicknessSign
                  , rectFrame.Top - halfThicknessSign
                  )
                );

            frameGp.AddArc(
                new RectangleF(
                    rectFrame.Right - width + halfThicknessSign
                  , rectFrame.Top - halfThicknessSign
                  , width
                  , width
                  )
                , 270
                , 90
                );

            frameGp.AddLine(
                new PointF(
                  rectFrame.Right + halfThicknessSign
                  , rectFrame.Top - halfThicknessSign + width
                  )
                ,
                new PointF(
                  rectFrame.Right + halfThicknessSign
                  , rectFrame.Bottom - width + halfThicknessSign
                  )
                );

            frameGp.AddArc(
                new RectangleF(
                   rectFrame.Right - width + halfThicknessSign
                 , rectFrame.Bottom - width + halfThicknessSign
                 , width
                 , width
                 )
             , 0
             , 90
             );

            frameGp.AddLine(
                new PointF(
                  rectFrame.Right - width + halfThicknessSign
                  , rectFrame.Bottom + halfThicknessSign
                  )
                ,
                new PointF(
                  rectFrame.Left - halfThicknessSign + width
                  , rectFrame.Bottom + halfThicknessSign
                  )
                );

            frameGp.AddArc(
                new RectangleF(
                    rectFrame.Left - halfThicknessSign
                  , rectFrame.Bottom - width + halfThicknessSign
                  , width
                  , width
                  )
                , 90
                , 90
                );
            frameGp.CloseFigure();
          }
        }

        void makeString(dynamic query, bool verticalCheck)
        {
          //------------------------------------------------------------------
          //  make text into paths which is stretched if stretch == true.
          //------------------------------------------------------------------
          if (stretchText) {
            List<dynamic> gpRects = new List<dynamic>();
            foreach (var item in query) {
              //
              //  switch font direction & calculate width and height
              //
              bool rotate = verticalCheck && Encoding.GetEncoding("Shift_JIS").GetBytes(item.str).Length > 1;
              // The path is made at full size in its cell; sizing happens afterwards through the
              // shared ratios.
              GraphicsPath gp = makeTextGraphicsPath(
                  item.str
                , item.strRect
                , fontName
               , isFontBold ? FontStyle.Bold : FontStyle.Regular
               , 100
                , convertFontProc
                , rotate
                );

              //
              //  calculate Gfonts size
              //

              float fontWidth = (float)(item.strRect.Width * (float)fontRatio / 100f);
              float fontHeight = (float)(item.strRect.Height * (float)fontRatio / 100f);
              // Centers the shrunk box in the cell: a 122 by 61 cell at fontRatio 80 gives a 97.6
              // by 48.8 box inset by 12.2 and 6.1.
              float Xpoint = (float)(item.strRect.X + ((item.strRect.Width - fontWidth) / 2f));
              float Ypoint = (float)(item.strRect.Y + ((item.strRect.Height - fontHeight) / 2f));
              RectangleF rectFont = new RectangleF(Xpoint, Ypoint, fontWidth, fontHeight);
              gpRects.Add(new { strGp = gp, strRect = rectFont });
            }

            //
            //  calculate text ratio
            //
            float minHorzRatio = (float)(gpRects.Min(gr => 0.9f * gr.strRect.Width / gr.strGp.GetBounds().Width));
            float minVertRatio = (float)(gpRects.Min(gr => 0.9f * gr.strRect.Height / gr.strGp.GetBounds().Height));

            //
            //  add text path to drawElements
            //
            gpRects.ForEach(gr => {
              // Matrix calls prepend by default, so points are first moved to the box center, then
              // scaled, then moved back, which scales each glyph about its box center.
              Matrix matrix = new Matrix();
              float centerX = (float)(gr.strRect.Left + (gr.strRect.Width / 2f));
              float centerY = (float)(gr.strRect.Top + (gr.strRect.Height / 2f));
              matrix.Translate(centerX, centerY);
              matrix.Scale(minHorzRatio, minVertRatio);
              matrix.Translate(-centerX, -centerY);
              gr.strGp.Transform(matrix);
              // GraphicsPath.Transform applies the matrix at once, so the matrix can be disposed
              // right after.
              matrix.Dispose();
              drawElements.Add(makeGenericDrawElement(gr.strGp, isRandomPaste, false));
            });
            return;
          }

          //
          //  when no stretch
          //
          foreach (var item in query) {
              //
              //  switch font direction & calculate width and height
              //
              bool rotate = verticalCheck && Encoding.GetEncoding("Shift_JIS").GetBytes(item.str).Length > 1;
              // fontRatio is handed to makeTextDrawElement instead of being applied here, and no
              // scaling is shared across cells.
              CODrawElement de = makeTextDrawElement(
                  item.str
                , item.strRect
                , fontName
                , isFontBold ? FontStyle.Bold : FontStyle.Regular
                , fontRatio
                , convertFontProc
                , rotate
                , isRandomPaste
                , null
                );
            drawElements.Add(de);
          }
          return;
        }

      }

      //------------------------------------------------------------------
      //  store or restore status variables as XML attributes
      //------------------------------------------------------------------
      public override void XMLSerialize(XElement element, bool isStoring)
      {
        //  super class' serialization is done at first.
        base.XMLSerialize(element, isStoring);

        // Storing writes all six settings. Loading changes a field only when its attribute exists
        // and parses, so a missing or malformed attribute keeps the current value, such as
        // fontRatio 100 on a new instance.
        if (true == isStoring) {
          //  strage of attributes
          element.SetAttributeValue("direction", this.direction);
          element.SetAttributeValue("fontRatio", this.fontRatio);
          element.SetAttributeValue("stretchText", this.stretchText);
          element.SetAttributeValue("illustinPosition", this.illustinPosition);
          element.SetAttributeValue("illustinRatio", this.illustinRatio);
          element.SetAttributeValue("frameCornerRadius", this.frameCornerRadius);
        } else {
          //  extract of attributes
          XAttribute tmpXA;
          int tmpInt;
          bool tmpBool;

          tmpXA = element.Attribute("direction");
          if (null != tmpXA && int.TryParse(tmpXA.Value, out tmpInt)) {
            this.direction = tmpInt;
          }
          tmpXA = element.Attribute("fontRatio");
          if (null != tmpXA && int.TryParse(tmpXA.Value, out tmpInt)) {
            this.fontRatio = tmpInt;
          }
          tmpXA = element.Attribute("stretchText");
          // bool.TryParse accepts the true and false text that storing writes, in any letter case.
          if (null != tmpXA && bool.TryParse(tmpXA.Value, out tmpBool)) {
            this.stretchText = tmpBool;
          }
          tmpXA = element.Attribute("illustinPosition");
          if (null != tmpXA && int.TryParse(tmpXA.Value, out tmpInt)) {
            this.illustinPosition = tmpInt;
          }
          tmpXA = element.Attribute("illustinRatio");
          if (null != tmpXA && int.TryParse(tmpXA.Value, out tmpInt)) {
            this.illustinRatio = tmpInt;
          }
          tmpXA = element.Attribute("frameCornerRadius");
          double tmpDbl;
          // SetAttributeValue writes with invariant formatting, so it is read back the same way.
          if (null != tmpXA && double.TryParse(tmpXA.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out tmpDbl)) {
            this.frameCornerRadius = tmpDbl;
          }
        }
      }
    }
  }
