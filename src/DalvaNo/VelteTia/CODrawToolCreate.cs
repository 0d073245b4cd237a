/*
 * Turns mouse and keyboard input on a COGeneralCanvas into new shapes: rectangles, ellipses, text
 * boxes, free polygons, and regular polygons or stars. The drag tools begin with the press point
 * in savedDragPoint and update it on each left-button MouseMove, then repaint. ToolDraw outlines a
 * preview in client pixels with the canvas transform reset. On MouseUp, a drag of at least
 * CAN_MOVE_QUALITY pixels creates an empty CODrawElement, adds it to canvas.DrawElements when
 * isAddableDrawElement is set, and raises the matching canvas event with the geometry. The free
 * polygon tool instead collects one vertex per left click and finishes on another button or on
 * Escape.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using DalvaNo.COMath;

namespace DalvaNo.VelteTia {

    /// <summary>
    /// Shared base for creation tools. It keeps the latest drag position in client pixels and the
    /// switch for adding new elements to the canvas.
    /// </summary>
    public abstract class CODrawToolCreate : CODrawTool {

        // 滑鼠down時 mouseDownEvent中的點
        protected CO2DVector savedDragPoint;

        // 表示形狀可否移動的 倍率，當 re down 的點和 mouse up 的點 小於這乘積
        // 則視為 創造 rundown point 上的形狀
        protected const int CAN_MOVE_QUALITY = 3;
        /// <summary>
        /// When false, new elements are only handed to the created event and are not added to
        /// canvas.DrawElements.
        /// </summary>
        public bool IsAddableDrawElement { get { return isAddableDrawElement; } set { isAddableDrawElement = value; } }
        protected bool isAddableDrawElement = true;     // 新建的形狀是否需要自動添加 COGeneralCanvas 中的 drawElements 內

        public CODrawToolCreate() : base() { }

        public override void MouseDown(object sender, MouseEventArgs e) {
            base.MouseDown(sender, e);

            // Until the first MouseMove, savedDragPoint equals the press point, so MouseUp and
            // ToolDraw in the drag tools see no movement yet.
            savedDragPoint = new CO2DVector(e.Location);
        }

    }


    /// <summary>
    /// Base for tools whose shape fits a dragged rectangle. It only tracks the pointer and leaves
    /// creation and preview drawing to subclasses.
    /// </summary>
    public abstract class CODrawToolRectanglePackedCreate : CODrawToolCreate {
        public CODrawToolRectanglePackedCreate() : base() { }

        public override void MouseMove(object sender, MouseEventArgs e) {
            // Only a drag that began with the left button moves savedDragPoint. The repaint lets
            // the subclass ToolDraw redraw the preview at the new pointer position.
            if (savedMouseDownEventArgs != null) {
                if (savedMouseDownEventArgs.Button == MouseButtons.Left) {
                    if (!(sender is COGeneralCanvas canvas)) { return; }

                    savedDragPoint = new CO2DVector(e.Location);

                    canvas.Invalidate();
                }
            }
        }
    }

    public class CODrawToolRectangleCreate : CODrawToolRectanglePackedCreate {
        public CODrawToolRectangleCreate() : base() { }

        public override void MouseUp(object sender, MouseEventArgs e) {
            if (savedMouseDownEventArgs != null) {
                if (savedMouseDownEventArgs.Button == MouseButtons.Left) {
                    if (!(sender is COGeneralCanvas canvas)) { return; }

                    // This is the same rectangle that ToolDraw outlines with the transform reset,
                    // so it is in client pixels and goes into the event as is.
                    Rectangle rect = getDraggingRectangle(canvas, savedDragPoint);

                    // One side reaching 3 pixels is enough. A 2x40 drag still creates a rectangle,
                    // while a 2x2 drag counts as a click and creates nothing.
                    if (rect.Width >= CAN_MOVE_QUALITY || rect.Height >= CAN_MOVE_QUALITY) {
                        CODrawElement rectElement = new CODrawElement();
                        // The element is created empty, and the event receiver gets it together
                        // with the rectangle.
                        if (isAddableDrawElement) { canvas.DrawElements.Add(rectElement); }

                        CORectangleElementCreatedEventArgs e1 = new CORectangleElementCreatedEventArgs(rect, rectElement);
                        canvas.ThrowRectangleElementCreatedEvent(canvas, e1);

                        canvas.Invalidate();
                    }
                }
            }
            // The base MouseUp runs after creation and also for drags that were too small. A
            // sender that is not a COGeneralCanvas returns before reaching it.
            base.MouseUp(sender, e);
        }

        public override void ToolDraw(object sender, PaintEventArgs e) {
            if (savedMouseDownEventArgs != null) {
                if (savedMouseDownEventArgs.Button == MouseButtons.Left) {
                    if (!(sender is COGeneralCanvas canvas)) { return; }

                    Graphics g = e.Graphics;

                    Rectangle drawingMiddleRect = getDraggingRectangle(canvas, savedDragPoint);

                    Pen drawPen = new Pen(canvas.CreateToolColor);
                    Pen backColor = new Pen(canvas.CreateToolBackgroundColor);

                    Rectangle drawingRect = drawingMiddleRect;
                    // GDI+ DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one
                    // keeps the outline inside the dragged area. A 10x10 drag becomes a 9x9 call
                    // that covers exactly 10 pixels.
                    drawingRect.Width -= 1;
                    drawingRect.Height -= 1;

                    // The background outline sits one pixel inside the main one, offset by (1,1)
                    // and 2 smaller. A 9x9 outline at (0,0) gets a 7x7 one at (1,1), giving a
                    // two-tone border.
                    Rectangle drawingBackRect = drawingRect;
                    drawingBackRect.Width -= 2;
                    drawingBackRect.Height -= 2;
                    drawingBackRect.Offset(1, 1);

                    // The preview points are client pixels, so the canvas transform is cleared for
                    // drawing and restored afterwards.
                    Matrix backup = g.Transform;
                    g.ResetTransform();
                    g.DrawRectangle(backColor, drawingBackRect);
                    g.DrawRectangle(drawPen, drawingRect);
                    g.Transform = backup;
                    backup.Dispose();
                    drawPen.Dispose();
                    backColor.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Creates a text box at the press point as soon as the left button goes down, with no drag and
    /// no size check.
    /// </summary>
    public class CODrawToolTextBoxCreate : CODrawToolCreate {
        public CODrawToolTextBoxCreate() : base() { }

        public override void MouseDown(object sender, MouseEventArgs e) {
            base.MouseDown(sender, e);
            if (savedMouseDownEventArgs != null) {
                if (savedMouseDownEventArgs.Button == MouseButtons.Left) {
                    if (!(sender is COGeneralCanvas canvas)) { return; }

                    CODrawElement textBoxElement = new CODrawElement();
                    if (isAddableDrawElement) { canvas.DrawElements.Add(textBoxElement); }

                    // logicalDownPoint is mapped through the world matrix into canvas pixels, then
                    // passed in the event as a PointF.
                    CO2DVector realPoint = canvas.GetWorldMatrix() * logicalDownPoint;

                    COTextBoxElementCreatedEventArgs e1 = new COTextBoxElementCreatedEventArgs(new PointF((float)realPoint.X, (float)realPoint.Y), textBoxElement);
                    canvas.ThrowTextBoxElementCreatedEvent(canvas, e1);

                    canvas.Invalidate();
                }
            }
        }

    }

    /// <summary>
    /// Builds a free polygon one left click at a time. Vertices are stored in logical coordinates
    /// and mapped to pixels again at each paint.
    /// </summary>
    public class CODrawToolPolygonCreate : CODrawToolCreate {
        public List<CO2DVector> LogicalVertices { get { return logicalVertices; } }
        protected List<CO2DVector> logicalVertices = new List<CO2DVector>();

        public CODrawToolPolygonCreate() : base() { }

        /// <summary>
        /// Finishing a polygon leaves the list as it is; only this method empties it.
        /// </summary>
        public override void ClearToolInfo() {
            logicalVertices.Clear();
        }

        public override void MouseDown(object sender, MouseEventArgs e) {
            if (!(sender is COGeneralCanvas canvas)) { return; }
            if (e.Button == MouseButtons.Left) {
                // The inverse world matrix turns the click from client pixels into logical
                // coordinates.
                logicalVertices.Add(canvas.GetInversedWorldMatrix() * new CO2DVector(e.Location));
            } else {
                CODrawElement polygonElement = new CODrawElement();
                if (isAddableDrawElement) { canvas.DrawElements.Add(polygonElement); }
                COPolygonElementCreatedEventArgs e1 = new COPolygonElementCreatedEventArgs(logicalVertices, 0, false, true, polygonElement);
                canvas.ThrowPolygonElementCreatedEvent(canvas, e1);
            }
            canvas.Invalidate();
        }

        /// <summary>
        /// Repaints on every move, pressed or not, because the guide lines follow the pointer.
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgs e) {
            if (!(sender is COGeneralCanvas canvas)) { return; }

            canvas.Invalidate();
        }

        public override void ToolDraw(object sender, PaintEventArgs e) {
            if (!(sender is COGeneralCanvas canvas)) { return; }
            // With no vertex nothing is drawn. With one vertex only the two guide lines appear,
            // and from two vertices on the closed outline is drawn as well.
            if (logicalVertices.Count < 1) { return; }

            Matrix wm = canvas.GetWorldMatrix();
            Graphics g = e.Graphics;

            Pen drawPen01 = new Pen(canvas.CreateToolColor);
            Pen drawPen02 = new Pen(Color.GreenYellow);
            // This 2-pixel background pen is drawn under each 1-pixel line.
            Pen backColor = new Pen(canvas.CreateToolBackgroundColor, 2);

            // Vertices are mapped back to client pixels with the world matrix. Drawing then
            // happens with the Graphics transform reset, so the mapping is not applied twice.
            PointF[] drawPts = new PointF[logicalVertices.Count];
            for (int i = 0; i < logicalVertices.Count; i++) {
                drawPts[i] = (PointF)(wm * logicalVertices[i]);
            }

            Matrix backup = g.Transform;
            g.ResetTransform();
            if (logicalVertices.Count > 1) {
                g.DrawPolygon(backColor, drawPts);
                g.DrawPolygon(drawPen01, drawPts);
            }

            // Guide lines run from the last vertex and from the first vertex to the pointer, read
            // from Control.MousePosition since there is no mouse event here. They show the two
            // edges the next click would add.
            Point mosPt = canvas.PointToClient(Control.MousePosition);
            g.DrawLine(backColor, drawPts[logicalVertices.Count - 1], mosPt);
            g.DrawLine(drawPen02, drawPts[logicalVertices.Count - 1], mosPt);
            g.DrawLine(backColor, drawPts[0], mosPt);
            g.DrawLine(drawPen02, drawPts[0], mosPt);

            g.Transform = backup;
            backup.Dispose();
            wm.Dispose();
            drawPen01.Dispose();
            drawPen02.Dispose();
            backColor.Dispose();
        }

        public override void KeyDown(object sender, KeyEventArgs e) {
            if (!(sender is COGeneralCanvas canvas)) { return; }
            // Escape finishes the polygon the same way as a click with a non-left button, with the
            // same event arguments.
            if (e.KeyData == Keys.Escape) {
                CODrawElement polygonElement = new CODrawElement();
                if (isAddableDrawElement) { canvas.DrawElements.Add(polygonElement); }
                COPolygonElementCreatedEventArgs e1 = new COPolygonElementCreatedEventArgs(logicalVertices, 0, false, true, polygonElement);
                canvas.ThrowPolygonElementCreatedEvent(canvas, e1);
                canvas.Invalidate();
            }
        }
    }

    /// <summary>
    /// Works like the rectangle tool, but raises the ellipse event and previews an ellipse inside
    /// the dragged rectangle.
    /// </summary>
    public class CODrawToolEllipseCreate : CODrawToolRectanglePackedCreate {
        public CODrawToolEllipseCreate() : base() { }

        public override void MouseUp(object sender, MouseEventArgs e) {
            if (savedMouseDownEventArgs != null) {
                if (savedMouseDownEventArgs.Button == MouseButtons.Left) {
                    if (!(sender is COGeneralCanvas canvas)) { return; }

                    Rectangle rect = getDraggingRectangle(canvas, savedDragPoint);
                    if (rect.Width >= CAN_MOVE_QUALITY || rect.Height >= CAN_MOVE_QUALITY) {
                        CODrawElement rectElement = new CODrawElement();
                        if (isAddableDrawElement) { canvas.DrawElements.Add(rectElement); }

                        COEllipseElementCreatedEventArgs e1 = new COEllipseElementCreatedEventArgs(rect, rectElement);
                        canvas.ThrowEllipseElementCreatedEvent(canvas, e1);

                        canvas.Invalidate();
                    }
                }
            }
            base.MouseUp(sender, e);
        }

        public override void ToolDraw(object sender, PaintEventArgs e) {
            if (savedMouseDownEventArgs != null) {
                if (savedMouseDownEventArgs.Button == MouseButtons.Left) {
                    if (!(sender is COGeneralCanvas canvas)) { return; }

                    Graphics g = e.Graphics;

                    Rectangle drawingMiddleRect = getDraggingRectangle(canvas, savedDragPoint);

                    Pen drawPen = new Pen(canvas.CreateToolColor);
                    Pen backColor = new Pen(canvas.CreateToolBackgroundColor);

                    // Unlike the rectangle preview, the size is not reduced by one here. The inner
                    // ellipse is still inset by one pixel on each side.
                    Rectangle drawingRect = drawingMiddleRect;

                    Rectangle drawingBackRect = drawingRect;
                    drawingBackRect.Width -= 2;
                    drawingBackRect.Height -= 2;
                    drawingBackRect.Offset(1, 1);

                    Matrix backup = g.Transform;
                    g.ResetTransform();
                    g.DrawEllipse(backColor, drawingBackRect);
                    g.DrawEllipse(drawPen, drawingRect);
                    g.Transform = backup;
                    backup.Dispose();
                    drawPen.Dispose();
                    backColor.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Creates a regular polygon or a star centred on the press point, sized and turned by where
    /// the drag ends.
    /// </summary>
    public class CODrawToolRegularPolygonCreate : CODrawToolCreate {
        public int VertexCount { get; set; }
        public bool IsStar { get; set; }
        public float DentRatio { get; set; }  // 星星 內凹程度 0(完全不凹）～ 1(全部凹)

        /// <summary>
        /// Starts with five vertices and a dent ratio of 0.5.
        /// </summary>
        public CODrawToolRegularPolygonCreate(bool isStar) : base() {
            VertexCount = 5;
            IsStar = isStar;
            DentRatio = 0.5f;
        }

        public override void MouseMove(object sender, MouseEventArgs e) {
            if (savedMouseDownEventArgs != null) {
                if (savedMouseDownEventArgs.Button == MouseButtons.Left) {
                    if (!(sender is COGeneralCanvas canvas)) { return; }

                    savedDragPoint = new CO2DVector(e.Location);

                    canvas.Invalidate();
                }
            }
        }
        public override void MouseUp(object sender, MouseEventArgs e) {
            if (savedMouseDownEventArgs != null) {
                if (savedMouseDownEventArgs.Button == MouseButtons.Left) {
                    if (!(sender is COGeneralCanvas canvas)) { return; }

                    // The press point is mapped into client pixels so it can be compared with
                    // savedDragPoint.
                    CO2DVector center = canvas.GetWorldMatrix() * logicalDownPoint;

                    CO2DVector diff = savedDragPoint - center;
                    // The drag must cover at least 3 pixels on one axis. The distance from the
                    // centre then becomes the circumradius.
                    if (Math.Abs(diff.X) >= CAN_MOVE_QUALITY || Math.Abs(diff.Y) >= CAN_MOVE_QUALITY) {
                        CODrawElement rectElement = new CODrawElement();
                        if (isAddableDrawElement) { canvas.DrawElements.Add(rectElement); }

                        double radius = diff.GetLength();
                        CO2DVector[] vertices = new CO2DVector[VertexCount];
                        // Outer vertices start at the top of the circle, before any rotation.
                        getVertices(vertices, center, (float)radius, false);

                        if (IsStar) {
                            CO2DVector[] vertices2 = new CO2DVector[VertexCount];

                            float dent = DentRatio;
                            // The ratio is clamped to 0..1 and the inner radius is radius times
                            // it, so radius 100 with 0.5 gives 50.
                            if (dent < 0) { dent = 0; } else if (dent > 1) { dent = 1; }

                            double radius2 = radius * dent;
                            // Inner points are offset by half a step, so each falls between two
                            // outer points. Interleaving them, outer first, gives 2 x VertexCount
                            // points: 5 become 10.
                            getVertices(vertices2, center, radius2, true);
                            CO2DVector[] beziers = new CO2DVector[VertexCount * 2];
                            for (int i = 0; i < VertexCount; i++) {
                                beziers[2 * i] = vertices[i];
                                beziers[2 * i + 1] = vertices2[i];
                            }
                            vertices = beziers;
                        }

                        // The vertices are built unrotated. The angle getAngleFrom gives from
                        // straight up (0,-1) to the drag vector is sent in the event with them.
                        float angle = getAngleFrom(new CO2DVector(0, -1), diff, false);
                        List<CO2DVector> verticesList = new List<CO2DVector>();
                        foreach (var vertex in vertices) { verticesList.Add(vertex); }
                        COPolygonElementCreatedEventArgs e1 = new COPolygonElementCreatedEventArgs(verticesList, angle, true, false, rectElement);
                        canvas.ThrowPolygonElementCreatedEvent(canvas, e1);

                        canvas.Invalidate();
                    }
                }
            }
            base.MouseUp(sender, e);
        }

        public override void ToolDraw(object sender, PaintEventArgs e) {
            if (savedMouseDownEventArgs != null) {
                if (savedMouseDownEventArgs.Button == MouseButtons.Left) {
                    if (!(sender is COGeneralCanvas canvas)) { return; }

                    Graphics g = e.Graphics;

                    CO2DVector center = canvas.GetWorldMatrix() * logicalDownPoint;

                    CO2DVector diff = savedDragPoint - center;

                    double radius = diff.GetLength();
                    // A second outline with radius one less, never below 1, is drawn in the
                    // background colour just inside the main one.
                    double radius2 = radius < 1 ? 1 : radius - 1;

                    CO2DVector[] vertices = new CO2DVector[VertexCount];
                    CO2DVector[] vertices2 = new CO2DVector[VertexCount];

                    getVertices(vertices, center, radius, false);
                    getVertices(vertices2, center, radius2, false);

                    Pen drawPen = new Pen(canvas.CreateToolColor);
                    Pen backColor = new Pen(canvas.CreateToolBackgroundColor);

                    if (IsStar) {
                        CO2DVector[] vertices_Star1 = new CO2DVector[VertexCount];
                        CO2DVector[] vertices_Star2 = new CO2DVector[VertexCount];

                        float dent = DentRatio;
                        if (dent < 0) { dent = 0; } else if (dent > 1) { dent = 1; }

                        double radius_Star1 = radius * dent;
                        double radius_Star2 = radius_Star1 < 1 ? 1 : radius_Star1 - 1;

                        getVertices(vertices_Star1, center, radius_Star1, true);
                        getVertices(vertices_Star2, center, radius_Star2, true);

                        CO2DVector[] vertices2_1 = new CO2DVector[VertexCount * 2];
                        CO2DVector[] vertices2_2 = new CO2DVector[VertexCount * 2];
                        for (int i = 0; i < VertexCount; i++) {
                            vertices2_1[2 * i] = vertices[i];
                            vertices2_1[2 * i + 1] = vertices_Star1[i];

                            vertices2_2[2 * i] = vertices2[i];
                            vertices2_2[2 * i + 1] = vertices_Star2[i];
                        }

                        vertices = vertices2_1;
                        vertices2 = vertices2_2;
                    }

                    float angle = getAngleFrom(new CO2DVector(0, -1), diff, false);
                    Matrix backupM = g.Transform;
                    g.ResetTransform();
                    // Rotation is applied about the centre in client pixels: translate to the
                    // centre, rotate, then translate back.
                    g.TranslateTransform((float)center.X, (float)center.Y);
                    g.RotateTransform(angle);
                    g.TranslateTransform((float)-center.X, (float)-center.Y);
                    g.DrawPolygon(drawPen, CO2DVector.DimensionConvert(vertices));
                    g.DrawPolygon(backColor, CO2DVector.DimensionConvert(vertices2));
                    g.Transform = backupM;
                    backupM.Dispose();
                    drawPen.Dispose();
                    backColor.Dispose();
                }
            }
        }

        /// <summary>
        /// Fills the array with points on a circle, clockwise on screen from the top. Point i sits
        /// at i x 360/n degrees from straight up, or (i + 0.5) x 360/n when offset. For n = 4 and
        /// radius 10 around (0,0) the points are (0,-10), (10,0), (0,10), (-10,0).
        /// </summary>
        protected void getVertices(CO2DVector[] vertices, CO2DVector center, double radius, bool isOffsetMiddle) {
            int vertexCount = vertices.Length;

            for (int i = 0; i < vertexCount; i++) {
                double pAngle = i;
                if (isOffsetMiddle) { pAngle += 0.5; }
                double theta = pAngle * Math.PI * 2 / vertexCount;
                vertices[i] = new CO2DVector(center.X + radius * Math.Sin(theta), center.Y - radius * Math.Cos(theta));
            }
        }

    }
}
