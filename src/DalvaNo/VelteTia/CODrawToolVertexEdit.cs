/*
 * Edits the points of a closed Bezier outline on a COGeneralCanvas. A caller-supplied getter
 * returns, for each vertex, three client-pixel points: the incoming handle, the anchor and the
 * outgoing handle. MouseDown hit-tests these to select a vertex or grab a part, MouseMove marks a
 * drag as real, and MouseUp computes the moved points with getChangedVertexInfo and reports them
 * through ThrowEditVertex. ToolDraw redraws the curve and its controls on each paint, and while
 * dragging it applies the pending change first. A press that hits nothing clears the state and
 * raises ThrowAbortVertexEditMode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DalvaNo.COMath;

namespace DalvaNo.VelteTia {

    // 編辑形狀中之線條上的點
    public class CODrawToolVertexEdit : CODrawTool {
        /// <summary>
        /// Controls are drawn 7 pixels wide, but hit tests use a 9.8-pixel square with the same
        /// centre, so a press just outside a drawn box still grabs it.
        /// </summary>
        const float CONTROLLER_EDGE = 7;        //編輯點的大小
        const float CONTROLLER_HIT_EDGE = 9.8f; //編輯點的 hitTest 邊長

        /// <summary>
        /// The getter is called again on each event, so the tool keeps no copy of the points
        /// between events.
        /// </summary>
        protected Func<List<CO2DVector[]>> verticesWithScreenMatrixGetter; //CO2DVector[3] {lefeEdgeController, point, rightEdgeController}, 包含 逆轉畫面轉換矩陣

        protected bool inEdit = false;      // 是否進行 編輯點
        /// <summary>
        /// currentVertexIndex stays set after MouseUp, so the selected vertex keeps its handles.
        /// clickedVertexIndex is -1 whenever no control is held.
        /// </summary>
        protected int currentVertexIndex = -1;   // 目前形狀 曲線的 控制點 index, -1 : 不在編輯中
        protected int clickedVertexIndex = -1; // 目前被按住的 端點 index
        protected int clickedLocalVertexIndex = 1;   // 目前端點被按住的部分 0:左邊緣,1:端點,2:右邊緣

        public CODrawToolVertexEdit() : base() { }

        // 設定控制點資訊獲取函式，此函式必須傳回 直線形狀中所有controller座標的list(CO2DVector[3]，包含 逆轉畫面轉換矩陣)
        public void SetVerticesWithScreenMatrixGetter(Func<List<CO2DVector[]>> getter) { verticesWithScreenMatrixGetter = getter; }

        /// <summary>
        /// Deselects the vertex and ends any edit.
        /// </summary>
        public override void ClearToolInfo() {
            inEdit = false;
            currentVertexIndex = -1;
            clickedLocalVertexIndex = -1;
            clickedLocalVertexIndex = 1;
        }

        public override void MouseDown(object sender, MouseEventArgs e) {
            if (!(sender is COGeneralCanvas canvas)) { return; }
            if (verticesWithScreenMatrixGetter == null) { return; }

            List<CO2DVector[]> vertices = verticesWithScreenMatrixGetter();

            bool isHit = false;
            // Vertices are tested in list order and the first hit wins. For each vertex the anchor
            // is checked before its handles.
            for (int i = 0; i < vertices.Count; i++) {
                var vs = vertices[i];
                // 判斷是否按住 控制點
                RectangleF vertexCtrlerRect = new RectangleF((float)vs[1].X - (CONTROLLER_HIT_EDGE / 2), (float)vs[1].Y - (CONTROLLER_HIT_EDGE / 2), CONTROLLER_HIT_EDGE, CONTROLLER_HIT_EDGE);
                if (vertexCtrlerRect.Contains(e.Location)) {
                    currentVertexIndex = i;
                    clickedVertexIndex = i;
                    clickedLocalVertexIndex = 1;
                    isHit = true;
                    break;
                }

                // 判斷是否mouse 可以拖動 左右controller
                if (currentVertexIndex != i) { continue; }

                // Handles can be grabbed only on the vertex already selected, since only that
                // vertex shows them.
                RectangleF leftEdgeCtrlerRect = new RectangleF((float)vs[0].X - (CONTROLLER_HIT_EDGE / 2), (float)vs[0].Y - (CONTROLLER_HIT_EDGE / 2), CONTROLLER_HIT_EDGE, CONTROLLER_HIT_EDGE);
                if (leftEdgeCtrlerRect.Contains(e.Location)) {
                    clickedVertexIndex = i;
                    clickedLocalVertexIndex = 0;
                    isHit = true;
                    break;
                }

                RectangleF rightEdgeCtrlerRect = new RectangleF((float)vs[2].X - (CONTROLLER_HIT_EDGE / 2), (float)vs[2].Y - (CONTROLLER_HIT_EDGE / 2), CONTROLLER_HIT_EDGE, CONTROLLER_HIT_EDGE);
                if (rightEdgeCtrlerRect.Contains(e.Location)) {
                    clickedVertexIndex = i;
                    clickedLocalVertexIndex = 2;
                    isHit = true;
                    break;
                }
            }

            // 如果沒有 mouse 沒有 hit 到任何的 ControlPoint ，離開編輯狀態
            if (!isHit) {
                // ClearToolInfo also drops the selected vertex, so the next press must hit an
                // anchor before its handles can be grabbed.
                ClearToolInfo();
                canvas.ThrowAbortVertexEditMode(canvas, EventArgs.Empty);
            }

            canvas.Invalidate();
            base.MouseDown(sender, e);
        }

        public override void MouseMove(object sender, MouseEventArgs e) {
            if (!(sender is COGeneralCanvas canvas)) { return; }

            // Only movement while a control is held counts as an edit. A press and release with no
            // move sends no ThrowEditVertex.
            if (clickedVertexIndex >= 0) { inEdit = true; }

            canvas.Invalidate();
            base.MouseMove(sender, e);
        }

        public override void MouseUp(object sender, MouseEventArgs e) {
            if (!(sender is COGeneralCanvas canvas)) { return; }

            // 若 正在編輯中，整合編輯內容
            if (inEdit && clickedVertexIndex >= 0 && verticesWithScreenMatrixGetter != null) {
                // The points are fetched again, so the change is computed from the current
                // controls and the current pointer position.
                var vertices = verticesWithScreenMatrixGetter();
                var changedInfo = getChangedVertexInfo(canvas, vertices);

                // ThrowEditVertex 驅動 事件的作用端記錄 vertex 端點編輯
                canvas.ThrowEditVertex(canvas, new COEditVertexEventArgs(changedInfo));
            }

            // The press state is reset but currentVertexIndex is kept, so the vertex stays
            // selected.
            inEdit = false;
            clickedVertexIndex = -1;
            clickedLocalVertexIndex = 1;

            canvas.Invalidate();
            base.MouseUp(sender, e);
        }

        // 根據 編輯狀態，tuple中第1值為 所改變之vertex的index, 第2值為 所改變之vertex的局部部位(0:左邊緣控制點,1:端點,2:右邊緣控制點), 第3值為 改變後之vertex的座標
        protected List<Tuple<int, int, CO2DVector>> getChangedVertexInfo(COGeneralCanvas canvas, List<CO2DVector[]> vertices) {
            List<Tuple<int, int, CO2DVector>> resultPoints = new List<Tuple<int, int, CO2DVector>>();
            CO2DVector newPoint = new CO2DVector(canvas.PointToClient(Control.MousePosition));

            for (int i = 0; i < vertices.Count; i++) {
                // Only the held vertex is changed; every other index is skipped.
                if (clickedVertexIndex != i) { continue; }

                int preIndex = i == 0 ? vertices.Count - 1 : i - 1;
                int currentIndex = i;
                int nextIndex = i == vertices.Count - 1 ? 0 : i + 1;

                CO2DVector[] preVertex = vertices[preIndex];
                CO2DVector[] currentVertex = vertices[currentIndex];
                CO2DVector[] nextVertex = vertices[nextIndex];

                CO2DVector position = currentVertex[1];
                // Moving a handle sets only that handle and reports one tuple.
                switch (clickedLocalVertexIndex) {
                    case 0:
                        currentVertex[0] = newPoint;
                        resultPoints.Add(new Tuple<int, int, CO2DVector>(currentIndex, 0, currentVertex[0]));
                        break;
                    case 1:
                        // Moving an anchor by d also moves nearby handles: its own two by 2d/3 and
                        // the facing handle of each neighbour by d/3. Dragging from (10,10) to
                        // (40,10) gives d = (30,0), so its own handles move (20,0) and the
                        // neighbour handles (10,0). Five tuples result.
                        CO2DVector movingV = position;
                        CO2DVector pre1 = (newPoint - movingV) / 3;
                        CO2DVector current0 = (newPoint - movingV) * 2 / 3;
                        preVertex[2] += pre1;
                        resultPoints.Add(new Tuple<int, int, CO2DVector>(preIndex, 2, preVertex[2]));
                        currentVertex[0] += current0;
                        resultPoints.Add(new Tuple<int, int, CO2DVector>(currentIndex, 0, currentVertex[0]));
                        currentVertex[1] = newPoint;
                        resultPoints.Add(new Tuple<int, int, CO2DVector>(currentIndex, 1, currentVertex[1]));
                        currentVertex[2] += current0;
                        resultPoints.Add(new Tuple<int, int, CO2DVector>(currentIndex, 2, currentVertex[2]));
                        nextVertex[0] += pre1;
                        resultPoints.Add(new Tuple<int, int, CO2DVector>(nextIndex, 0, nextVertex[0]));
                        break;
                    case 2:
                        currentVertex[2] = newPoint;
                        resultPoints.Add(new Tuple<int, int, CO2DVector>(currentIndex, 2, currentVertex[2]));
                        break;
                }
            }

            // The list is empty when clickedVertexIndex matches no vertex.
            return resultPoints;
        }

        public override void ToolDraw(object sender, PaintEventArgs e) {
            if (!(sender is COGeneralCanvas canvas)) { return; }
            if (verticesWithScreenMatrixGetter == null) { return; }

            var vertices = verticesWithScreenMatrixGetter();
            // An empty list draws nothing. The transform is then reset, since all points are
            // client pixels.
            if (vertices.Count <= 0) { return; }

            Graphics g = e.Graphics;
            Matrix preMatrix = g.Transform;
            g.ResetTransform();

            Pen drawPen = new Pen(Color.White, 2);
            Pen backPen = new Pen(Color.Orange);
            Brush fillBrush = new SolidBrush(Color.White);
            Pen blackPen = new Pen(Color.Black);
            Pen hittedPen = new Pen(Color.FromArgb(128, 0, 0, 0));

            if (inEdit && clickedVertexIndex >= 0) {
                // During a drag the pending change is applied to the fetched arrays first, so the
                // preview shows the curve as it will be after release.
                getChangedVertexInfo(canvas, vertices);

                Pen finalDrawPen = new Pen(Color.White, 2);
                Pen finalBackPen = new Pen(Color.Orange);
                GraphicsPath finalGPath = new GraphicsPath();

                finalGPath.StartFigure();

                // AddBeziers takes a start point and then three points per segment: outgoing
                // handle, next incoming handle, next anchor. n vertices give 1 + 3n points, and
                // the last segment returns to vertex 0 to close the shape.
                List<PointF> gPath_Points = new List<PointF>() { vertices[0][1] };      // 可以放在  start point

                for (int i = 0; i < vertices.Count; i++) {
                    CO2DVector[] currentVertex = vertices[i];
                    CO2DVector[] nextVertex = i == vertices.Count - 1 ? vertices[0] : vertices[i + 1];

                    gPath_Points.Add(currentVertex[2]);
                    gPath_Points.Add(nextVertex[0]);
                    gPath_Points.Add(nextVertex[1]);
                }

                finalGPath.AddBeziers(gPath_Points.ToArray());
                finalGPath.CloseFigure();

                // Upddate the drawing using AddBeziers.
                if (gPath_Points.Count > 0) {
                    finalGPath.AddBeziers(gPath_Points.ToArray());
                    g.DrawPath(finalDrawPen, finalGPath);
                    g.DrawPath(finalBackPen, finalGPath);
                }
                finalGPath.Dispose();
                finalDrawPen.Dispose();
                finalBackPen.Dispose();
            }

            GraphicsPath gPath = new GraphicsPath();

            gPath.StartFigure();

            List<PointF> previewBeziers = new List<PointF>() { vertices[0][1] };      // 可以放在  start point

            for (int i = 0; i < vertices.Count; i++) {
                CO2DVector[] currentVertex = vertices[i];
                CO2DVector[] nextVertex = i == vertices.Count - 1 ? vertices[0] : vertices[i + 1];

                previewBeziers.Add(currentVertex[2]);
                previewBeziers.Add(nextVertex[0]);
                previewBeziers.Add(nextVertex[1]);
            }

            gPath.AddBeziers(previewBeziers.ToArray());
            gPath.CloseFigure();

            // 再根據形狀增加controller
            g.DrawPath(drawPen, gPath);
            // Each curve and handle line is drawn twice: a 2-pixel white stroke under a 1-pixel
            // orange one.
            g.DrawPath(backPen, gPath);

            Point mosPoint = canvas.PointToClient(Control.MousePosition);

            for (int i = 0; i < vertices.Count; i++) {
                var vs = vertices[i];

                // Handles and their connecting lines are drawn only for the selected vertex.
                if (currentVertexIndex == i) {
                    g.DrawLine(drawPen, vs[0], vs[1]);
                    g.DrawLine(backPen, vs[0], vs[1]);
                    g.DrawLine(drawPen, vs[2], vs[1]);
                    g.DrawLine(backPen, vs[2], vs[1]);

                    RectangleF leftEdgeCtrlerRect = new RectangleF((float)vs[0].X - (CONTROLLER_EDGE / 2), (float)vs[0].Y - (CONTROLLER_EDGE / 2), CONTROLLER_EDGE, CONTROLLER_EDGE);
                    RectangleF rightEdgeCtrlerRect = new RectangleF((float)vs[2].X - (CONTROLLER_EDGE / 2), (float)vs[2].Y - (CONTROLLER_EDGE / 2), CONTROLLER_EDGE, CONTROLLER_EDGE);
                    RectangleF leftEdgeCtrlerHitRect = new RectangleF((float)vs[0].X - (CONTROLLER_HIT_EDGE / 2), (float)vs[0].Y - (CONTROLLER_HIT_EDGE / 2), CONTROLLER_HIT_EDGE, CONTROLLER_HIT_EDGE);
                    RectangleF rightEdgeCtrlerHitRect = new RectangleF((float)vs[2].X - (CONTROLLER_HIT_EDGE / 2), (float)vs[2].Y - (CONTROLLER_HIT_EDGE / 2), CONTROLLER_HIT_EDGE, CONTROLLER_HIT_EDGE);

                    g.FillRectangle(fillBrush, leftEdgeCtrlerRect);
                    g.FillRectangle(fillBrush, rightEdgeCtrlerRect);
                    // An outline switches to the translucent dark pen while the pointer is inside
                    // that control's larger hit square.
                    g.DrawRectangle(leftEdgeCtrlerHitRect.Contains(mosPoint) ? hittedPen : blackPen, Rectangle.Round(leftEdgeCtrlerRect));
                    g.DrawRectangle(rightEdgeCtrlerHitRect.Contains(mosPoint) ? hittedPen : blackPen, Rectangle.Round(rightEdgeCtrlerRect));
                }

                // Every anchor is drawn as a white circle, selected or not.
                RectangleF vertexCtrlerRect = new RectangleF((float)vs[1].X - (CONTROLLER_EDGE / 2), (float)vs[1].Y - (CONTROLLER_EDGE / 2), CONTROLLER_EDGE, CONTROLLER_EDGE);
                RectangleF vertexCtrlerHitRect = new RectangleF((float)vs[1].X - (CONTROLLER_HIT_EDGE / 2), (float)vs[1].Y - (CONTROLLER_HIT_EDGE / 2), CONTROLLER_HIT_EDGE, CONTROLLER_HIT_EDGE);
                g.FillEllipse(fillBrush, vertexCtrlerRect);
                g.DrawEllipse(vertexCtrlerHitRect.Contains(mosPoint) ? hittedPen : blackPen, vertexCtrlerRect);
            }

            // 恢復 canvas 的原本 matrix
            g.Transform = preMatrix;
            preMatrix.Dispose();
            gPath.Dispose();
            drawPen.Dispose();
            backPen.Dispose();
            fillBrush.Dispose();
            blackPen.Dispose();
            hittedPen.Dispose();
        }


    }

}
