/*
 * Hosts a list of draw elements and a set of draw tools on a scrollable, zoomable WinForms
 * control. OnPaint draws every element through a world matrix built from the scroll position and
 * ZoomFactor, then lets the current tool paint on top. Mouse and key input reaches the control's
 * own events first and the current tool second; Alt+wheel messages go to the tool alone. Tools get
 * the canvas as sender and use its world matrix, coordinate conversions, element list and Throw
 * methods to change elements and notify subscribers. A tool must be registered with AddDrawTool
 * before SetCurrentDrawTool(CODrawTool) can make it current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DalvaNo.VelteTia
{
    /// <summary>
    /// 汎用キャンバスクラス
    /// </summary>
    public class COGeneralCanvas : UserControl
    {
        /// <summary>
        /// 要素の選択状態が変更されたときに発生します。
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("要素の選択状態が変更されたときに発生します。")]
        public event Action<object, CODrawElementsEventArgs> SelchangeElements;

        /// <summary>
        /// 要素の選択状態が変更されたときのハンドラ
        /// </summary>
        public virtual void ThrowSelchangeElementsEvent(object sender,
            CODrawElementsEventArgs e)
        {
            // Raises the event synchronously on the calling thread; with no subscribers, the
            // null-conditional call does nothing. Every Throw method in this class uses the same
            // pattern, and because they are virtual a derived canvas can override any of them.
            SelchangeElements?.Invoke(sender, e);
        }

        /// <summary>
        /// 要素のマウスオーバー状態が変更されたときに発生します。
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("要素のマウスオーバー状態が変更されたときに発生します。")]
        public event Action<object, CODrawElementsEventArgs>
            MouseOverChangeElements;

        /// <summary>
        /// 要素のマウスオーバー状態が変更されたときのハンドラ
        /// </summary>
        public virtual void ThrowMouseOverElementsEvent(object sender,
            CODrawElementsEventArgs e)
        {
            MouseOverChangeElements?.Invoke(sender, e);
        }

        /// <summary>
        /// 要素が変形したときに発生します。
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("要素が変形したときに発生します。")]
        public event Action<object, CODrawElementsTransformEventArgs>
            ElementTransformed;

        /// <summary>
        /// 要素が変形したときのハンドラ
        /// </summary>
        public virtual void ThrowElementTransformedEvent(object sender,
            CODrawElementsTransformEventArgs e)
        {
            ElementTransformed?.Invoke(sender, e);
        }

        /// <summary>
        /// 矩形要素が作成されたときに発生します。
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("矩形要素が作成されたときに発生します。")]
        public event Action<object, CORectangleElementCreatedEventArgs>
            RectangleElementCreated;

        /// <summary>
        /// 矩形要素が作成されたときのハンドラ
        /// </summary>
        public virtual void ThrowRectangleElementCreatedEvent(object sender,
            CORectangleElementCreatedEventArgs e)
        {
            RectangleElementCreated?.Invoke(sender, e);
        }

        /// <summary>
        /// 楕円要素が作成されたときに発生します。
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("楕円要素が作成されたときに発生します。")]
        public event Action<object, COEllipseElementCreatedEventArgs>
            EllipseElementCreated;

        /// <summary>
        /// 楕円要素が作成されたときのハンドラ
        /// </summary>
        public virtual void ThrowEllipseElementCreatedEvent(object sender,
            COEllipseElementCreatedEventArgs e)
        {
            EllipseElementCreated?.Invoke(sender, e);
        }

        /// <summary>
        /// ポリゴン要素が作成されたときに発生します。
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("ポリゴン要素が作成されたときに発生します。")]
        public event Action<object, COPolygonElementCreatedEventArgs>
            PolygonElementCreated;

        /// <summary>
        /// ポリゴン要素が作成されたときのハンドラ
        /// </summary>
        public virtual void ThrowPolygonElementCreatedEvent(object sender,
            COPolygonElementCreatedEventArgs e)
        {
            PolygonElementCreated?.Invoke(sender, e);
        }

        /// <summary>
        /// テキストボックス要素が作成されたときに発生します。
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("テキストボックス要素が作成されたときに発生します。")]
        public event Action<object, COTextBoxElementCreatedEventArgs>
            TextBoxElementCreated;

        /// <summary>
        /// テキストボックス要素が作成されたときのハンドラ
        /// </summary>
        public virtual void ThrowTextBoxElementCreatedEvent(object sender,
            COTextBoxElementCreatedEventArgs e)
        {
            TextBoxElementCreated?.Invoke(sender, e);
        }

        /// <summary>
        /// 頂点編集モードを中断したときに発生します
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("頂点編集モードを中段したときに発生します")]
        public event Action<object, EventArgs> AbortVertexEditMode;

        /// <summary>
        /// 頂点編集モードを中断したときのハンドラ
        /// </summary>
        public virtual void ThrowAbortVertexEditMode(object sender, EventArgs e)
        {
            AbortVertexEditMode?.Invoke(sender, e);
        }

        /// <summary>
        /// 頂点編集モードで頂点を編集したときに発生します
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("頂点編集モードで頂点を編集したときに発生します")]
        public event Action<object, COEditVertexEventArgs> EditVertex;

        /// <summary>
        /// 頂点編集モードで頂点を編集したときのハンドラ
        /// </summary>
        public virtual void ThrowEditVertex(object sender,
            COEditVertexEventArgs e)
        {
            EditVertex?.Invoke(sender, e);
        }

        /// <summary>
        /// 線分要素が作成されたときに発生します。
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("線分要素が作成されたときに発生します。")]
        public event Action<object, COLineElementCreatedEventArgs>
            LineElementCreated;

        /// <summary>
        /// 線分要素が作成されたときのハンドラ
        /// </summary>
        public virtual void ThrowLineElementCreatedEvent(object sender,
            COLineElementCreatedEventArgs e)
        {
            // The line tool calls this with client-pixel endpoints and an element that may not be
            // in DrawElements.
            LineElementCreated?.Invoke(sender, e);
        }

        /// <summary>
        /// 矩形選択枠の色
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("矩形選択枠の色")]
        public Color SelectFrameColor { get; set; }

        /// <summary>
        /// 矩形選択枠の塗りつぶし色
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("矩形選択枠の塗りつぶし色")]
        public Color SelectFrameFillColor { get; set; }

        /// <summary>
        /// 選択要素の囲い色
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("選択要素の囲い色")]
        public Color SelectedItemFrameColor { get; set; }

        /// <summary>
        /// 作成ツールの色
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("作成ツールの色")]
        public Color CreateToolColor { get; set; }

        /// <summary>
        /// 作成ツールの背景色
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("作成ツールの背景色")]
        public Color CreateToolBackgroundColor { get; set; }

        /// <summary>
        /// 描画のスムーシングモード
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("描画のスムーシングモード")]
        public SmoothingMode SmoothingMode { get; set; }

        /// <summary>
        /// 文字描画のレンダリングヒント
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("文字描画のレンダリングヒント")]
        public TextRenderingHint TextRenderingHint { get; set; }

        /// <summary>
        /// ズーム倍率
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("ズーム倍率")]
        public COMath.CO2DVector ZoomFactor { get; set; }

        /// <summary>
        /// 選択要素に変形コントローラーを表示させるか
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("選択要素に変形コントローラーを表示させるか")]
        public bool HasTransformController { get; set; }

        /// <summary>
        /// ShiftキーをCtrlキーの動作と同じにするかどうか
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("ShiftキーをCtrlキーの動作と同じにするかどうか")]
        public bool IsShiftKeyToCtrlKey { get; set; }

        /// <summary>
        /// Ctrlキー、Shiftキーを用いた要素選択をするかどうか
        /// </summary>
        [Category("COGeneralCanvas"),
        Description("Ctrlキー、Shiftキーを用いた要素選択をするかどうか")]
        public bool IsCtrlAndShiftKeySelectElement { get; set; }

        /// <summary>
        /// 描画要素リスト
        /// </summary>
        public List<CODrawElement> DrawElements { get { return drawElements; } }

        /// <summary>
        /// 現在の作成ツール
        /// </summary>
        public CODrawTool CurrentDrawTool { get { return currentDrawTool; } }

        /// <summary>
        /// 現在の作成ツールフィールド
        /// </summary>
        protected CODrawTool currentDrawTool;

        /// <summary>
        /// 描画要素のリスト
        /// </summary>
        protected List<CODrawElement> drawElements = new List<CODrawElement>();

        /// <summary>
        /// 描画ツールの配列
        /// </summary>
        protected List<CODrawTool> drawTools = new List<CODrawTool>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public COGeneralCanvas()
        {
            // With no current tool, painting and input forwarding skip all tool calls until a
            // SetCurrentDrawTool call succeeds.
            currentDrawTool = null;
            SelectFrameColor = Color.Black;
            // An alpha of 128 out of 255 makes the selection fill, and below it the tool
            // background, about half transparent.
            SelectFrameFillColor = Color.FromArgb(128, 0, 0, 0);
            SelectedItemFrameColor = Color.Black;
            CreateToolColor = Color.Black;
            CreateToolBackgroundColor = Color.FromArgb(128, 255, 255, 255);
            SmoothingMode = SmoothingMode.AntiAlias;
            TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // A zoom of 1 on both axes keeps logical units equal to client pixels apart from the
            // scroll offset.
            ZoomFactor = new COMath.CO2DVector(1.0, 1.0);
            HasTransformController = true;
            IsShiftKeyToCtrlKey = false;
            IsCtrlAndShiftKeySelectElement = true;

            // Double buffering renders the elements and the tool preview off screen first, which
            // avoids flicker during the frequent invalidations of drags and wheel use.
            this.DoubleBuffered = true;

            this.PreviewKeyDown += (o, e) =>
            {
                // Focus() both requests input focus and reports whether it got it. Preview keys
                // therefore reach the tool only when the canvas can take focus and a tool is
                // current.
                if (Focus() && CurrentDrawTool != null)
                {
                    currentDrawTool.PreviewKeyDown(o, e);
                }
            };
        }

        /// <summary>
        /// ワールド変換行列を取得する
        /// </summary>
        /// <returns>ワールド変換行列を返す</returns>
        public virtual Matrix GetWorldMatrix()
        {
            // Builds client = logical × zoom − scroll. With the default prepend order, the later
            // Scale is applied to points first and the Translate second. Example: zoom 2,
            // horizontal scroll 100, logical (60, 5) → (120, 10) → client (20, 10). Each call
            // returns a new Matrix that the caller must dispose.
            Matrix ret = new Matrix();

            // The scroll offset is in client pixels and is not multiplied by the zoom.
            ret.Translate(-HorizontalScroll.Value,
                     -VerticalScroll.Value);
            ret.Scale((float)ZoomFactor.X, (float)ZoomFactor.Y);

            return ret;
        }

        /// <summary>
        /// 逆変換行列を取得する
        /// </summary>
        /// <returns>逆変換行列を返す</returns>
        public virtual Matrix GetInversedWorldMatrix()
        {
            // Maps client pixels back to logical units; with the values above, client (20, 10)
            // gives (60, 5). A zero ZoomFactor component leaves the matrix non-invertible.
            Matrix ret = GetWorldMatrix();
            ret.Invert();

            return ret;
        }

        /// <summary>
        /// Drawingオブジェクトをアフィン変換する
        /// </summary>
        /// <param name="element">対象</param>
        /// <param name="matrix">変換行列</param>
        /// <param name="invalidate">再描画するかどうか</param>
        public virtual void Transform(CODrawElement element, Matrix matrix,
            bool invalidate)
        {
            // Replaces the element's transform outright, discarding the one it had.
            element.Matrix = matrix;

            // 再描画
            if (invalidate)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Drawingオブジェクトを左からアフィン変換する
        /// </summary>
        /// <param name="element">対象</param>
        /// <param name="matrix">変換行列</param>
        /// <param name="invalidate">再描画するかどうか</param>
        public virtual void TransformLeftMultiply(CODrawElement element,
            Matrix matrix, bool invalidate = false)
        {
            // Cloning leaves the caller's matrix unchanged. With the default prepend order the
            // product is element.Matrix × matrix, so points pass through the element's existing
            // transform first and the new one after. Example: an element translated by (10, 0) and
            // then given a scale of 2 maps its origin to (20, 0).
            Matrix mat = matrix.Clone();
            mat.Multiply(element.Matrix);
            element.Matrix = mat;

            // 再描画
            if (invalidate)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// 描画ツールを追加する
        /// </summary>
        /// <param name="tool">ツール</param>
        public virtual void AddDrawTool(CODrawTool tool)
        {
            // Duplicates are not checked, so one tool can be added twice.
            drawTools.Add(tool);
        }

        /// <summary>
        /// 描画ツールを削除する
        /// </summary>
        /// <param name="tool">ツール</param>
        public virtual void RemoveDrawTool(CODrawTool tool)
        {
            // Removes only the first matching entry. If that tool is current, currentDrawTool
            // still refers to it and it keeps receiving input.
            drawTools.Remove(tool);
        }

        /// <summary>
        /// 指定したインデックスの描画ツールを削除する
        /// </summary>
        /// <param name="index">ツールのインデックス</param>
        public virtual void RemoveDrawTool(int index)
        {
            // The index must lie in 0..Count−1; otherwise List.RemoveAt throws
            // ArgumentOutOfRangeException.
            drawTools.RemoveAt(index);
        }

        /// <summary>
        /// 現在の描画ツールをセットする
        /// </summary>
        /// <param name="tool">ツール</param>
        /// <returns>成否</returns>
        public virtual bool SetCurrentDrawTool(CODrawTool tool)
        {
            // Looks the tool up with == among the registered tools. Find returns null both when
            // nothing matches and when a null entry matches, so passing null always returns false
            // and leaves the current tool unchanged.
            CODrawTool ret = drawTools.Find((dt) => tool == dt);

            if (ret == null)
            {
                return false;
            }

            currentDrawTool = tool;

            // Repaints so the new tool's ToolDraw output replaces the previous tool's.
            Invalidate();

            return true;
        }

        /// <summary>
        /// 現在の描画ツールをインデックス指定でセットする
        /// </summary>
        /// <param name="index">ツールのインデックス</param>
        /// <returns>成否</returns>
        public virtual bool SetCurrentDrawTool(int index)
        {
            // Only the upper bound is checked: with 3 tools, index 3 returns false, while a
            // negative index reaches the indexer and throws ArgumentOutOfRangeException.
            if (drawTools.Count <= index)
            {
                return false;
            }
            currentDrawTool = drawTools[index];

            Invalidate();

            return true;
        }

        /// <summary>
        /// 指定した要素のみ選択状態にする
        /// </summary>
        /// <param name="element">対象</param>
        public virtual void SelectOnly(CODrawElement element)
        {
            // Passes true only where an element is == to the target. A null target, or one not in
            // the list, therefore deselects everything, and any duplicates of the target in the
            // list are all selected.
            drawElements.ForEach((de) =>
            {
                de.Select(de == element);
            });
        }

        /// <summary>
        /// 全要素を非選択状態にする
        /// </summary>
        public virtual void UnselectAll()
        {
            drawElements.ForEach((de) =>
            {
                // Select(false) is applied whatever IsSelectable says.
                de.Select(false);
            });
        }

        /// <summary>
        /// 選択された要素の数を取得する
        /// </summary>
        /// <returns>選択された要素の数</returns>
        public virtual int GetSelectedDrawElementCount()
        {
            int count = 0;
            drawElements.ForEach((de) =>
            {
                // Both checks must hold, so selected but unselectable elements are not counted.
                // GetSelectedDrawElement uses the same filter, which keeps this count equal to
                // that list's length.
                if (de.IsSelectable && de.IsSelected)
                {
                    ++count;
                }
            });
            return count;
        }

        /// <summary>
        /// 選択された要素を取得する
        /// </summary>
        /// <returns>選択された要素を返す</returns>
        public virtual List<CODrawElement> GetSelectedDrawElement()
        {
            // Returns a new list in paint order. Changing the list does not change DrawElements,
            // although the elements themselves are shared.
            var selectedDrawElements = new List<CODrawElement>();

            drawElements.ForEach((de) =>
            {
                if (de.IsSelectable && de.IsSelected)
                {
                    selectedDrawElements.Add(de);
                }
            });

            return selectedDrawElements;
        }

        /// <summary>
        /// スクリーン座標を論理座標に変換する
        /// </summary>
        /// <param name="pt">スクリーン座標</param>
        /// <returns>変換後の論理座標</returns>
        public virtual COMath.CO2DVector ScreenToLogic(Point pt)
        {
            // pt is in screen coordinates, for example Cursor.Position; PointToClient removes the
            // control's on-screen offset before the world matrix is inverted.
            Point clientPoint = PointToClient(pt);

            return ClientToLogic(clientPoint);
        }

        /// <summary>
        /// クライアント座標を論理座標に変換する
        /// </summary>
        /// <param name="pt">クライアント座標</param>
        /// <returns>変換後の論理座標</returns>
        public virtual COMath.CO2DVector ClientToLogic(Point pt)
        {
            COMath.CO2DVector ret = new COMath.CO2DVector((PointF)pt);
            // Each call builds and inverts a fresh matrix, so the result follows the scroll and
            // zoom at the moment of the call.
            ret = GetInversedWorldMatrix() * ret;

            return ret;
        }

        /// <summary>
        /// 再描画
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // base.OnPaint raises the Paint event first, so its subscribers draw beneath the
            // elements and with the original transform.
            base.OnPaint(e);

            // 描画品質のプロパティを設定(原状復帰)
            SmoothingMode smoothingModePrev = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode;
            TextRenderingHint textRenderingHintPrev = g.TextRenderingHint;
            g.TextRenderingHint = TextRenderingHint;

            // ローカル変換(原状復帰)
            Matrix worldMatrixPrev = g.Transform;
            // Graphics.Transform stores a copy, so the temporary world matrix can be disposed as
            // soon as it is assigned.
            using (Matrix worldMatrix = GetWorldMatrix())
            {
                g.Transform = worldMatrix;
            }

            // 描画要素を描画
            drawElements.ForEach((de) =>
            {
                // List order is paint order: later elements cover earlier ones.
                de.Paint(e.Graphics);
            });

            // 作成ツールが設定されてたら描画させる
            if (CurrentDrawTool != null)
            {
                // The tool paints last, on top of every element, and gets the Graphics with the
                // world transform still applied.
                CurrentDrawTool.ToolDraw(this, e);
            }

            // 原状復帰
            g.SmoothingMode = smoothingModePrev;
            g.TextRenderingHint = textRenderingHintPrev;
            g.Transform = worldMatrixPrev;
            // The getter returned a copy, so that copy is disposed after the transform is
            // restored.
            worldMatrixPrev.Dispose();
        }

        /// <summary>
        /// マウスボタンを押したとき
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Each mouse and key override calls base first, which raises the public event, and
            // only then forwards to the current tool with the canvas as sender.
            base.OnMouseDown(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.MouseDown(this, e);
            }
        }

        /// <summary>
        /// マウスボタンをダブルクリックしたとき
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.MouseDoubleClick(this, e);
            }
        }

        /// <summary>
        /// マウスがコントロールに入ったとき
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.MouseEnter(this, e);
            }
        }

        /// <summary>
        /// マウスがコントロールの上でホバーしたとき
        /// </summary>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.MouseHover(this, e);
            }
        }

        /// <summary>
        /// マウスがコントロールを離れたとき
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.MouseLeave(this, e);
            }
        }

        /// <summary>
        /// マウスカーソルがコントロールの上を移動したとき
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.MouseMove(this, e);
            }
        }

        /// <summary>
        /// マウスボタンを離したとき
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.MouseUp(this, e);
            }
        }

        /// <summary>
        /// ホイールを転がしたとき
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.MouseWheel(this, e);
            }

            // The wheel arguments also go through the move path, so the tool and MouseMove
            // subscribers get a move with the same position and delta. Invalidate then repaints
            // with the current matrix.
            OnMouseMove(e);

            Invalidate();
        }

        /// <summary>
        /// スクロールしたとき
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);

            // The world matrix reads the scroll values, so every scroll needs a repaint.
            Invalidate();
        }

        /// <summary>
        /// コントロールにフォーカスがあるときにキーを押したとき
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.KeyDown(this, e);
            }
        }

        /// <summary>
        /// コントロールにフォーカスがあるときにキーを離したとき
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (CurrentDrawTool != null)
            {
                CurrentDrawTool.KeyUp(this, e);
            }
        }

        /// <summary>
        /// ウィンドウプロシージャ
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Alt+wheel is intercepted before WinForms turns it into OnMouseWheel. The tool gets a
            // synthesized event, while base.WndProc, the MouseWheel event, the extra OnMouseMove
            // and the Invalidate are all skipped, so the tool must repaint itself if it needs to.
            // Without Alt, or with no current tool, the message takes the normal path.
            const int WM_MOUSEWHEEL = 0x020A;

            if (m.Msg == WM_MOUSEWHEEL
                && (ModifierKeys & Keys.Alt) == Keys.Alt
                && currentDrawTool != null)
            {
                // The low word of LParam holds x and the high word holds y, both signed. The high
                // word of WParam holds the signed wheel delta, for example 120 per notch. These
                // coordinates are screen coordinates, so they are turned into client ones as in
                // the other mouse events.
                Point location = PointToClient(new Point((short)m.LParam.ToInt64(), (short)(m.LParam.ToInt64() >> 16)));
                // The synthesized event has Button None and Clicks 0.
                currentDrawTool.MouseWheel(this, new MouseEventArgs(
                    MouseButtons.None, 0,
                    location.X,
                    location.Y, (short)(m.WParam.ToInt64() >> 16)));
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
