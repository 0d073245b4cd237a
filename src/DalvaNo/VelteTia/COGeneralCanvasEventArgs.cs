/*
 * Defines the argument objects that the canvas's events pass to subscribers. Creation events
 * derive from the single-element class and add the geometry that was drawn. Selection, mouse-over
 * and transform events carry a list of elements instead. Every class only stores what its
 * constructor is given, so the meaning and coordinate space of each value depend on the tool that
 * raises the event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DalvaNo.VelteTia
{
    /// <summary>
    /// 描画要素イベント情報
    /// </summary>
    public class CODrawElementEventArgs : EventArgs
    {
        public CODrawElement Element { get; set; }

        public CODrawElementEventArgs(CODrawElement element)
        {
            // The element may never have been added to the canvas's DrawElements, as with the line
            // tool when isAddableDrawElement is false.
            this.Element = element;
        }
    }

    /// <summary>
    /// 描画要素イベント情報
    /// </summary>
    public class CODrawElementsEventArgs : EventArgs
    {
        /// <summary>
        /// 描画要素のリスト
        /// </summary>
        public List<CODrawElement> Elements { get { return elements; } }
        protected List<CODrawElement> elements = new List<CODrawElement>();

        public CODrawElementsEventArgs(List<CODrawElement> elements)
        {
            // Keeps a reference to the caller's list rather than a copy, so a change made through
            // either reference is seen by both. Passing null replaces the initializer's empty list
            // and leaves Elements null.
            this.elements = elements;
        }
    }

    /// <summary>
    /// 描画要素変形イベント情報
    /// </summary>
    public class CODrawElementsTransformEventArgs : CODrawElementsEventArgs
    {
        /// <summary>
        /// 変形行列
        /// </summary>
        public Matrix TransformMatrix { get; set; }

        /// <summary>
        /// 平行移動量
        /// </summary>
        public COMath.CO2DVector Translation { get; set; }

        /// <summary>
        /// 回転角度
        /// </summary>
        public double RotateDegree { get; set; }

        /// <summary>
        /// スケール
        /// </summary>
        public COMath.CO2DVector Scale { get; set; }

        /// <summary>
        /// せん断
        /// </summary>
        public COMath.CO2DVector Shear { get; set; }

        /// <summary>
        /// 変形の元となった選択モード
        /// </summary>
        public CODrawToolSelect.SelectModeType SelectMode { get; set; }

        /// <summary>
        /// 変形の元となったコントローラー
        /// </summary>
        public CODrawToolSelect.ControllerType Controller { get; set; }

        public CODrawElementsTransformEventArgs(List<CODrawElement> elements,
                Matrix transformMatrix,
                COMath.CO2DVector translation, double rotateDegree,
                COMath.CO2DVector scale, COMath.CO2DVector shear,
                CODrawToolSelect.SelectModeType selectMode,
                CODrawToolSelect.ControllerType controller) : base(elements)
        {
            // Every value is stored as given; nothing here checks that the separate components
            // agree with TransformMatrix.
            this.TransformMatrix = transformMatrix;
            this.Translation = translation;
            this.RotateDegree = rotateDegree;
            this.Scale = scale;
            this.Shear = shear;
            this.SelectMode = selectMode;
            this.Controller = controller;
        }
    }

    /// <summary>
    /// 矩形要素作成イベント情報
    /// </summary>
    public class CORectangleElementCreatedEventArgs : CODrawElementEventArgs
    {
        /// <summary>
        /// 矩形
        /// </summary>
        public RectangleF Rectangle { get; set; }

        public CORectangleElementCreatedEventArgs(RectangleF rectangle,
                CODrawElement element) : base(element)
        {
            this.Rectangle = rectangle;
        }
    }

    /// <summary>
    /// 楕円要素作成イベント情報
    /// </summary>
    public class COEllipseElementCreatedEventArgs : CODrawElementEventArgs
    {
        /// <summary>
        /// 矩形
        /// </summary>
        public RectangleF Rectangle { get; set; }

        public COEllipseElementCreatedEventArgs(RectangleF rectangle,
                CODrawElement element) : base(element)
        {
            // The ellipse event gets its own type, but its payload is the same single Rectangle as
            // the rectangle event's.
            this.Rectangle = rectangle;
        }
    }

    /// <summary>
    /// ポリゴン要素作成イベント情報
    /// </summary>
    public class COPolygonElementCreatedEventArgs : CODrawElementEventArgs
    {
        /// <summary>
        /// ポリゴンの頂点
        /// </summary>
        public List<COMath.CO2DVector> Vertices { get; set; }
        /// <summary>
        /// 外接円に対する回転角度
        /// </summary>
        public float RotateDegree { get; set; }
        /// <summary>
        /// 正多角形かどうか
        /// </summary>
        public bool IsRegular { get; set; }
        /// <summary>
        /// 論理座標かどうか
        /// </summary>
        public bool IsLogical { get; set; }

        public COPolygonElementCreatedEventArgs(
            List<COMath.CO2DVector> vertices, float rotateDegree,
            bool isRegular, bool isLogical, CODrawElement element)
            : base(element)
        {
            // Vertices is stored by reference, and IsLogical is passed through unchanged; nothing
            // here converts the points.
            this.Vertices = vertices;
            this.RotateDegree = rotateDegree;
            this.IsRegular = isRegular;
            this.IsLogical = isLogical;
        }
    }

    /// <summary>
    /// テキストボックス要素作成イベント情報
    /// </summary>
    public class COTextBoxElementCreatedEventArgs : CODrawElementEventArgs
    {
        /// <summary>
        /// 基準点
        /// </summary>
        public PointF Point { get; set; }

        public COTextBoxElementCreatedEventArgs(PointF point,
            CODrawElement element) : base(element)
        {
            this.Point = point;
        }
    }

    // 頂点編集イベント
    public class COEditVertexEventArgs : EventArgs
    {
        /// <summary>
        /// 編集された頂点情報
        /// 形式:(要素ID, 頂点ID, 頂点)
        /// </summary>
        public List<Tuple<int, int, COMath.CO2DVector>> ChangedVertexInfo
        { get; set; }

        public COEditVertexEventArgs(
            List<Tuple<int, int, COMath.CO2DVector>> changedVertexInfo)
        {
            // The list is stored as given, so it may be null or empty.
            this.ChangedVertexInfo = changedVertexInfo;
        }
    }

    /// <summary>
    /// 線分要素作成イベント情報
    /// </summary>
    public class COLineElementCreatedEventArgs : CODrawElementEventArgs
    {
        /// <summary>
        /// 始点
        /// </summary>
        public PointF Point0 { get; set; }

        /// <summary>
        /// 終点
        /// </summary>
        public PointF Point1 { get; set; }

        public COLineElementCreatedEventArgs(PointF point0, PointF point1,
            CODrawElement element) : base(element)
        {
            // From the line tool, Point0 is the mouse-down point mapped to client pixels and
            // Point1 is the last drag point, both in client pixels rather than logical units. The
            // canvas's ClientToLogic maps client points back to logical units but takes an integer
            // Point.
            this.Point0 = point0;
            this.Point1 = point1;
        }
    }
}
