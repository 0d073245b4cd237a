/*
 * Base for controls in which one round knob is dragged over a square area, with its position kept
 * as a normalised pair uv. Subclasses supply CalculateMatrix, which turns uv into the knob
 * element's translation, and CalculateUV, which reads uv back from that translation. Setting UV
 * and every resize, through modifyAreaRect, rerun CalculateMatrix so the knob follows the area.
 * The nested select tool records the knob's translation on mouse down for the subclass drag code
 * and raises UVChanged on release after a move, while the subclass tools raise UVChanging during
 * the drag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DalvaNo.VelteTia
{
    /// <summary>
    /// 
    /// </summary>
    public abstract class COAreaControl : COGeneralCanvas
    {
        /// <summary>
        /// 
        /// </summary>
        protected PointF uv;

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public abstract PointF CalculateUV();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="uv"></param>
        /// <returns></returns>
        public abstract Matrix CalculateMatrix(PointF uv);

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeUV()
        {
            // Returning false follows the WinForms designer's ShouldSerialize convention, so the
            // designer never writes UV into generated code.
            return false;
        }

        #region イベント

        /// <summary>
        /// UVが変更されたときに呼ばれるイベントです
        /// </summary>
        [Category("COAreaControl"), Description("UVが変更されたときに発生します")]
        public event Action<object, COUVChangeEventArgs> UVChanged;

        /// <summary>
        /// <see cref="UVChanged"/>の呼び出しを行います。派生クラスで呼び出す際は、
        /// 必ず"base.ThrowUVChangedEvent(sender, e);"を呼び出すこと
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">イベントデータ</param>
        public virtual void ThrowUVChangedEvent(object sender, COUVChangeEventArgs e)
        {
            // With no handlers attached the null-conditional call does nothing; the sender is
            // passed on as given, and the select tool passes the control itself.
            UVChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("COAreaControl"), Description("UVが変更されているときに発生します")]
        public event Action<object, COUVChangeEventArgs> UVChanging;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ThrowUVChangingEvent(object sender, COUVChangeEventArgs e)
        {
            // The subclass tools raise this on each drag step that moved the knob, before release;
            // like UVChanged it does nothing when no handler is attached.
            UVChanging?.Invoke(sender, e);
        }

        #endregion 

        #region プロパティ

        /// <summary>
        /// uv値を取得、設定します
        /// </summary>
        [Browsable(false)]
        public PointF UV
        {
            get { return uv; }
            set
            {
                // The value is stored first because CalculateMatrix reads it; the knob then gets a
                // fresh matrix and a repaint is requested. No event is raised here, so setting UV
                // in code gives no UVChanged or UVChanging.
                uv = value;
                KnobDrawElement.Matrix = CalculateMatrix(uv);
                Invalidate();
            }
        }

        /// <summary>
        /// ノブのCODrawElementを取得します
        /// </summary>
        public CODrawElement KnobDrawElement
        {
            get { return knobDrawElement; }
        }

        /// <summary>
        /// ボーダー色を取得、設定します
        /// </summary>
        [Category("COAreaControl"), Description("ボーダー色")]
        public Color BorderColor { get; set; } = Color.Gray;

        /// <summary>
        /// ボーダーの幅を取得、設定します
        /// </summary>
        [Category("COAreaControl"), Description("ボーダー幅")]
        public float BorderWidth { get; set; } = 1.0f;

        /// <summary>
        /// 領域色を取得、設定します
        /// </summary>
        [Category("COAreaControl"), Description("領域色")]
        public Color AreaColor { get; set; } = Color.Silver;

        /// <summary>
        /// 
        /// </summary>
        [Category("COAreaControl"), Description("ノブの色")]
        public Color KnobColor { get; set; } = Color.White;

        /// <summary>
        /// ノブ枠の色を取得、設定します
        /// </summary>
        [Category("COAreaControl"), Description("ノブ枠の色")]
        public Color KnobFrameColor { get; set; } = Color.Gray;

        /// <summary>
        /// ノブの大きさを取得、設定します
        /// </summary>
        [Category("COAreaControl"), Description("ノブの大きさ")]
        public float KnobEdge { get; set; } = 12.0f;

        #endregion プロパティ

        /// <summary>
        /// 
        /// </summary>
        public class COUVChangeEventArgs : CODrawElementEventArgs
        {
            /// <summary>
            /// 
            /// </summary>
            public PointF UV { get; set; } = PointF.Empty;

            /// <summary>
            /// 
            /// </summary>
            /// <param name="uv"></param>
            /// <param name="element"></param>
            public COUVChangeEventArgs(PointF uv, CODrawElement element)
                : base(element)
            {
                UV = uv;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected RectangleF areaRect = RectangleF.Empty;

        /// <summary>
        /// 
        /// </summary>
        protected CODrawElement knobDrawElement = new CODrawElement();

        /// <summary>
        /// 
        /// </summary>
        public COAreaControl()
        {
            Load += (o, e) =>
            {
                HasTransformController = false;
            };
            // Each resize recomputes the area square and re-places the knob from the unchanged uv,
            // so it keeps its relative position.
            SizeChanged += (o, e) =>
            {
                modifyAreaRect();
            };
            // Runs once here so areaRect is set before the first paint; this calls the abstract
            // CalculateMatrix from the base constructor, so a subclass override executes before
            // the subclass constructor body and can rely only on field initialisers.
            modifyAreaRect();


            KnobDrawElement.IsMovable = true;
            KnobDrawElement.IsSelectable = true;
            KnobDrawElement.IsTransformable = true;
            // All three paint delegates fill the same KnobEdge-wide circle centred on the
            // element's origin, so the knob looks alike when idle, moving or selected;
            // CODrawElement applies the knob's translation before calling them. KnobEdge and
            // KnobColor are read at every paint, so changes show on the next repaint.
            KnobDrawElement.PaintProcess = g =>
            {
                RectangleF knobRect = new RectangleF(-KnobEdge / 2, -KnobEdge / 2, KnobEdge, KnobEdge);
                using (SolidBrush knobBrush = new SolidBrush(KnobColor))
                {
                    g.FillEllipse(knobBrush, knobRect);
                }
            };
            KnobDrawElement.MovingPaintProcess = g =>
            {
                RectangleF knobRect = new RectangleF(-KnobEdge / 2, -KnobEdge / 2, KnobEdge, KnobEdge);
                using (SolidBrush knobBrush = new SolidBrush(KnobColor))
                {
                    g.FillEllipse(knobBrush, knobRect);
                }
            };
            KnobDrawElement.SelectPaintProcess = g =>
            {
                RectangleF knobRect = new RectangleF(-KnobEdge / 2, -KnobEdge / 2, KnobEdge, KnobEdge);
                using (SolidBrush knobBrush = new SolidBrush(KnobColor))
                {
                    g.FillEllipse(knobBrush, knobRect);
                }
            };
            // The hit region matches the painted circle and GetRegion moves it by the knob's
            // matrix; the path is disposed here, and the region built from it goes to the caller.
            KnobDrawElement.GetRegionProcess = () =>
            {
                using (GraphicsPath gp = new GraphicsPath())
                {
                    gp.AddEllipse(new RectangleF(-KnobEdge / 2, -KnobEdge / 2, KnobEdge, KnobEdge));

                    return new Region(gp);
                }
            };




            // The select tools pass DrawElements[0] with their events, which is this knob as long
            // as it is the first element in the list.
            drawElements.Add(KnobDrawElement);
        }

        /// <summary>
        /// 
        /// </summary>
        protected void modifyAreaRect()
        {
            // The area is the largest centred square that fits after taking two pixels and
            // BorderWidth off the shorter side. Example: a 100 by 80 control with BorderWidth 1
            // gives edge min(98, 78) - 1 = 77 and areaRect (11.5, 1.5, 77, 77).
            float edge = Math.Min(Width - 2, Height - 2) - BorderWidth;
            areaRect = new RectangleF((Width - edge) / 2, (Height - edge) / 2, edge, edge);

            KnobDrawElement.Matrix = CalculateMatrix(uv);
            Invalidate();
        }

        /// <summary>
        /// 
        /// </summary>
        protected abstract class COAreaDrawToolSelect : CODrawToolSelect
        {
            /// <summary>
            /// 
            /// </summary>
            protected PointF savedTranslation = PointF.Empty;

            /// <summary>
            /// 
            /// </summary>
            protected COAreaDrawToolSelect()
            {
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public override void MouseDown(object sender, MouseEventArgs e)
            {
                base.MouseDown(sender, e);

                COAreaControl areaControl = sender as COAreaControl;
                if (areaControl == null)
                {
                    return;
                }

                // Only the translation is kept; the subclass MouseMove builds each new knob matrix
                // from this point plus the rounded mouse offset from the press.
                savedTranslation = new PointF(areaControl.KnobDrawElement.Matrix.OffsetX, areaControl.KnobDrawElement.Matrix.OffsetY);
                return;
            }

            public override void MouseUp(object sender, MouseEventArgs e)
            {
                COAreaControl areaControl = sender as COAreaControl;
                // A release on another control, or with no first draw element, returns before
                // SelectMode is reset.
                if (areaControl == null || areaControl.DrawElements[0] == null)
                {
                    return;
                }

                // UVChanged fires only if the tool is in Move mode at release, and carries the UV
                // last stored during the drag.
                if (SelectMode is SelectModeType.Move)
                {
                    areaControl.ThrowUVChangedEvent(areaControl, new COUVChangeEventArgs(areaControl.UV, areaControl.KnobDrawElement));
                }

                // Back in Simple mode the subclass MouseMove handlers leave the knob alone until
                // SelectMode is Move again.
                SelectMode = SelectModeType.Simple;
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public override void ToolDraw(object sender, PaintEventArgs e)
            {

            }
        }
    }
}
