/*
 * A selection tool for a canvas of draw elements. A press either grabs one of nine transform
 * handles or picks elements and sets SelectMode. Each move then stores the cursor in
 * savedDragPoint and invalidates. ToolDraw rebuilds the preview matrix from that point through the
 * same getMode…MouseVolume helpers, and MouseUp rebuilds it once more, left-multiplies it into
 * every selected movable element, raises a transform event and returns to Simple.
 * elementControllerProcess supplies the nine handle points, from a single element's own box or
 * from the union box of a multi-selection. The guide fields, clickedController and
 * selchangedElements carry state between these handlers.
 */
using DalvaNo.COMath;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DalvaNo.VelteTia
{
    /// <summary>
    /// 描画アイテム選択
    /// </summary>
    public class CODrawToolSelect : CODrawTool
    {
        /// <summary>
        /// 矩形選択タイプ
        /// </summary>
        public enum SelectModeType
        {
            /// <summary>
            /// 単純選択
            /// </summary>
            Simple,
            /// <summary>
            /// 矩形選択
            /// </summary>
            Rect,
            /// <summary>
            /// 移動
            /// </summary>
            Move,
            /// <summary>
            /// 回転
            /// </summary>
            Rotate,
            /// <summary>
            /// 拡大縮小
            /// </summary>
            Scale,
            /// <summary>
            /// 変形
            /// </summary>
            Shear,
            /// <summary>
            /// アンカー移動
            /// </summary>
            Anchor
        }
        /// <summary>
        /// コントローラ種類
        /// </summary>
        public enum ControllerType
        {
            /// <summary>
            /// 左上
            /// </summary>
            Rotate,
            /// <summary>
            /// 上
            /// </summary>
            HorizontalShear,
            /// <summary>
            /// 右上
            /// </summary>
            TopRightScale,
            /// <summary>
            /// 左
            /// </summary>
            VerticalShear,
            /// <summary>
            /// 中央
            /// </summary>
            Center,
            /// <summary>
            /// 右
            /// </summary>
            HorizontalScale,
            /// <summary>
            /// 左下
            /// </summary>
            BottomLeftScale,
            /// <summary>
            /// 下
            /// </summary>
            VerticalScale,
            /// <summary>
            /// 右下
            /// </summary>
            BottomRightScale,
            /// <summary>
            /// コントローラ点数
            /// </summary>
            AllCount
        }
        /// <summary>
        /// コントローラテーマ
        /// </summary>
        public enum SelectTheme
        {
            /// <summary>
            /// モノトーン
            /// </summary>
            Monotone,
            /// <summary>
            /// フラット１
            /// </summary>
            Flat,
            /// <summary>
            /// フラット２
            /// </summary>
            Flat2,
            /// <summary>
            /// 総数
            /// </summary>
            AllCount
        }

        /// <summary>
        /// 選択モード
        /// </summary>
        public SelectModeType SelectMode { get; set; }
        /// <summary>
        /// ローカル座標系での制御
        /// </summary>
        public bool LocalCoordinateControl { get; set; }
        /// <summary>
        /// ローカル座標系での制御-回転のみ
        /// </summary>
        public bool LocalCoordinateControlOnlyRotate { get; set; }
        /// <summary>
        /// 制御ポイントを常にバウンディングボックスの中心に強制する
        /// </summary>
        public bool ForceCenterCoordinateControl { get; set; }
        /// <summary>
        /// マウスアップ時に選択色変化描画イベントを実行するかどうか
        /// </summary>
        public bool IsMouseUpSelect { get; set; }
        /// <summary>
        /// ドラッグ＆ドロップ描画を行うかどうか
        /// </summary>
        public bool IsDragDropDrawItem { get; set; }
        /// <summary>
        /// カスタムドラッグ＆ドロップアクション
        /// </summary>
        public Action<CODrawElement> DragDropAction { get; set; }
        /// <summary>
        /// 強制的に選択のカラー変化イベントを発行する
        /// </summary>
        public bool IsForceSelectSelchange { get; set; }
        /// <summary>
        /// ローカル座標系の中心制御を挿すかどうか
        /// </summary>
        public bool IsDrawLocalCenterControl { get; set; }
        /// <summary>
        /// マウス中クリックドラッグによるパンニング
        /// </summary>
        public bool IsMiddleButtonDragPan { get; set; }
        /// <summary>
        /// 方向キーによって移動距離(ピクセル)
        /// </summary>
        public float KeyTranslationPixcel { get; set; }
        /// <summary>
        /// コントローラの拡大縮小率
        /// </summary>
        public float ControllerScale { get; set; }
        /// <summary>
        /// コントローラのテーマ
        /// </summary>
        public SelectTheme ControllerTheme { get; set; }
        /// <summary>
        /// 変形コントローラを使用する
        /// </summary>
        public bool UseShearController { get; set; }
        /// <summary>
        /// 重なっている近いアイテムを必ず選択対象にする
        /// </summary>
        public bool IsForceSelectNear { get; set; }
        /// <summary>
        /// 他要素とのガイドをひく
        /// </summary>
        public bool UseGuide { get; set; }
        /// <summary>
        /// 回転コントローラを使用する
        /// </summary>
        public bool UseRotateController { get; set; }
        /// <summary>
        /// マウスドラッグで矩形選択する
        /// </summary>
        public bool UseRectSelect { get; set; }
        /// <summary>
        /// 複数の要素に対して拡大縮小するとき、アスペクト比を保持する
        /// </summary>
        public bool MultiElementSameAspectRatioScale{ get; set; }

        /// <summary>
        /// 選択された要素
        /// </summary>
        protected List<CODrawElement> selchangedElements = new List<CODrawElement>();
        /// <summary>
        /// マウスオーバーされた要素
        /// </summary>
        protected List<CODrawElement> mouseOverElements = new List<CODrawElement>();
        /// <summary>
        /// ドラッグ枠
        /// </summary>
        protected Rectangle dragRect;
        /// <summary>
        /// マウスの保存場所
        /// </summary>
        protected CO2DVector savedDragPoint;
        /// <summary>
        /// クリックされたアイテムコントローラ
        /// </summary>
        protected ControllerType clickedController = ControllerType.Rotate;
        /// <summary>
        /// ドラッグ＆ドロップする要素
        /// </summary>
        protected CODrawElement dragDropElement;
        /// <summary>
        /// マウス中クリックされているかどうか
        /// </summary>
        protected bool middleButtonDown;
        /// <summary>
        /// Vertical Lineの位置
        /// </summary>
        protected float? guideVert;
        /// <summary>
        /// Horizon Lineの位置
        /// </summary>
        protected float? guideHorz;

        /// <summary>
        /// 操作を受けつける最小移動距離
        /// </summary>
        private const int CAN_MOVE_QUALITY = 3;
        /// <summary>
        /// コントローラの判定エリア
        /// </summary>
        private const int CONTROLLER_HIT_EDGH = 16;
        /// <summary>
        /// ガイド引力許容値
        /// </summary>
        private const double GUIDE_SNAP_LOOSENESS = 4d;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CODrawToolSelect()
        {
            // Defaults: plain selection, rubber-band selection on, rotate and shear handles on,
            // and the center handle drawn. Handle icons are drawn at 1.4 times size.
            // KeyTranslationPixcel starts at 0, and PreviewKeyDown treats zero as "arrow keys do
            // nothing".
            SelectMode = SelectModeType.Simple;
            LocalCoordinateControl = false;
            LocalCoordinateControlOnlyRotate = false;
            ForceCenterCoordinateControl = false;
            IsMouseUpSelect = false;
            IsDragDropDrawItem = false;
            DragDropAction = null;
            IsForceSelectSelchange = false;
            IsDrawLocalCenterControl = true;
            IsMiddleButtonDragPan = false;
            KeyTranslationPixcel = 0f;
            ControllerScale = 1.4f;
            ControllerTheme = SelectTheme.Monotone;
            UseShearController = true;
            IsForceSelectNear = false;
            UseGuide = false;
            UseRotateController = true;
            UseRectSelect = true;
            MultiElementSameAspectRatioScale = false;
        }

        /// <summary>
        /// マウスボタンを押したときの処理
        /// </summary>
        /// <param name="sender">Canvas</param>
        /// <param name="e">Mouse Status</param>
        public override void MouseDown(object sender, MouseEventArgs e)
        {
            // The base handling runs before any early return, so it happens for every button and
            // even when the sender is not a canvas.
            base.MouseDown(sender, e);

            //キャンバスかどうか
            var canvas = sender as COGeneralCanvas;
            // Senders that aren't a COGeneralCanvas are ignored, because everything below needs
            // canvas members such as DrawElements and the world matrix.
            if (canvas == null)
            {
                return;
            }

            //マウス中ボタンが押された場合
            if (e.Button == MouseButtons.Middle)
            {
                // A middle press arms panning only when IsMiddleButtonDragPan is set. Either way
                // the method returns here, so a middle press never changes the selection or
                // SelectMode. MouseMove reads middleButtonDown and MouseUp clears it.
                if (IsMiddleButtonDragPan)
                {
                    middleButtonDown = true;
                    canvas.Cursor = Cursors.NoMove2D;
                }
                return;
            }

            //コントローラがクリックされたかどうか
            bool clicked = false;
            //アイテムが選択状態のとき
            if (canvas.HasTransformController)
            {
                // The press point is stored in screen pixels before the handle test. It is also
                // the starting point the drag-and-drop distance check in MouseMove measures from.
                savedDragPoint = new CO2DVector((PointF)e.Location);
                // On a hit, checkControllerClickedAndSetMode has already set clickedController and
                // switched SelectMode to Rotate, Scale, Shear or Anchor. The press is then a
                // handle drag and leaves the selection untouched.
                clicked = checkControllerClickedAndSetMode(canvas);
            }
            if (clicked)
            {
                return;
            }

            // 処理対象候補の取得
            List<CODrawElement> hitsDrawElements = getMouseDownHitDrawElements(canvas, e.Location);

            // 全 DrawElement。
            List<CODrawElement> elements = canvas.DrawElements;

            // 処理対象候補の中から対象を絞る
            CODrawElement clickedElement = hitsDrawElements.FindLast(de => de.IsSelected);
            // hitsDrawElements keeps DrawElements order, so nearestElement is the last listed
            // element under the cursor. The line above prefers the last already-selected hit, so
            // pressing on a selected element inside a stack keeps the drag on the selection.
            CODrawElement nearestElement = hitsDrawElements.Count > 0 ? hitsDrawElements[hitsDrawElements.Count - 1] : null;
            // IsForceSelectNear drops that preference and always takes the last hit, even if a
            // selected element is under the cursor too.
            if (clickedElement == null || IsForceSelectNear)
            {
                clickedElement = nearestElement;
            }
            // clickedElement can only be non-null when at least one element was hit, so
            // nearestElement is non-null in every branch below.
            if (clickedElement != null)
            {
                // ドラッグ＆ドロップ対象の要素
                dragDropElement = clickedElement;

                // Modifier state comes from Control.ModifierKeys at the moment of the press,
                // because MouseEventArgs carries no key information.
                bool ctrlKeyPressed = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                bool shiftKeyPressed = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                // Toggle mode: needs IsCtrlAndShiftKeySelectElement and either Ctrl, or Shift
                // while IsShiftKeyToCtrlKey makes Shift act as Ctrl. It flips the selection of
                // nearestElement rather than the preferred selected hit.
                if (canvas.IsCtrlAndShiftKeySelectElement &&
                    (ctrlKeyPressed || (shiftKeyPressed && canvas.IsShiftKeyToCtrlKey)))
                {
                    clickedElement = nearestElement;
                    // Each flip is recorded in selchangedElements, which collects every selection
                    // change of this gesture for the change event.
                    clickedElement.Select(!clickedElement.IsSelected);
                    //要素登録
                    selchangedElements.Add(clickedElement);
                }
                else if (canvas.IsCtrlAndShiftKeySelectElement && shiftKeyPressed)
                {
                    // Range mode with Shift: first select the hit, then select every selectable
                    // element between the first and last selected indexes of DrawElements.
                    // Example: index 2 is selected and Shift-click hits index 6, so indexes 2 to 6
                    // end up selected, with unselectable ones skipped.
                    clickedElement = nearestElement;
                    if (!clickedElement.IsSelected)
                    {
                        clickedElement.Select(true);
                        //要素登録
                        selchangedElements.Add(clickedElement);
                    }
                    //群選択
                    int selectedStartIndex = elements.FindIndex(element => element.IsSelected);
                    // FindIndex and FindLastIndex return -1 when nothing matches. The bounds check
                    // below keeps the loop from running in that case.
                    int selectedEndIndex = elements.FindLastIndex(element => element.IsSelected);
                    if (selectedStartIndex >= 0 && selectedStartIndex <= selectedEndIndex && selectedEndIndex < elements.Count())
                    {
                        for (int ex = selectedStartIndex; ex <= selectedEndIndex; ex++)
                        {
                            CODrawElement target = elements[ex];
                            if (target.IsSelectable)
                            {
                                // With IsForceSelectSelchange, elements in the range that were
                                // already selected are selected again and reported again, so
                                // listeners also see them in the event.
                                if (IsForceSelectSelchange || !target.IsSelected)
                                {
                                    target.Select(true);
                                    //要素登録
                                    selchangedElements.Add(target);
                                }
                            }
                        }
                    }
                }
                else if (IsForceSelectSelchange || !clickedElement.IsSelected)
                {
                    // 選択がない、またはまったくおなじ状態で
                    // 強制選択描画を行わない場合
                    // 一度選択を解除する
                    elements.ForEach(de =>
                    {
                        // Plain click on an unselected element (or any element when forcing):
                        // clear every current selection, recording each one, then select the
                        // clicked element. A plain click on an element already selected skips this
                        // branch, so a multi-selection stays intact and can be dragged as a whole.
                        if (de.IsSelected)
                        {
                            de.Select(false);
                            //要素登録
                            selchangedElements.Add(de);
                        }
                    });
                    // When forcing on an element that was already selected, it is added twice:
                    // once for the deselect in the loop and once here.
                    clickedElement.Select(true);
                    //要素登録
                    selchangedElements.Add(clickedElement);
                }
            }
            else
            {
                //何もないところにカーソルがあるとき
                foreach (CODrawElement temp in elements)
                {
                    // Pressing empty space deselects everything, and each deselected element is
                    // recorded for the change event.
                    if (temp.IsSelected)
                    {
                        temp.Select(false);
                        //要素登録
                        selchangedElements.Add(temp);
                    }
                }
                // Clearing dragDropElement here means a drag that starts in empty space can never
                // start a drag-and-drop.
                dragDropElement = null;
            }
            // Without IsMouseUpSelect the change event fires now. With it, the list stays in the
            // field and MouseUp reports it. MouseUp clears the field in its Rect, Move/Anchor and
            // fallback branches.
            if (!IsMouseUpSelect && selchangedElements.Count > 0)
            {
                //要素変更イベントを流す
                canvas.ThrowSelchangeElementsEvent(canvas, new CODrawElementsEventArgs(selchangedElements));
            }

            //再描画
            canvas.Invalidate();

            // Rect Select または Move。
            if (clickedElement != null && e.Button == MouseButtons.Left)
            {
                // After a left press on an element that ended up selected, the gesture becomes a
                // move, measured from this press point. If a Ctrl toggle just deselected it, the
                // mode goes back to Simple so the drag does nothing.
                if (clickedElement.IsSelected)
                {
                    //すでに他アイテムが選択されている状態のときは移動モードにする
                    SelectMode = SelectModeType.Move;
                    //ドラッグ開始点を保存
                    savedDragPoint = new CO2DVector((PointF)e.Location);
                }
                else
                {
                    //アイテムが選択されていない場合は描画モードにする
                    SelectMode = SelectModeType.Simple;
                }
            }
            else
            {
                //矩形選択ONの時は矩形選択にする
                if (UseRectSelect)
                {
                    // This branch also covers non-left presses on an element. When UseRectSelect
                    // is off, SelectMode keeps its previous value, which is Simple after any
                    // completed MouseUp.
                    SelectMode = SelectModeType.Rect;
                }
            }
        }
        /// <summary>
        /// Canvasの Child DrawElementの MouseDown
        /// ヒットエリアの判定
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="mousePt"></param>
        /// <returns></returns>
        protected virtual List<CODrawElement> getMouseDownHitDrawElements(COGeneralCanvas canvas, PointF mousePt)
        {
            // Hit test for a press. Each element region is in logical coordinates, so it is moved
            // into screen space by the world matrix before being compared with the mouse point.
            // The result keeps DrawElements order, which MouseDown relies on to pick the last hit.
            List<CODrawElement> hitsDrawElements = new List<CODrawElement>();
            Matrix worldMatrix = canvas.GetWorldMatrix();
            //ドラッグ判定
            canvas.DrawElements.ForEach(de =>
            {
                var reg = de.GetRegion();
                reg.Transform(worldMatrix);
                // Elements that aren't selectable never count as hits, even when the point lies
                // inside them.
                if (de.IsSelectable && reg.IsVisible(mousePt))
                {
                    hitsDrawElements.Add(de);
                }
            });

            return hitsDrawElements;
        }
        /// <summary>
        /// Canvasの Controller Attributes の判定
        /// ヒットチェック
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="pts"></param>
        /// <param name="element"></param>
        /// <param name="selectModeType"></param>
        /// <returns></returns>
        protected virtual bool isMouseHitController(COGeneralCanvas canvas, CO2DVector[] pts, CODrawElement element, ControllerType selectModeType)
        {
            //画面側での制御点座標の取得(論理座標系から画面座標系への変換)
            CO2DVector pt = pts[(int)selectModeType];
            // For a single element the center handle sits at the element's own origin (its matrix
            // applied to the zero vector, then the world matrix), not at the box center.
            // drawController places the crosshair at the same point, so the hit area matches the
            // icon.
            if (element != null && selectModeType == ControllerType.Center)
            {
                Matrix m = canvas.GetWorldMatrix();
                m.Multiply(element.Matrix);
                pt = m * new CO2DVector();
            }

            //16x16ピクセルの大きさに相当する判定用矩形を得る
            RectangleF controlRect = new RectangleF((float)pt.X - CONTROLLER_HIT_EDGH * 0.5f, (float)pt.Y - CONTROLLER_HIT_EDGH * 0.5f, CONTROLLER_HIT_EDGH, CONTROLLER_HIT_EDGH);
            //回転コントローラの座標補正
            CO2DVector diffVec = pt - pts[(int)ControllerType.Center];
            // Every handle but the center has its hit circle pushed 8 px outward from the box
            // center, along the center-to-handle direction. Example: handle (100,50), center
            // (60,50) gives direction (1,0), so the circle is centered at (108,50) with radius 8.
            if (selectModeType != ControllerType.Center)
            {
                // When a handle coincides with the center (a zero-size box) there is no direction
                // to normalize, so the circle stays on the handle.
                if (!COMathUtils.NearlyEqual(diffVec.X, 0) || !COMathUtils.NearlyEqual(diffVec.Y, 0))
                {
                    CO2DVector normalVec = diffVec.GetNormal() * (CONTROLLER_HIT_EDGH >> 1);
                    controlRect.Offset((float)normalVec.X, (float)normalVec.Y);
                }
            }

            //矩形からリージョンを得る
            GraphicsPath controlPath = new GraphicsPath();
            // The circle is inscribed in the 16x16 square, so the hit area is a 16 px diameter
            // disc rather than the full square.
            controlPath.AddEllipse(controlRect);
            Region controlRegion = new Region(controlPath);
            controlPath.Dispose();

            //マウスの位置が判定用リージョンの中に含まれるかどうかを判定
            Point location = canvas.PointToClient(Control.MousePosition);
            // The cursor is read from Control.MousePosition and mapped to client coordinates, not
            // taken from an event. That lets drawController call this during paint for hover
            // highlighting.
            bool isHit = controlRegion.IsVisible(location);
            // Regions and paths wrap GDI+ handles, so each is disposed as soon as the test is
            // done.
            controlRegion.Dispose();
            return isHit;
        }
        /// <summary>
        /// Canvasの Controller の Click 判定
        /// </summary>
        /// <param name="canvas"></param>
        /// <returns>ヒットしたボタン</returns>
        protected virtual bool checkControllerClickedAndSetMode(COGeneralCanvas canvas)
        {
            // Tests all nine handles of the single selected element, or of the group box, and sets
            // SelectMode for the hit one. The loop does not stop at the first hit, so where hit
            // circles overlap, the handle with the highest ControllerType value wins.
            bool isControllerClicked = false;
            //コントローラのヒット判定
            elementControllerProcess(canvas, (canvasLocal, pt, element) =>
            {
                //コントローラ数が異常
                if (pt.Length < (int)ControllerType.AllCount)
                {
                    // Fewer than nine points can't be indexed by ControllerType, so the test is
                    // skipped.
                    return;
                }

                //クリック判定
                for (int n = 0; n < (int)ControllerType.AllCount; n++)
                {
                    // When the center handle isn't drawn it can't be clicked either.
                    if (!IsDrawLocalCenterControl && n == (int)ControllerType.Center)
                    {
                        continue;
                    }
                    // Handles react only in Simple mode, which MouseUp restores at the end of
                    // every gesture. A press that arrives in any other mode never grabs a handle.
                    if (SelectMode == SelectModeType.Simple)
                    {
                        if (isMouseHitController(canvas, pt, element, (ControllerType)n))
                        {
                            isControllerClicked = true;
                            clickedController = (ControllerType)n;
                            switch ((ControllerType)n)
                            {
                                case ControllerType.Rotate:
                                    // With the rotate handle turned off, the top-left corner
                                    // becomes a scale handle. getModeScaleMouseVolume then keeps
                                    // the bottom-right corner fixed for it.
                                    SelectMode = UseRotateController ? SelectModeType.Rotate : SelectModeType.Scale;
                                    break;
                                case ControllerType.BottomRightScale:
                                    SelectMode = SelectModeType.Scale;
                                    break;
                                case ControllerType.BottomLeftScale:
                                    SelectMode = SelectModeType.Scale;
                                    break;
                                case ControllerType.TopRightScale:
                                    SelectMode = SelectModeType.Scale;
                                    break;
                                case ControllerType.HorizontalScale:
                                    SelectMode = SelectModeType.Scale;
                                    break;
                                case ControllerType.VerticalScale:
                                    SelectMode = SelectModeType.Scale;
                                    break;
                                case ControllerType.HorizontalShear:
                                case ControllerType.VerticalShear:
                                    // With shearing turned off, the top and left edge handles
                                    // become scale handles. getModeScaleMouseVolume scales one
                                    // axis for them, anchored at the opposite edge.
                                    SelectMode = UseShearController ? SelectModeType.Shear : SelectModeType.Scale;
                                    break;
                                case ControllerType.Center:
                                    SelectMode = IsDrawLocalCenterControl ? SelectModeType.Anchor : SelectModeType.Move;
                                    break;
                            }
                        }
                    }
                }
            });

            return isControllerClicked;
        }
        /// <summary>
        /// 描画アイテム選択のマウスの動き
        /// 
        /// Canvasのサイズ変更
        /// 回転
        /// アンカー移動
        /// 選択矩形
        /// コントローラカーソル
        /// Left中のマウスムーブ
        /// </summary>
        /// <param name="sender">Canvas</param>
        /// <param name="e">MouseStatus</param>
        public override void MouseMove(object sender, MouseEventArgs e)
        {
            //キャンバスかどうか
            var canvas = sender as COGeneralCanvas;
            // Moves from any sender other than a canvas are ignored.
            if (canvas == null)
            {
                return;
            }
            //マウス中ボタンドラッグによるパンニング
            if (IsMiddleButtonDragPan)
            {
                // Panning runs before the mode logic and doesn't return. In Simple mode, hover
                // tracking below still runs on the same move.
                if (middleButtonDown && savedMouseDownEventArgs != null)
                {
                    // The change is measured from the previous move, because
                    // savedMouseDownEventArgs is replaced after each pan step.
                    Point d = new Point(e.X - savedMouseDownEventArgs.X, e.Y - savedMouseDownEventArgs.Y);
                    // The AutoScrollPosition getter reports negative offsets, so negating gives
                    // the positive value the setter expects. Example: scroll 100, drag right 10
                    // px; the getter gives -100, and -(-100) - 10 = 90, so the content follows the
                    // cursor.
                    canvas.AutoScrollPosition = new Point(-canvas.AutoScrollPosition.X - d.X, -canvas.AutoScrollPosition.Y - d.Y);
                    savedMouseDownEventArgs = e;
                }
            }
            // 単純クリックモードのとき
            // 要素がドラッグされたわけではないので、
            // 動きが発生することはない
            // 
            if (SelectMode == SelectModeType.Simple)
            {
                // In Simple mode, moving only tracks hover. The list of selectable elements under
                // the cursor is rebuilt on every move, with regions mapped to screen space as in
                // the press hit test.
                Matrix worldMatrix = canvas.GetWorldMatrix();
                //Mouseがアイテムの真上に重なっている時
                List<CODrawElement> mouseOverElementsTemp = new List<CODrawElement>();
                canvas.DrawElements.ForEach(de =>
                {
                    var reg = de.GetRegion();
                    reg.Transform(worldMatrix);
                    if (de.IsSelectable && reg.IsVisible(e.Location))
                    {
                        mouseOverElementsTemp.Add(de);
                    }
                });

                //イベント発行判定
                bool isChanged = false;
                // A change is detected by count first, then element by element in order. Both
                // lists are built in DrawElements order, so the same hovered set in the same order
                // raises no event.
                if (mouseOverElementsTemp.Count != mouseOverElements.Count)
                {
                    isChanged = true;
                }
                else
                {
                    foreach (var chk in mouseOverElementsTemp.Select((de, i) => new { de, i }))
                    {
                        if (chk.de != mouseOverElements[chk.i])
                        {
                            isChanged = true;
                            break;
                        }
                    }
                }
                //イベント発行
                if (isChanged)
                {
                    //イベント発行
                    canvas.ThrowMouseOverElementsEvent(canvas, new CODrawElementsEventArgs(mouseOverElementsTemp));
                    //後処理
                    mouseOverElements.Clear();
                    // The field gets its own copy instead of keeping mouseOverElementsTemp, which
                    // was handed to the event arguments.
                    mouseOverElementsTemp.ForEach(de => mouseOverElements.Add(de));
                }
                //再描画
                canvas.Invalidate();
            }
            // 要素がドラッグされた時
            // 各種操作モードが処理される
            // 
            else if (savedMouseDownEventArgs != null && savedMouseDownEventArgs.Button == MouseButtons.Left)
            {
                // Drag handling runs only when the stored press was the left button. Right-button
                // or middle-button drags never preview a transform.
                if (SelectMode == SelectModeType.Rect)
                {
                    //矩形選択が行われた時のプロセス
                    CO2DVector mouseLocation = new CO2DVector((PointF)e.Location);
                    // The rubber band is re-evaluated on every move, so the selection follows the
                    // rectangle live.
                    mouseMoveModeRect(canvas, mouseLocation);
                }
                else if (SelectMode == SelectModeType.Move)
                {
                    CO2DVector mouseLocation = new CO2DVector((PointF)e.Location);
                    // doDragDrawProcess decides whether savedDragPoint advances. While it stays
                    // false, the move preview stays frozen.
                    bool doDragDrawProcess = true;
                    if (IsDragDropDrawItem)
                    {
                        // Drag-and-drop waits until the cursor is more than 8 px from the press
                        // point (squared distance over 64). Example: an offset of (6,6) gives 72,
                        // so it starts. Until then savedDragPoint is not advanced, so it keeps the
                        // press point.
                        if (savedDragPoint.GetDistance2(mouseLocation) > (8 * 8) &&
                            dragDropElement != null)
                        {
                            if (DragDropAction == null)
                            {
                                // Without a custom action, DoDragDrop runs the standard modal drag
                                // loop with the element as data and returns when the drop ends.
                                canvas.DoDragDrop(dragDropElement, DragDropEffects.All);
                            }
                            else
                            {
                                DragDropAction(dragDropElement);
                            }
                            // Clearing dragDropElement prevents a second start. On later moves the
                            // check fails and doDragDrawProcess stays false, so savedDragPoint
                            // only advanced on the move that started the drag.
                            dragDropElement = null;
                        }
                        else
                        {
                            doDragDrawProcess = false;
                        }
                    }
                    if (doDragDrawProcess)
                    {
                        //移動中のエレメント位置を描画に反映
                        savedDragPoint = mouseLocation;
                        canvas.Invalidate();
                    }
                }
                else if (SelectMode == SelectModeType.Rotate)
                {
                    //回転操作が行われた時のプロセス
                    CO2DVector mouseLocation = new CO2DVector((PointF)e.Location);
                    // Repainting happens only when the cursor actually changed, since every paint
                    // recomputes the rotation matrix.
                    if (!savedDragPoint.Equals(mouseLocation))
                    {
                        savedDragPoint = mouseLocation;
                        canvas.Invalidate();
                    }
                }
                else if (SelectMode == SelectModeType.Scale)
                {
                    //拡大縮小操作が行われた時のプロセス
                    CO2DVector mouseLocation = new CO2DVector((PointF)e.Location);
                    if (!savedDragPoint.Equals(mouseLocation))
                    {
                        // The scale helper is called around the savedDragPoint update. Besides
                        // returning a matrix, it resets and sets guideHorz and guideVert when
                        // UseGuide is on, so ToolDraw draws the guides for the current cursor.
                        CO2DVector scale = new CO2DVector(0, 0);
                        //操作点移動前のスケール値
                        getModeScaleMouseVolume(canvas, out scale, false);

                        //マウスを保存
                        savedDragPoint = mouseLocation;
                        //操作点移動後のスケール値
                        getModeScaleMouseVolume(canvas, out scale, true);
                        canvas.Invalidate();
                    }
                }
                else if (SelectMode == SelectModeType.Shear)
                {
                    //変形操作が行われた時のプロセス
                    CO2DVector mouseLocation = new CO2DVector((PointF)e.Location);
                    // Shear previews also repaint only on real cursor movement. ToolDraw
                    // recomputes the shear matrix from savedDragPoint.
                    if (!savedDragPoint.Equals(mouseLocation))
                    {
                        CO2DVector shearVec = new CO2DVector(0, 0);
                        //操作点移動前の変形量
                        getModeShearMouseVolume(canvas, out shearVec, false);
                        getModeShearMouseVolume(canvas, out shearVec, true);

                        //マウスを保存
                        savedDragPoint = mouseLocation;
                        //操作点移動後の変形量
                        getModeShearMouseVolume(canvas, out shearVec, true);
                        canvas.Invalidate();
                    }
                }
                else if (SelectMode == SelectModeType.Anchor)
                {
                    //アンカー操作が行われた時のプロセス
                    CO2DVector mouseLocation = new CO2DVector((PointF)e.Location);
                    // In Anchor mode, drawController shifts the center crosshair by the drag
                    // distance, so a repaint is enough to show it moving.
                    if (!savedDragPoint.Equals(mouseLocation))
                    {
                        savedDragPoint = mouseLocation;
                        canvas.Invalidate();
                    }
                }
            }
        }
        /// <summary>
        /// モードが矩形選択モードの時の動き
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="mouseLocation"></param>
        protected virtual void mouseMoveModeRect(COGeneralCanvas canvas, CO2DVector mouseLocation)
        {
            // dragRect is in screen pixels. ToolDraw draws it with an identity transform, and here
            // it is compared against regions mapped by the world matrix.
            dragRect = getDraggingRectangle(canvas, mouseLocation);

            //DrawElementsから描画位置を再検索する
            var elements = canvas.DrawElements;
            Matrix worldMatrix = canvas.GetWorldMatrix();

            //要素保存
            List<CODrawElement> selchangedElements = new List<CODrawElement>();
            // Region.GetBounds needs a Graphics. A temporary one is created for the whole loop and
            // disposed after it.
            Graphics tempGrfx = canvas.CreateGraphics();
            //ドラッグ判定
            elements.ForEach(de =>
            {
                var reg = de.GetRegion();
                reg.Transform(worldMatrix);
                RectangleF rect = reg.GetBounds(tempGrfx);
                // An element is selected when its screen bounds intersect the rectangle and its
                // region overlaps it; Region.IsVisible with a rectangle is true if any part lies
                // inside. Touching the element is enough, so full containment is not required.
                if (de.IsSelectable && rect.IntersectsWith(dragRect) && reg.IsVisible(dragRect))
                {
                    if (!de.IsSelected)
                    {
                        de.Select(true);
                        //要素登録
                        selchangedElements.Add(de);
                    }
                }
                else
                {
                    // Elements outside the band are deselected, so shrinking the rectangle drops
                    // elements it no longer covers, including ones selected before the drag began.
                    if (de.IsSelected)
                    {
                        de.Select(false);
                        //要素登録
                        selchangedElements.Add(de);
                    }
                }
            });
            tempGrfx.Dispose();

            // The change event fires only for moves that changed something.
            if (selchangedElements.Count > 0)
            {
                //要素変更イベントを流す
                canvas.ThrowSelchangeElementsEvent(canvas, new CODrawElementsEventArgs(selchangedElements));
            }
            //再描画
            canvas.Invalidate();
        }

        /// <summary>
        /// MouseUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void MouseUp(object sender, MouseEventArgs e)
        {
            //キャンバスかどうか
            var canvas = sender as COGeneralCanvas;
            // Releases from any sender other than a canvas are ignored.
            if (canvas == null)
            {
                return;
            }
            //マウス中ボタンが押された場合
            if (IsMiddleButtonDragPan)
            {
                // With panning enabled, the cursor and the middle-button flag are reset on any
                // button release, not only the middle one.
                canvas.Cursor = Cursors.Default;
                middleButtonDown = false;
            }
            //モードに応じて変換行列を構築する
            CODrawElementsTransformEventArgs transInfo = null;
            // In Rect mode the rubber band was applied live during the moves. Here the band is
            // cleared and, when IsMouseUpSelect is on, the press-time changes are reported.
            if (SelectMode == SelectModeType.Rect)
            {
                //矩形選択モードがONの時
                if (!dragRect.Size.IsEmpty)
                {
                    //矩形のサイズを消す
                    dragRect = new Rectangle();
                }
                if (IsMouseUpSelect)
                {
                    if (selchangedElements.Count > 0)
                    {
                        //要素変更イベントを流す
                        canvas.ThrowSelchangeElementsEvent(canvas, new CODrawElementsEventArgs(selchangedElements));
                    }
                }
                // The field is emptied so the next gesture starts with no recorded changes.
                selchangedElements.Clear();
            }
            else if (SelectMode == SelectModeType.Move || SelectMode == SelectModeType.Anchor)
            {
                //要素変更イベントを発行
                if (IsMouseUpSelect)
                {
                    // Move and Anchor share this branch. Deferred press-time selection changes are
                    // reported before the translation is applied.
                    if (selchangedElements.Count > 0)
                    {
                        //要素変更イベントを流す
                        canvas.ThrowSelchangeElementsEvent(canvas, new CODrawElementsEventArgs(selchangedElements));
                    }
                }

                //移動モードの時
                Point mouseVol = getModeMoveMouseVolume(canvas, true);
                // getModeMoveMouseVolume returns zero for drags under 3 screen pixels. That case
                // counts as a click and goes to the re-check branch below. Anchor drags reach this
                // branch too and translate the selection by their offset.
                if (mouseVol.X != 0 || mouseVol.Y != 0)
                {
                    //移動量を記録する行列を作る
                    Matrix matrix = new Matrix();
                    // The offset is in logical units, already snapped by Shift and guides. The
                    // translation is left-multiplied into each element matrix through
                    // canvas.TransformLeftMultiply.
                    matrix.Translate(mouseVol.X, mouseVol.Y);

                    //処理対象となったエレメント配列を作る
                    List<CODrawElement> elements = new List<CODrawElement>();
                    //行列の乗算
                    canvas.DrawElements.ForEach(de =>
                    {
                        if (de.IsMovable && de.IsSelected)
                        {
                            elements.Add(de);
                            // Movable elements that aren't transformable are still listed in the
                            // event, but their matrices aren't changed.
                            if (de.IsTransformable)
                            {
                                canvas.TransformLeftMultiply(de, matrix);
                            }
                        }
                    });
                    // The event carries the matrix plus its parts: a zero translate vector, angle
                    // 0, scale (1,1), zero shear, the mode and the handle that started the drag.
                    transInfo = new CODrawElementsTransformEventArgs(elements, matrix, new CO2DVector(), 0, new CO2DVector(1, 1), new CO2DVector(), SelectMode, clickedController);
                }
                else
                {
                    //アイテムがクリックされた場合は再チェックをする
                    CODrawElement clickedElement = canvas.DrawElements.FindLast(de =>
                    {
                        // Click without a drag: hit-test again at the release point, taking the
                        // last selectable element under it in DrawElements order, as the press
                        // did.
                        var reg = de.GetRegion();
                        reg.Transform(canvas.GetWorldMatrix());
                        return de.IsSelectable && reg.IsVisible(e.Location);
                    });
                    if (clickedElement != null)
                    {
                        // If the released-on element is unselected and wasn't already changed
                        // during this press, it becomes the only selection. A local list shadows
                        // the field, and its event fires regardless of IsMouseUpSelect.
                        if (!clickedElement.IsSelected && !selchangedElements.Contains(clickedElement))
                        {
                            //すべてのアイテムを非選択状態にまで戻す
                            List<CODrawElement> selchangedElements = new List<CODrawElement>();
                            foreach (var temp in canvas.DrawElements)
                            {
                                if (temp.IsSelected)
                                {
                                    temp.Select(false);
                                    //要素登録
                                    selchangedElements.Add(temp);
                                }
                            }
                            //クリックされたアイテムを選択状態にする
                            clickedElement.Select(true);
                            //要素登録
                            selchangedElements.Add(clickedElement);

                            //要素変更イベントを流す
                            canvas.ThrowSelchangeElementsEvent(canvas, new CODrawElementsEventArgs(selchangedElements));
                        }
                    }
                }
                // Cleared after both the drag and click paths, so the next press starts with an
                // empty list.
                selchangedElements.Clear();

                canvas.Invalidate();

                // savedDragPoint goes back to the zero vector once the move is committed.
                savedDragPoint = new CO2DVector();
            }
            //モードが回転モードの時
            else if (SelectMode == SelectModeType.Rotate)
            {
                //回転角を記録する行列を作る
                double deg;
                // The rotation about the chosen origin is recomputed from the final cursor, with
                // Shift snapping. deg is the angle reported in the event.
                Matrix matrix = getModeRotateMouseVolume(canvas, out deg, true);

                //処理対象となったエレメント配列を作る
                List<CODrawElement> elements = new List<CODrawElement>();
                //行列の乗算
                canvas.DrawElements.ForEach(de =>
                {
                    if (de.IsMovable && de.IsSelected)
                    {
                        elements.Add(de);
                        if (de.IsTransformable)
                        {
                            canvas.TransformLeftMultiply(de, matrix);
                        }
                    }
                });

                // Only the angle is filled in for a rotation; translate and shear stay zero, and
                // scale stays (1,1).
                transInfo = new CODrawElementsTransformEventArgs(elements, matrix, new CO2DVector(), deg, new CO2DVector(1, 1), new CO2DVector(), SelectMode, clickedController);

                canvas.Invalidate();

                savedDragPoint = new CO2DVector();
            }
            //モードが拡大縮小モードの時
            else if (SelectMode == SelectModeType.Scale)
            {
                //拡大縮小量を記録する行列を作る
                CO2DVector scale = new CO2DVector(0, 0);
                // The scale matrix is rebuilt from the final cursor. scale is the per-axis factor,
                // after clamping and aspect locking.
                Matrix matrix = getModeScaleMouseVolume(canvas, out scale, true);

                //処理対象となったエレメント配列を作る
                List<CODrawElement> elements = new List<CODrawElement>();
                //行列の乗算
                canvas.DrawElements.ForEach(de =>
                {
                    if (de.IsMovable && de.IsSelected)
                    {
                        elements.Add(de);
                        if (de.IsTransformable)
                        {
                            canvas.TransformLeftMultiply(de, matrix);
                        }
                    }
                });
                // The event reports the scale vector alongside the full matrix, which also holds
                // the translations that keep the fixed point in place.
                transInfo = new CODrawElementsTransformEventArgs(elements, matrix, new CO2DVector(), 0, scale, new CO2DVector(), SelectMode, clickedController);

                canvas.Invalidate();

                savedDragPoint = new CO2DVector();
            }
            //モードが変形モードの時
            else if (SelectMode == SelectModeType.Shear)
            {
                //変形量を記録する行列を作る
                CO2DVector shear = new CO2DVector(0, 0);
                // The shear matrix is rebuilt from the final cursor. shear holds the tangent on
                // the affected axis.
                Matrix matrix = getModeShearMouseVolume(canvas, out shear, true);

                //処理対象となったエレメント配列を作る
                List<CODrawElement> elements = new List<CODrawElement>();
                //行列の乗算
                canvas.DrawElements.ForEach(de =>
                {
                    if (de.IsMovable && de.IsSelected)
                    {
                        elements.Add(de);
                        if (de.IsTransformable)
                        {
                            canvas.TransformLeftMultiply(de, matrix);
                        }
                    }
                });
                // The shear vector goes out as the event's shear component; angle and translate
                // stay zero, and scale stays (1,1).
                transInfo = new CODrawElementsTransformEventArgs(elements, matrix, new CO2DVector(), 0, new CO2DVector(1, 1), shear, SelectMode, clickedController);

                canvas.Invalidate();

                savedDragPoint = new CO2DVector();
            }
            else
            {
                //要素変更イベントを発行
                if (IsMouseUpSelect)
                {
                    // Simple mode and any other mode land here. Only the deferred selection event
                    // and the clearing of the list happen.
                    if (selchangedElements.Count > 0)
                    {
                        //要素変更イベントを流す
                        canvas.ThrowSelchangeElementsEvent(canvas, new CODrawElementsEventArgs(selchangedElements));
                    }
                }
                selchangedElements.Clear();
            }

            //通常モードに戻す
            SelectMode = SelectModeType.Simple;
            // Guides are cleared so ToolDraw stops drawing them once the gesture has ended.
            guideHorz = guideVert = null;

            //エレメント変更イベントを発行
            if (transInfo != null)
            {
                // The transform event is raised after SelectMode is back to Simple, with the tool
                // itself as sender rather than the canvas.
                canvas.ThrowElementTransformedEvent(this, transInfo);
            }

            // The base handling runs last, after the transform event.
            base.MouseUp(sender, e);
            return;
        }

        /// <summary>
        /// キー押下時
        /// 矢印キーによる移動を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //キャンバスかどうか
            var canvas = sender as COGeneralCanvas;
            if (canvas == null)
            {
                return;
            }
            // A zero step, the default, turns keyboard moves off entirely.
            if (Math.Abs(KeyTranslationPixcel - 0) < float.Epsilon)
            {
                //移動量指定がないときは何もしない
                return;
            }

            CO2DVector addPt = new CO2DVector();
            // KeyData is compared exactly, so an arrow key with any modifier (for example
            // Shift+Left) doesn't match and returns.
            if (e.KeyData == Keys.Left)
            {
                addPt.X = -KeyTranslationPixcel;
            }
            else if (e.KeyData == Keys.Right)
            {
                addPt.X = KeyTranslationPixcel;
            }
            else if (e.KeyData == Keys.Up)
            {
                addPt.Y = -KeyTranslationPixcel;
            }
            else if (e.KeyData == Keys.Down)
            {
                addPt.Y = KeyTranslationPixcel;
            }
            else
            {
                return;
            }

            //スケールを考慮
            addPt.X /= canvas.ZoomFactor.X;
            // Together with the X division just before, this turns the on-screen step into logical
            // units. Example: a 10 px step at zoom 2 moves elements 5 logical units, so they move
            // 10 px on screen.
            addPt.Y /= canvas.ZoomFactor.Y;

            Matrix matrix = new Matrix();
            matrix.Translate((float)addPt.X, (float)addPt.Y);

            // The matrix is already built but is dropped when the logical step works out to zero.
            if (Math.Abs(addPt.X - 0) < float.Epsilon && Math.Abs(addPt.Y - 0) < float.Epsilon)
            {
                //移動なし
                return;
            }
            //処理対象となったエレメント配列を作る
            List<CODrawElement> elements = new List<CODrawElement>();
            //行列の乗算
            canvas.DrawElements.ForEach(de =>
            {
                // Only elements that are both selected and movable take part, matching the mouse
                // move commit.
                if (de.IsMovable && de.IsSelected)
                {
                    elements.Add(de);
                    if (de.IsTransformable)
                    {
                        canvas.TransformLeftMultiply(de, matrix);
                    }
                }
            });
            // The event and repaint happen only when something was affected. addPt goes out as the
            // translate vector, with the current SelectMode, which is normally Simple.
            if (elements.Count > 0)
            {
                canvas.ThrowElementTransformedEvent(this, new CODrawElementsTransformEventArgs(elements, matrix, addPt, 0, new CO2DVector(1, 1), new CO2DVector(), SelectMode, clickedController));
                canvas.Invalidate();
            }
        }
        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ToolDraw(object sender, PaintEventArgs e)
        {
            //キャンバスかどうか
            var canvas = sender as COGeneralCanvas;
            if (canvas == null)
            {
                return;
            }
            // Paint is split by mode. Each preview matrix comes from the same helper MouseUp later
            // uses, so the preview matches the committed result.
            Graphics grfx = e.Graphics;
            var elements = canvas.DrawElements;
            if (SelectMode == SelectModeType.Rect)
            {
                //ドラッグ矩形の描画/////////////////////////////////////
                Pen rectPen = new Pen(canvas.SelectFrameColor);
                Brush rectBrush = new SolidBrush(canvas.SelectFrameFillColor);

                // The rectangle is shrunk by one pixel, because GDI+ DrawRectangle outlines one
                // pixel past the given width and height.
                Rectangle tempRect = dragRect;
                tempRect.Width -= 1;
                tempRect.Height -= 1;

                // The transform is swapped for identity because dragRect is in screen pixels, then
                // restored so later drawing keeps the canvas transform.
                Matrix original = grfx.Transform;
                grfx.Transform = new Matrix();
                grfx.DrawRectangle(rectPen, tempRect);
                grfx.FillRectangle(rectBrush, tempRect);
                grfx.Transform = original;
                /////////////////////////////////////////////////////////
            }
            else if (SelectMode == SelectModeType.Move)
            {
                //移動中のアイテムの描画/////////////////////////////////
                Point mouseVol = getModeMoveMouseVolume(canvas, true);
                Matrix matrix = new Matrix();
                matrix.Translate(mouseVol.X, mouseVol.Y);
                //行列の乗算
                elements.ForEach(de =>
                {
                    if (de.IsMovable && de.IsSelected)
                    {
                        // TransformingPaint draws the element with the extra matrix. Element state
                        // changes only at MouseUp.
                        de.TransformingPaint(grfx, matrix);
                    }
                });
                /////////////////////////////////////////////////////////
            }
            else if (SelectMode == SelectModeType.Rotate)
            {
                //回転中のアイテムの描画/////////////////////////////////
                double deg;
                // During rotation, every selected element is drawn through the rotation matrix.
                Matrix matrix = getModeRotateMouseVolume(canvas, out deg, true);
                //行列の乗算
                elements.ForEach(de =>
                {
                    if (de.IsSelected)
                    {
                        de.TransformingPaint(grfx, matrix);
                    }
                });
                /////////////////////////////////////////////////////////
            }
            else if (SelectMode == SelectModeType.Scale)
            {
                //拡大縮小中のアイテムの描画/////////////////////////////
                CO2DVector scale = new CO2DVector(0, 0);
                // The scale helper also snaps the cursor to guides and updates guideHorz and
                // guideVert, which the guide block below draws.
                Matrix matrix = getModeScaleMouseVolume(canvas, out scale, true);
                //行列の乗算
                elements.ForEach(de =>
                {
                    if (de.IsSelected)
                    {
                        de.TransformingPaint(grfx, matrix);
                    }
                });
                /////////////////////////////////////////////////////////
            }
            else if (SelectMode == SelectModeType.Shear)
            {
                //変形中のアイテムの描画/////////////////////////////////
                CO2DVector shear = new CO2DVector(0, 0);
                // Shear previews use the same matrix the shear commit computes from
                // savedDragPoint.
                Matrix matrix = getModeShearMouseVolume(canvas, out shear, true);
                //行列の乗算
                elements.ForEach(de =>
                {
                    if (de.IsSelected)
                    {
                        de.TransformingPaint(grfx, matrix);
                    }
                });
                /////////////////////////////////////////////////////////
            }

            // ガイド
            if (SelectMode == SelectModeType.Move || SelectMode == SelectModeType.Scale)
            {
                // ガイドをひく
                if (UseGuide)
                {
                    // Guides are drawn in screen space. guideVert holds a logical Y and becomes a
                    // horizontal line across the canvas width; guideHorz holds a logical X and
                    // becomes a vertical line across its height.
                    Matrix original = grfx.Transform;
                    grfx.Transform = new Matrix();
                    // Each guide is drawn twice, solid white and then dashed on top, so it shows
                    // on both light and dark content.
                    Pen greenPen = new Pen(Color.CadetBlue) { DashStyle = DashStyle.Dash };
                    Pen whitePen = new Pen(Color.White);
                    if (guideVert.HasValue)
                    {
                        // Only the Y of the mapped point (0, guideVert) is used, which places the
                        // horizontal line at the screen row of that logical Y.
                        double Y = (canvas.GetWorldMatrix() * new CO2DVector(0, guideVert.Value)).Y;
                        PointF[] pts = new PointF[]{
                            new PointF(0, (float)Y),
                            new PointF(canvas.Size.Width, (float)Y)
                        };
                        grfx.DrawLines(whitePen, pts);
                        grfx.DrawLines(greenPen, pts);
                    }
                    if (guideHorz.HasValue)
                    {
                        double X = (canvas.GetWorldMatrix() * new CO2DVector(guideHorz.Value, 0)).X;
                        PointF[] pts = new PointF[]{
                            new PointF((float)X, 0),
                            new PointF((float)X, canvas.Size.Height)
                        };
                        grfx.DrawLines(whitePen, pts);
                        grfx.DrawLines(greenPen, pts);
                    }
                    // The canvas transform is restored before the handles are drawn.
                    grfx.Transform = original;
                }
            }

            // コントローラの描画///////////
            if (!canvas.HasTransformController)
            {
                //非表示設定がされている場合や要素が何も描画されていない時は何も描かない
                return;
            }
            // Handles are drawn last so they sit on top of elements, previews and guides.
            drawController(canvas, grfx);
        }
        /// <summary>
        /// コントローラの描画
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="grfx"></param>
        protected virtual void drawController(COGeneralCanvas canvas, Graphics grfx)
        {
            //コントローラの描画
            elementControllerProcess(canvas, (canvasLocal, pt, element) =>
            {
                //コントローラ数が異常
                if (pt.Length < (int)ControllerType.AllCount)
                {
                    // Fewer than nine points can't be drawn by ControllerType index, so nothing is
                    // drawn.
                    return;
                }

                // Graphics.Transform returns a copy, which is restored and disposed at the end of
                // this callback.
                Matrix currentMatrix = grfx.Transform;
                //カラーテーブル[テーマ,コントローラ番号]
                Color[,] colorFront =
                {
                        {Color.Black,       Color.Black,        Color.Black,        Color.Black ,   Color.Pink,        Color.Black,        Color.Black,        Color.Black,        Color.Black         },
                        {Color.Orange,      Color.LightGreen,   Color.SkyBlue,      Color.LightGreen,Color.LightPink,  Color.SkyBlue,      Color.SkyBlue,      Color.SkyBlue,      Color.SkyBlue       },
                        {Color.FromArgb(205, 168, 87), Color.FromArgb(72, 106, 0), Color.FromArgb(67, 119, 162),Color.FromArgb(72, 106, 0), Color.FromArgb(125, 0, 0),   Color.FromArgb(67, 119, 162), Color.FromArgb(67, 119, 162), Color.FromArgb(67, 119, 162), Color.FromArgb(67, 119, 162)  },
                };
                // Both color tables are indexed [theme, handle], with columns in ControllerType
                // order. They are rebuilt on every call, so the recoloring below doesn't carry
                // over between paints.
                Color[,] colorBack =
                {
                        {Color.White,Color.White,Color.White,Color.White,Color.White,Color.White,Color.White,Color.White,Color.White},
                        {Color.White,Color.White,Color.White,Color.White,Color.White,Color.White,Color.White,Color.White,Color.White},
                        {Color.White,Color.White,Color.White,Color.White,Color.White,Color.White,Color.White,Color.White,Color.White}
                };
                //特定条件下の色の再設定
                for (int cnt = 0; cnt < (int)ControllerType.AllCount; cnt++)
                {
                    // Turned-off rotate and shear handles take the TopRightScale color, because
                    // they behave as scale handles.
                    if (!UseRotateController && cnt == (int)ControllerType.Rotate)
                    {
                        colorFront[(int)ControllerTheme, cnt] = colorFront[(int)ControllerTheme, (int)ControllerType.TopRightScale];
                    }
                    if (!UseShearController)
                    {
                        if (cnt == (int)ControllerType.HorizontalShear || cnt == (int)ControllerType.VerticalShear)
                        {
                            colorFront[(int)ControllerTheme, cnt] = colorFront[(int)ControllerTheme, (int)ControllerType.TopRightScale];
                        }
                    }
                }
                //カーソル位置にある場合のヒット判定
                for (int n = 0; n < (int)ControllerType.AllCount; n++)
                {
                    // In Simple mode, the handle under the cursor is drawn at alpha 128. This uses
                    // the same hit test as the click, so the highlight marks exactly what a press
                    // would grab.
                    if (SelectMode == SelectModeType.Simple)
                    {
                        if (isMouseHitController(canvas, pt, element, (ControllerType)n))
                        {
                            colorFront[(int)ControllerTheme, n] = Color.FromArgb(128, colorFront[(int)ControllerTheme, n]);
                            colorBack[(int)ControllerTheme, n] = Color.FromArgb(128, colorBack[(int)ControllerTheme, n]);
                        }
                    }
                }

                // Canvasのワールド行列は適用しない
                grfx.ResetTransform();

                //選択枠を描く
                Pen borderPen = new Pen(canvas.SelectedItemFrameColor);
                // The frame runs through the four corner handles in screen coordinates, so for a
                // rotated or sheared element it is a rotated or slanted quadrilateral.
                grfx.DrawPolygon(borderPen, new PointF[]{
                    (PointF)pt[(int)ControllerType.Rotate],
                    (PointF)pt[(int)ControllerType.TopRightScale],
                    (PointF)pt[(int)ControllerType.BottomRightScale],
                    (PointF)pt[(int)ControllerType.BottomLeftScale],
                });
                borderPen.Dispose();

                // The rotate icon turns with the box. The angle is measured from (1,1) to the
                // vector from the handle to the center; for an axis-aligned box that vector points
                // along (1,1), giving 0 and the icon's base orientation.
                if (UseRotateController)
                {
                    //回転コントローラ
                    int n = (int)ControllerType.Rotate;
                    Pen borderPen2 = new Pen(colorFront[(int)ControllerTheme, n]);
                    Brush borderBrush2 = new SolidBrush(colorFront[(int)ControllerTheme, n]);
                    Pen backgroundPen2 = new Pen(colorBack[(int)ControllerTheme, n]);
                    Brush backgroundBrush2 = new SolidBrush(colorBack[(int)ControllerTheme, n]);

                    PointF p = (PointF)pt[n];
                    // The arc rectangle is offset so the quarter arc from 180 to 270 degrees
                    // curves around the corner point.
                    RectangleF rect = new RectangleF(p.X - 4f, p.Y - 4f, 10f, 10f);
                    float deg = getAngleFrom(new CO2DVector(1, 1), pt[(int)ControllerType.Center] - pt[(int)ControllerType.Rotate], false);

                    // Translate, scale, rotate, translate back: scaling by ControllerScale and
                    // rotating both happen about the handle point, so the icon grows and turns in
                    // place.
                    grfx.TranslateTransform((float)pt[n].X, (float)pt[n].Y);
                    grfx.ScaleTransform(ControllerScale, ControllerScale);
                    grfx.RotateTransform(deg);
                    grfx.TranslateTransform(-(float)pt[n].X, -(float)pt[n].Y);

                    //コントローラの描画
                    if (ControllerTheme == SelectTheme.Monotone)
                    {
                        //矢印
                        PointF[] arrow1 = new PointF[]{
                            PointF.Add(p, new Size(-4, 5)),
                            PointF.Add(p, new Size(-7, 1)),
                            PointF.Add(p, new Size(-1, 1)),
                        };
                        PointF[] arrow2 = new PointF[]{
                            PointF.Add(p, new Size(5,-4)),
                            PointF.Add(p, new Size(1,-7)),
                            PointF.Add(p, new Size(1,-1)),
                        };

                        // Monotone: a 2 px white arc and white-edged arrowheads are drawn first,
                        // then the colored 1 px arc and filled arrowheads on top, giving a white
                        // halo.
                        backgroundPen2.Width = 2;
                        grfx.DrawArc(backgroundPen2, rect, 180, 90);
                        backgroundPen2.Width = 1.5f;
                        grfx.DrawPolygon(backgroundPen2, arrow1);
                        grfx.DrawPolygon(backgroundPen2, arrow2);
                        grfx.DrawArc(borderPen2, rect, 180, 90);
                        grfx.FillPolygon(borderBrush2, arrow1);
                        grfx.FillPolygon(borderBrush2, arrow2);
                    }
                    else if (ControllerTheme == SelectTheme.Flat || ControllerTheme == SelectTheme.Flat2)
                    {
                        //矢印
                        PointF[] arc1 = new PointF[]{
                            PointF.Add(p, new Size(-5, 0)),
                            PointF.Add(p, new Size(-4, -1)),
                            PointF.Add(p, new Size(-4, 4)),
                            PointF.Add(p, new Size(-8, 4)),
                            PointF.Add(p, new Size(-7, 3))
                        }, arc2 = new PointF[]{
                            PointF.Add(p, new Size(3,-7)),
                            PointF.Add(p, new Size(4,-8)),
                            PointF.Add(p, new Size(4,-4)),
                            PointF.Add(p, new Size(0,-4)),
                            PointF.Add(p, new Size(1,-5))
                        }, bezier1 = new PointF[]{
                            arc1[4],
                            PointF.Add(p, new Size(-12,-7)),
                            PointF.Add(p, new Size(-7,-12)),
                            arc2[0],
                        }, bezier2 = new PointF[]{
                            arc2[4],
                            PointF.Add(p, new Size(-5,-10)),
                            PointF.Add(p, new Size(-10,-5)),
                            arc1[0],
                        };
                        //GraphicsPath
                        GraphicsPath gp = new GraphicsPath();
                        // Flat themes build one closed path from the two arrowheads joined by two
                        // Bézier curves. The path is filled with the background color and then
                        // outlined piece by piece.
                        gp.StartFigure();
                        gp.AddLines(arc1);
                        gp.AddBeziers(bezier1);
                        gp.AddLines(arc2);
                        gp.AddBeziers(bezier2);
                        gp.CloseAllFigures();
                        grfx.FillPath(backgroundBrush2, gp);
                        borderPen2.Width = 1.2f;
                        grfx.DrawLines(borderPen2, arc1);
                        grfx.DrawLines(borderPen2, arc2);
                        grfx.DrawBeziers(borderPen2, bezier1);
                        grfx.DrawBeziers(borderPen2, bezier2);
                        gp.Dispose();
                    }
                    borderPen2.Dispose();
                    borderBrush2.Dispose();
                    backgroundPen2.Dispose();
                    backgroundBrush2.Dispose();
                }
                else
                {
                    //スケーリングされたコントローラ
                    drawScalingController(grfx, ControllerType.Rotate, pt, colorFront, colorBack);
                }

                //右下リサイズコントローラ
                drawScalingController(grfx, ControllerType.BottomRightScale, pt, colorFront, colorBack);

                //右上リサイズコントローラ
                drawScalingController(grfx, ControllerType.TopRightScale, pt, colorFront, colorBack);

                //左下
                drawScalingController(grfx, ControllerType.BottomLeftScale, pt, colorFront, colorBack);

                //右コントローラ
                drawScalingController(grfx, ControllerType.HorizontalScale, pt, colorFront, colorBack);

                //下コントローラ
                drawScalingController(grfx, ControllerType.VerticalScale, pt, colorFront, colorBack);

                if (UseShearController)
                {
                    //上コントローラ
                    drawShearingController(grfx, ControllerType.HorizontalShear, pt, colorFront, colorBack);

                    //左コントローラ
                    drawShearingController(grfx, ControllerType.VerticalShear, pt, colorFront, colorBack);
                }
                else
                {
                    //上コントローラ
                    drawScalingController(grfx, ControllerType.HorizontalShear, pt, colorFront, colorBack);

                    //左コントローラ
                    drawScalingController(grfx, ControllerType.VerticalShear, pt, colorFront, colorBack);
                }

                //中心コントローラ
                if (IsDrawLocalCenterControl)
                {
                    // The center handle is drawn with a reset transform and no ControllerScale, so
                    // it stays the same pixel size at every zoom.
                    int n = (int)ControllerType.Center;

                    grfx.ResetTransform();

                    Pen borderPen2 = new Pen(colorFront[(int)ControllerTheme, n]);
                    Pen backgroundPen2 = new Pen(colorBack[(int)ControllerTheme, n]);
                    Brush borderBrush2 = new SolidBrush(colorBack[(int)ControllerTheme, n]);
                    // For a single element the crosshair sits at the element origin in screen
                    // space, the same point isMouseHitController tests. For a group it sits at the
                    // box center.
                    CO2DVector pt2 = new CO2DVector();
                    if (element != null)
                    {
                        Matrix elematrix = canvas.GetWorldMatrix();
                        elematrix.Multiply(element.Matrix);
                        pt2 = elematrix * new CO2DVector();
                        elematrix.Dispose();

                        // 中心座標操作中はドラッグ分の移動量加える
                        if (SelectMode == SelectModeType.Anchor)
                        {
                            // During an Anchor drag, the crosshair is moved by the cursor's
                            // distance from the press location, so it follows the mouse before
                            // MouseUp commits the move.
                            pt2 = pt2 + (savedDragPoint - new CO2DVector(savedMouseDownEventArgs.X, savedMouseDownEventArgs.Y));
                        }
                    }
                    else
                    {
                        pt2 = pt[n];
                    }

                    // Monotone draws wider white outlines first and the narrower colored shapes
                    // inside them: a plus sign and a ring.
                    if (ControllerTheme == SelectTheme.Monotone)
                    {
                        //描画
                        grfx.DrawRectangles(backgroundPen2, new RectangleF[]{
                            //外側の線
                            new RectangleF((float)(pt2.X - 1.5), (float)(pt2.Y - 6), 3.0f, 12.0f),
                            new RectangleF((float)(pt2.X - 6), (float)(pt2.Y - 1.5), 12.0f, 3.0f)
                        });

                        grfx.DrawRectangles(borderPen2, new RectangleF[]{
                            //内側の線
                            new RectangleF((float)(pt2.X - 0.5), (float)(pt2.Y - 5), 1.0f, 10.0f),
                            new RectangleF((float)(pt2.X - 5), (float)(pt2.Y - 0.5), 10.0f, 1.0f)
                        });
                        //描画(外側の円)
                        grfx.DrawEllipse(backgroundPen2, (float)(pt2.X - 4.0), (float)(pt2.Y - 4.0), 8.0f, 8.0f);
                        //描画(内側の円)
                        grfx.DrawEllipse(borderPen2, (float)(pt2.X - 3.0), (float)(pt2.Y - 3.0), 6.0f, 6.0f);
                    }
                    else if (ControllerTheme == SelectTheme.Flat || ControllerTheme == SelectTheme.Flat2)
                    {
                        //矢印
                        PointF[] arrow1 = new PointF[]{
                            (PointF)(pt2+new CO2DVector(-3,-3)),
                            (PointF)(pt2+new CO2DVector(-3,-6)),
                            (PointF)(pt2+new CO2DVector(3,-6)),
                            (PointF)(pt2+new CO2DVector(3,-3)),
                            (PointF)(pt2+new CO2DVector(6,-3)),
                            (PointF)(pt2+new CO2DVector(6,3)),
                            (PointF)(pt2+new CO2DVector(3,3)),
                            (PointF)(pt2+new CO2DVector(3,6)),
                            (PointF)(pt2+new CO2DVector(-3,6)),
                            (PointF)(pt2+new CO2DVector(-3,3)),
                            (PointF)(pt2+new CO2DVector(-6,3)),
                            (PointF)(pt2+new CO2DVector(-6,-3))
                        };
                        // Flat themes draw a 2 px white cross outline, then a 1.2 px colored
                        // outline over it, then a small plus at the center.
                        backgroundPen2.Width = 2;
                        grfx.DrawPolygon(backgroundPen2, arrow1);
                        borderPen2.Width = 1.2f;
                        grfx.DrawPolygon(borderPen2, arrow1);
                        borderPen2.Width = 1f;
                        grfx.DrawLine(borderPen2, (PointF)(pt2 + new CO2DVector(-1, 0)), (PointF)(pt2 + new CO2DVector(1, 0)));
                        grfx.DrawLine(borderPen2, (PointF)(pt2 + new CO2DVector(0, -1)), (PointF)(pt2 + new CO2DVector(0, 1)));
                    }
                    borderPen2.Dispose();
                    backgroundPen2.Dispose();
                    borderBrush2.Dispose();
                }
                // The transform saved at the start is restored, so the canvas transform holds for
                // anything drawn after the handles.
                grfx.Transform = currentMatrix;
                currentMatrix.Dispose();
            }, true);
        }
        /// <summary>
        /// スケーリングコントローラの描画
        /// </summary>
        /// <param name="grfx"></param>
        /// <param name="kind"></param>
        /// <param name="pt"></param>
        private void drawScalingController(Graphics grfx, ControllerType kind, CO2DVector[] pt, Color[,] colorFront, Color[,] colorBack)
        {
            // Draws one corner-style scale arrow at handle kind. Each call resets the transform,
            // so earlier handles leave no rotation or scale behind.
            int n = (int)kind;
            grfx.ResetTransform();
            Pen borderPen2 = new Pen(colorFront[(int)ControllerTheme, n]);
            Brush borderBrush2 = new SolidBrush(colorFront[(int)ControllerTheme, n]);
            Pen backgroundPen2 = new Pen(colorBack[(int)ControllerTheme, n]);
            Brush backgroundBrush2 = new SolidBrush(colorBack[(int)ControllerTheme, n]);
            CO2DVector pt2 = pt[n];
            //向きの回転
            float deg = getAngleFrom(new CO2DVector(-1, -1), pt[(int)ControllerType.Center] - pt[n], false);
            // As with the rotate icon, scaling and rotation are applied about the handle point.
            grfx.TranslateTransform((float)pt[n].X, (float)pt[n].Y);
            grfx.ScaleTransform(ControllerScale, ControllerScale);
            grfx.RotateTransform(deg);
            grfx.TranslateTransform(-(float)pt[n].X, -(float)pt[n].Y);

            //コントローラの描画
            if (ControllerTheme == SelectTheme.Monotone)
            {
                // Monotone: two triangles that split the square from -1 to 5 along its diagonal,
                // filled with the front color and outlined in the background color.
                PointF[] leftArrow = new PointF[]{
                    (PointF)(pt2+new CO2DVector(-1,-1)),
                    (PointF)(pt2+new CO2DVector(5,-1)),
                    (PointF)(pt2+new CO2DVector(-1,5)),
                };
                PointF[] rightArrow = new PointF[]{
                    (PointF)(pt2+new CO2DVector(5,5)),
                    (PointF)(pt2+new CO2DVector(5,-1)),
                    (PointF)(pt2+new CO2DVector(-1,5)),
                };

                //矢印
                grfx.FillPolygon(borderBrush2, leftArrow);
                grfx.FillPolygon(borderBrush2, rightArrow);
                grfx.DrawPolygon(backgroundPen2, leftArrow);
                grfx.DrawPolygon(backgroundPen2, rightArrow);
            }
            else if (ControllerTheme == SelectTheme.Flat || ControllerTheme == SelectTheme.Flat2)
            {
                // Flat themes outline a ten-point arrow shape, filled with the background color
                // and stroked with the front color.
                PointF[] arrow1 = new PointF[]{
                    (PointF)(pt2+new CO2DVector(-1,-1)),
                    (PointF)(pt2+new CO2DVector(5,-1)),
                    (PointF)(pt2+new CO2DVector(4,0)),
                    (PointF)(pt2+new CO2DVector(6,2)),
                    (PointF)(pt2+new CO2DVector(7,1)),
                    (PointF)(pt2+new CO2DVector(7,7)),
                    (PointF)(pt2+new CO2DVector(1,7)),
                    (PointF)(pt2+new CO2DVector(2,6)),
                    (PointF)(pt2+new CO2DVector(0,4)),
                    (PointF)(pt2+new CO2DVector(-1,5)),
                };
                //GraphicsPath
                GraphicsPath gp = new GraphicsPath();
                gp.StartFigure();
                gp.AddLines(arrow1);
                gp.CloseAllFigures();
                grfx.FillPath(backgroundBrush2, gp);
                borderPen2.Width = 1.2f;
                grfx.DrawPolygon(borderPen2, arrow1);
                gp.Dispose();
            }
            borderPen2.Dispose();
            borderBrush2.Dispose();
            backgroundPen2.Dispose();
            backgroundBrush2.Dispose();
        }
        /// <summary>
        /// 変形コントローラの描画
        /// </summary>
        /// <param name="grfx"></param>
        /// <param name="kind"></param>
        /// <param name="pt"></param>
        private void drawShearingController(Graphics grfx, ControllerType kind, CO2DVector[] pt, Color[,] colorFront, Color[,] colorBack)
        {
            // Draws a shear handle. Its angle comes from the box orientation, so the icon stays
            // parallel to its edge.
            int n = (int)kind;
            grfx.ResetTransform();
            Pen borderPen2 = new Pen(colorFront[(int)ControllerTheme, n]);
            Brush borderBrush2 = new SolidBrush(colorFront[(int)ControllerTheme, n]);
            Pen backgroundPen2 = new Pen(colorBack[(int)ControllerTheme, n]);
            Brush backgroundBrush2 = new SolidBrush(colorBack[(int)ControllerTheme, n]);
            CO2DVector pt2 = pt[n];
            //向きの回転
            bool isAfterCenter = false;
            // isAfterCenter is set when the angle from the center-to-top-left vector to the
            // center-to-top-right vector exceeds 180 degrees. It flips the reference direction
            // below.
            if (getAngleFrom(pt[(int)ControllerType.Center] - pt[(int)ControllerType.Rotate], pt[(int)ControllerType.Center] - pt[(int)ControllerType.TopRightScale], false) > 180)
            {
                isAfterCenter = true;
            }
            // The reference is (-1,0) for the top handle and (1,0) for the left handle, both
            // negated when isAfterCenter is set. It is compared with the vector from the handle to
            // the top-left corner.
            float deg = getAngleFrom(new CO2DVector(kind == ControllerType.HorizontalShear ? (isAfterCenter ? 1 : -1) : (isAfterCenter ? -1 : 1), 0), pt[(int)ControllerType.Rotate] - pt[n], false);

            grfx.TranslateTransform((float)pt[n].X, (float)pt[n].Y);
            grfx.ScaleTransform(ControllerScale, ControllerScale);
            grfx.RotateTransform(deg);
            grfx.TranslateTransform(-(float)pt[n].X, -(float)pt[n].Y);

            //コントローラの描画
            if (ControllerTheme == SelectTheme.Monotone)
            {
                // Monotone: two triangles joined by a line, outlined by a white polyline offset
                // one pixel outward.
                PointF[] leftParallelogram = new PointF[]{
                    (PointF)(pt2+new CO2DVector(-2,-4)),
                    (PointF)(pt2+new CO2DVector(-7,-4)),
                    (PointF)(pt2+new CO2DVector(-2,-7))
                };
                PointF[] rightParallelogram = new PointF[]{
                    (PointF)(pt2+new CO2DVector(2,-4)),
                    (PointF)(pt2+new CO2DVector(7,-4)),
                    (PointF)(pt2+new CO2DVector(2,-1))
                };
                //平行四辺形
                grfx.FillPolygon(borderBrush2, leftParallelogram);
                grfx.FillPolygon(borderBrush2, rightParallelogram);
                grfx.DrawLine(borderPen2, leftParallelogram[1], rightParallelogram[1]);
                grfx.DrawLines(backgroundPen2, new PointF[]{
                    PointF.Add(leftParallelogram[1],new Size(-1,1)),
                    PointF.Add(leftParallelogram[2],new Size(1,-1)),
                    PointF.Add(leftParallelogram[0],new Size(1,-1)),
                    PointF.Add(rightParallelogram[1],new Size(1,-1)),
                    PointF.Add(rightParallelogram[2],new Size(-1,1)),
                    PointF.Add(rightParallelogram[0],new Size(-1,1)),
                    PointF.Add(leftParallelogram[1],new Size(-1,1))
                });
            }
            else if (ControllerTheme == SelectTheme.Flat || ControllerTheme == SelectTheme.Flat2)
            {
                // Flat themes draw two opposed half-arrows, one above the other.
                PointF[] arrow1 = new PointF[]{
                    (PointF)(pt2 + new CO2DVector(4, 0)),
                    (PointF)(pt2 + new CO2DVector(-4, 0)),
                    (PointF)(pt2 + new CO2DVector(-4, 1)),
                    (PointF)(pt2 + new CO2DVector(-6, -2)),
                    (PointF)(pt2 + new CO2DVector(4, -2))
                };
                PointF[] arrow2 = new PointF[]{
                    (PointF)(pt2 + new CO2DVector(-4, -6)),
                    (PointF)(pt2 + new CO2DVector(4, -6)),
                    (PointF)(pt2 + new CO2DVector(4, -7)),
                    (PointF)(pt2 + new CO2DVector(6, -4)),
                    (PointF)(pt2 + new CO2DVector(-4, -4))
                };

                grfx.FillPolygon(backgroundBrush2, arrow1);
                grfx.FillPolygon(backgroundBrush2, arrow2);
                borderPen2.Width = 1.2f;
                grfx.DrawPolygon(borderPen2, arrow1);
                grfx.DrawPolygon(borderPen2, arrow2);
            }
            borderPen2.Dispose();
            borderBrush2.Dispose();
            backgroundPen2.Dispose();
            backgroundBrush2.Dispose();
        }

        /// <summary>
        /// コントローラの判定のために実行される処理
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="controllerProc"></param>
        /// <param name="onlySelected"></param>
        /// <param name="isLogical"></param>
        protected virtual void elementControllerProcess(COGeneralCanvas canvas, Action<COGeneralCanvas, CO2DVector[], CODrawElement> controllerProc, bool onlySelected = true, bool isLogical = false)
        {
            var elements = canvas.DrawElements;
            // onlySelected picks which elements feed the handles. isLogical chooses between
            // logical coordinates and screen coordinates (through the world matrix).
            List<CODrawElement> des = onlySelected ? elements.FindAll(de => de.IsSelected) : elements;
            int count = des.Count();
            if (count > 0)
            {
                // One selected element, or all elements when onlySelected is false, gives one
                // callback per element with that element's own box. Two or more selected elements
                // give a single callback for their union box, with a null element.
                if (count == 1 || !onlySelected)
                {
                    des.ForEach(element =>
                    {
                        // Elements without GetRegionProcess produce no callback. A selection made
                        // only of such elements gets no handles.
                        if (element.GetRegionProcess != null)
                        {
                            //要素の占有する論理矩形を得る
                            Graphics tempGrfx = canvas.CreateGraphics();
                            // The bounds are taken before the element matrix is applied, in the
                            // element's own space. The nine points form a 3x3 grid in
                            // ControllerType order. Example: bounds (0,0,100,50) give Rotate
                            // (0,0), HorizontalShear (50,0), TopRightScale (100,0), VerticalShear
                            // (0,25), Center (50,25), HorizontalScale (100,25), BottomLeftScale
                            // (0,50), VerticalScale (50,50), BottomRightScale (100,50).
                            RectangleF rect = element.GetRegionProcess().GetBounds(tempGrfx);
                            tempGrfx.Dispose();
                            //画面座標系で考えて操作点を作る
                            CO2DVector[] pt = new CO2DVector[]{
                            new CO2DVector(rect.Left,rect.Top),
                            new CO2DVector(rect.Left+rect.Width/2,rect.Top),
                            new CO2DVector(rect.Right,rect.Top),
                            new CO2DVector(rect.Left,rect.Top+rect.Height/2),
                            new CO2DVector(rect.Left+rect.Width/2,rect.Top+rect.Height/2),
                            new CO2DVector(rect.Right,rect.Top+rect.Height/2),
                            new CO2DVector(rect.Left,rect.Bottom),
                            new CO2DVector(rect.Left+rect.Width/2,rect.Bottom),
                            new CO2DVector(rect.Right,rect.Bottom)
                        };
                            //座標変換
                            Matrix m = isLogical ? new Matrix() : canvas.GetWorldMatrix();
                            // Matrix.Multiply prepends by default, so points go through the
                            // element matrix first and then the world matrix, or through the
                            // element matrix alone when isLogical is set.
                            m.Multiply(element.Matrix);
                            CO2DVector.TransformVectors(m, pt);

                            // Because the grid is transformed point by point, a rotated or sheared
                            // element gets a slanted quadrilateral of handles, not an axis-aligned
                            // box.
                            controllerProc(canvas, pt, element);
                        }
                    });
                }
                else
                {
                    RectangleF? rect2 = null;
                    Graphics g = canvas.CreateGraphics();
                    foreach (var element in des)
                    {
                        // The group box uses GetRegion bounds directly. Those are logical
                        // coordinates, so the union box is axis-aligned in logical space.
                        RectangleF r = element.GetRegion().GetBounds(g);
                        if (!rect2.HasValue)
                        {
                            rect2 = new RectangleF(r.X, r.Y, r.Width, r.Height);
                        }
                        else
                        {
                            // RectangleF.Union grows the box to cover each element in turn.
                            rect2 = RectangleF.Union(rect2.Value, r);
                        }
                    }
                    g.Dispose();
                    if (rect2.HasValue)
                    {
                        var rect = rect2.Value;
                        //画面座標系で考えて操作点を作る
                        CO2DVector[] pt = {new CO2DVector(rect.Left, rect.Top),
                        new CO2DVector(rect.Left+rect.Width/2,rect.Top),
                        new CO2DVector(rect.Right,rect.Top),
                        new CO2DVector(rect.Left,rect.Top+rect.Height/2),
                        new CO2DVector(rect.Left+rect.Width/2,rect.Top+rect.Height/2),
                        new CO2DVector(rect.Right,rect.Top+rect.Height/2),
                        new CO2DVector(rect.Left,rect.Bottom),
                        new CO2DVector(rect.Left+rect.Width/2,rect.Bottom),
                        new CO2DVector(rect.Right,rect.Bottom)
                    };
                        // The world matrix is applied only for screen output. Logical callers get
                        // the box untouched.
                        if (!isLogical)
                        {
                            CO2DVector.TransformVectors(canvas.GetWorldMatrix(), pt);
                        }
                        // A null element tells every callback it is handling the group box. They
                        // use that to pick the box center as origin and to skip element matrices.
                        controllerProc(canvas, pt, null);
                    }
                }
            }
        }

        /// <summary>
        /// ガイド判定用に要素の範囲と基準点を取得する
        /// </summary>
        private void getGuideBounds(COGeneralCanvas canvas, CO2DVector[] pts, CODrawElement element, out float minX, out float maxX, out float minY, out float maxY, out CO2DVector translatePoint)
        {
            PointF tl = (PointF)pts[(int)ControllerType.Rotate];
            PointF tr = (PointF)pts[(int)ControllerType.TopRightScale];
            PointF br = (PointF)pts[(int)ControllerType.BottomRightScale];
            PointF bl = (PointF)pts[(int)ControllerType.BottomLeftScale];
            // Min and max over all four corners give the axis-aligned extent, even when the
            // element is rotated and its corners are out of order.
            minX = Math.Min(Math.Min(Math.Min(tl.X, tr.X), br.X), bl.X);
            maxX = Math.Max(Math.Max(Math.Max(tl.X, tr.X), br.X), bl.X);
            minY = Math.Min(Math.Min(Math.Min(tl.Y, tr.Y), br.Y), bl.Y);
            maxY = Math.Max(Math.Max(Math.Max(tl.Y, tr.Y), br.Y), bl.Y);
            // The reference point is the element's origin, or for a group the box center, which
            // the guide search already gets in logical coordinates.
            translatePoint = element != null ? element.Matrix * new CO2DVector() : pts[(int)ControllerType.Center];
        }

        /// <summary>
        /// 移動モードの時のマウスの移動量を取得する
        /// </summary>
        protected virtual Point getModeMoveMouseVolume(COGeneralCanvas canvas, bool isShiftKey)
        {
            CO2DVector mousePos = new CO2DVector((PointF)savedMouseDownEventArgs.Location);
            CO2DVector now = new CO2DVector(savedDragPoint);
            // The dead zone is 3 screen pixels between the press location and the current cursor.
            // Example: 2 px of jitter returns (0,0), and MouseUp treats it as a click.
            if (mousePos.GetDistance(now) < CAN_MOVE_QUALITY)
            {
                //移動量が僅かすぎる場合はゼロにする
                return new Point();
            }
            //ドラッグ開始時の論理座標系から移動量を考える
            CO2DVector vec = canvas.GetInversedWorldMatrix() * savedDragPoint;
            // The offset is taken in logical coordinates: the inverse world matrix applied to the
            // cursor, minus logicalDownPoint. It therefore stays correct at any zoom or scroll.
            vec = new CO2DVector(vec.X - logicalDownPoint.X, vec.Y - logicalDownPoint.Y);

            // Shift limits the move to horizontal, vertical or 45 degrees. When the smaller
            // component is over 0.6 of the larger, both take the larger magnitude with their own
            // signs; otherwise the smaller is zeroed. Example: (10,7) gives (10,10), and (10,5)
            // gives (10,0).
            if (isShiftKey && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //シフトキーのとき45度刻みで移動
                double x = Math.Abs(vec.X), y = Math.Abs(vec.Y);
                if (x > y)
                {
                    vec.Y = ((y / x) > 0.6) ? (Math.Sign(vec.Y) * x) : 0;
                }
                else
                {
                    vec.X = ((x / y) > 0.6) ? (Math.Sign(vec.X) * y) : 0;
                }
            }
            if (UseGuide)
            {
                // Guides are reset on every call and set only when a snap happens in this pass.
                this.guideHorz = null;
                this.guideVert = null;
                // ガイド処理
                var moveVec = canvas.GetInversedWorldMatrix() * savedDragPoint - logicalDownPoint;
                // The outer pass covers the selection (one element or the group box) and the inner
                // pass covers every unselected element, both in logical coordinates. The
                // comparisons use moveVec, the raw drag offset from just before, not the
                // Shift-adjusted vec.
                elementControllerProcess(canvas, (canvasLocal, pts, element) =>
                {
                    float minX, maxX, minY, maxY;
                    CO2DVector translatePoint;
                    getGuideBounds(canvas, pts, element, out minX, out maxX, out minY, out maxY, out translatePoint);

                    elementControllerProcess(canvas, (canvasOther, ptsOther, elementOther) =>
                    {
                        //対象要素以外が対象
                        if (!elementOther.IsSelected)
                        {
                            float otherMinX, otherMaxX, otherMinY, otherMaxY;
                            CO2DVector otherTranslatePoint;
                            getGuideBounds(canvas, ptsOther, elementOther, out otherMinX, out otherMaxX, out otherMinY, out otherMaxY, out otherTranslatePoint);
                            // The snap tolerance is 4 screen pixels turned into logical units with
                            // the X zoom. Example: at zoom 2 the tolerance is 2 logical units.
                            double looseness = GUIDE_SNAP_LOOSENESS / canvas.ZoomFactor.X;

                            //基準点同士が近い場合
                            if (COMathUtils.NearlyEqual(translatePoint.X + moveVec.X, otherTranslatePoint.X, looseness) &&
                                COMathUtils.NearlyEqual(translatePoint.Y + moveVec.Y, otherTranslatePoint.Y, looseness))
                            {
                                // When both reference points are within tolerance on X and Y, both
                                // axes snap and this element's edge checks are skipped. The return
                                // leaves only the inner callback, so the other elements are still
                                // compared.
                                vec.X = vec.X + (otherTranslatePoint.X - (translatePoint.X + moveVec.X));
                                this.guideHorz = (float)otherTranslatePoint.X;
                                vec.Y = vec.Y + (otherTranslatePoint.Y - (translatePoint.Y + moveVec.Y));
                                this.guideVert = (float)otherTranslatePoint.Y;
                                return;
                            }

                            // X edges are tried in order: left-left, right-right, left-right,
                            // right-left, and only the first match applies. Example: minX 100,
                            // moveVec.X 47, other minX 150: 147 is within 4 of 150, so vec.X gains
                            // 3 and guideHorz becomes 150.
                            if (COMathUtils.NearlyEqual(minX + moveVec.X, otherMinX, looseness))
                            {
                                vec.X = vec.X + (otherMinX - (minX + moveVec.X));
                                this.guideHorz = otherMinX;
                            }
                            else if (COMathUtils.NearlyEqual(maxX + moveVec.X, otherMaxX, looseness))
                            {
                                vec.X = vec.X + (otherMaxX - (maxX + moveVec.X));
                                this.guideHorz = otherMaxX;
                            }
                            else if (COMathUtils.NearlyEqual(minX + moveVec.X, otherMaxX, looseness))
                            {
                                vec.X = vec.X + (otherMaxX - (minX + moveVec.X));
                                this.guideHorz = otherMaxX;
                            }
                            else if (COMathUtils.NearlyEqual(maxX + moveVec.X, otherMinX, looseness))
                            {
                                vec.X = vec.X + (otherMinX - (maxX + moveVec.X));
                                this.guideHorz = otherMinX;
                            }

                            // Y edges follow the same order, independently of X. Each later
                            // unselected element that also matches adds its own correction and
                            // replaces the guide value.
                            if (COMathUtils.NearlyEqual(minY + moveVec.Y, otherMinY, looseness))
                            {
                                vec.Y = vec.Y + (otherMinY - (minY + moveVec.Y));
                                this.guideVert = otherMinY;
                            }
                            else if (COMathUtils.NearlyEqual(maxY + moveVec.Y, otherMaxY, looseness))
                            {
                                vec.Y = vec.Y + (otherMaxY - (maxY + moveVec.Y));
                                this.guideVert = otherMaxY;
                            }
                            else if (COMathUtils.NearlyEqual(minY + moveVec.Y, otherMaxY, looseness))
                            {
                                vec.Y = vec.Y + (otherMaxY - (minY + moveVec.Y));
                                this.guideVert = otherMaxY;
                            }
                            else if (COMathUtils.NearlyEqual(maxY + moveVec.Y, otherMinY, looseness))
                            {
                                vec.Y = vec.Y + (otherMinY - (maxY + moveVec.Y));
                                this.guideVert = otherMinY;
                            }
                        }
                    }, onlySelected: false, isLogical: true);
                }, onlySelected: true, isLogical: true);
            }
            // The result is rounded to whole logical units, so committed moves always land on
            // integer offsets.
            return Point.Round((PointF)vec);
        }

        /// <summary>
        /// 回転モードの時のマウスの移動量を取得する
        /// </summary>
        protected virtual Matrix getModeRotateMouseVolume(COGeneralCanvas canvas, out double rotDeg, bool isShiftKey)
        {
            // The callback runs at most once (one selected element or the group box), so the
            // matrix is built a single time. With nothing selected, the identity matrix and 0
            // degrees come back.
            Matrix returnMatrix = new Matrix();
            float rotateDegree = 0f;

            //移動量を得る
            elementControllerProcess(canvas, (canvasLocal, pt, element) =>
            {
                if (pt.Length < (int)ControllerType.AllCount)
                {
                    return;
                }

                //マウスの移動位置の論理位置への移動
                CO2DVector currentLogicalMousePoint = canvas.GetInversedWorldMatrix() * savedDragPoint;
                //回転中心
                CO2DVector rotateOrigin = element != null && (LocalCoordinateControl || LocalCoordinateControlOnlyRotate) ? element.Matrix * new CO2DVector() : pt[(int)ControllerType.Center];
                //中心座強制
                if (ForceCenterCoordinateControl)
                {
                    // ForceCenterCoordinateControl overrides both local flags and always rotates
                    // about the box center.
                    rotateOrigin = pt[(int)ControllerType.Center];
                }
                //x軸から見て回転後と回転前の中心点からのベクトルの差を計算
                CO2DVector saveVec = logicalDownPoint - rotateOrigin;
                // Both vectors start at the rotation origin: one to the press point in logical
                // coordinates, one to the current cursor.
                CO2DVector nextVec = currentLogicalMousePoint - rotateOrigin;

                rotateDegree = getAngleFrom(saveVec, nextVec, false);
                // The 2D cross product gives the turn direction. When it is negative, 360 is
                // subtracted from the angle getAngleFrom returned.
                if (saveVec.X * nextVec.Y - saveVec.Y * nextVec.X < 0)
                {
                    rotateDegree = rotateDegree - 360;
                }
                //シフトキーが押された場合には角度を丸める(45度単位)
                if (isShiftKey && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Snaps to 45-degree steps by rounding to the nearer multiple. For example,
                    // 100 degrees leaves a remainder of 10 and becomes 90, while 120 degrees
                    // leaves 30, which is over 22, and becomes 135. A negative angle such as -30
                    // leaves 15 and becomes -45.
                    int round = (((int)Math.Round(rotateDegree)) % 45 + 45) % 45;
                    if (round > 22)
                    {
                        rotateDegree = (int)Math.Round(rotateDegree) - round + 45;
                    }
                    else
                    {
                        rotateDegree = (int)Math.Round(rotateDegree) - round;

                    }
                }
                // Calls prepend, so a point is first shifted by minus the origin, then rotated,
                // then shifted back: a rotation about rotateOrigin.
                returnMatrix.Translate((float)rotateOrigin.X, (float)rotateOrigin.Y);
                returnMatrix.Rotate(rotateDegree);
                returnMatrix.Translate((float)-rotateOrigin.X, (float)-rotateOrigin.Y);
            }, true, isLogical: true);

            // The angle is handed out after snapping, so the event reports the same angle the
            // matrix uses.
            rotDeg = rotateDegree;
            return returnMatrix;
        }

        /// <summary>
        /// 拡大縮小モードの時のマウスの移動量を取得する
        /// </summary>
        protected virtual Matrix getModeScaleMouseVolume(COGeneralCanvas canvas, out CO2DVector scale, bool isShiftKey)
        {
            // Starts at the identity matrix and a scale of (1,1), which come back unchanged when
            // nothing is selected or the cursor hasn't moved.
            Matrix returnMatrix = new Matrix();
            CO2DVector scale2DVector = new CO2DVector(1, 1);

            elementControllerProcess(canvas, (canvasLocal, pt, element) =>
            {
                //コントローラ数が異常
                if (pt.Length < (int)ControllerType.AllCount)
                {
                    // Fewer than nine points leave the identity result.
                    return;
                }

                //マウスの移動位置の論理位置への移動
                CO2DVector currentLogicalMousePoint = canvas.GetInversedWorldMatrix() * savedDragPoint;
                //移動位置の判定
                if (COMathUtils.NearlyEqual(currentLogicalMousePoint.X, logicalDownPoint.X) && COMathUtils.NearlyEqual(currentLogicalMousePoint.Y, logicalDownPoint.Y))
                {
                    //移動なし
                    return;
                }

                //スケールのもととなる点。ここから操作点への模様が制御点からどれぐらい離れているかでスケールサイズを計算する。
                CO2DVector origin = element != null ? element.Matrix * new CO2DVector() : pt[(int)ControllerType.Center];
                //X or Y軸の拡大率を固定する
                bool isZeroScaleWidth = false, isZeroScaleHeight = false;
                // Picks the point that stays fixed. By default it is the handle opposite the
                // dragged one. The local flags keep the element origin (the box center for a
                // group), and ForceCenterCoordinateControl uses the box center. Example: dragging
                // BottomRightScale with no flags keeps the top-left corner fixed.
                switch ((int)clickedController)
                {
                    case (int)ControllerType.BottomRightScale:
                        //中心座標強制
                        if (ForceCenterCoordinateControl)
                        {
                            origin = pt[(int)ControllerType.Center];
                        }
                        else if (!LocalCoordinateControl && !LocalCoordinateControlOnlyRotate)
                        {
                            origin = pt[(int)ControllerType.Rotate];
                        }
                        break;
                    case (int)ControllerType.BottomLeftScale:
                        //中心座標強制
                        if (ForceCenterCoordinateControl)
                        {
                            origin = pt[(int)ControllerType.Center];
                        }
                        else if (!LocalCoordinateControl && !LocalCoordinateControlOnlyRotate)
                        {
                            origin = pt[(int)ControllerType.TopRightScale];
                        }
                        break;
                    case (int)ControllerType.TopRightScale:
                        //中心座標強制
                        if (ForceCenterCoordinateControl)
                        {
                            origin = pt[(int)ControllerType.Center];
                        }
                        else if (!LocalCoordinateControl && !LocalCoordinateControlOnlyRotate)
                        {
                            origin = pt[(int)ControllerType.BottomLeftScale];
                        }
                        break;
                    case (int)ControllerType.HorizontalScale:
                        //中心座標強制
                        if (ForceCenterCoordinateControl)
                        {
                            origin = pt[(int)ControllerType.Center];
                        }
                        else if (!LocalCoordinateControl && !LocalCoordinateControlOnlyRotate)
                        {
                            origin = pt[(int)ControllerType.VerticalShear];
                        }
                        // Side handles lock the other axis to 1 and turn off Shift aspect locking,
                        // since one axis can't keep a ratio.
                        isZeroScaleHeight = true;
                        isShiftKey = false;
                        break;
                    case (int)ControllerType.VerticalScale:
                        //中心座標強制
                        if (ForceCenterCoordinateControl)
                        {
                            origin = pt[(int)ControllerType.Center];
                        }
                        else if (!LocalCoordinateControl && !LocalCoordinateControlOnlyRotate)
                        {
                            origin = pt[(int)ControllerType.HorizontalShear];
                        }
                        isZeroScaleWidth = true;
                        isShiftKey = false;
                        break;
                    case (int)ControllerType.HorizontalShear:
                        //中心座標強制
                        if (ForceCenterCoordinateControl)
                        {
                            origin = pt[(int)ControllerType.Center];
                        }
                        else if (!LocalCoordinateControl && !LocalCoordinateControlOnlyRotate)
                        {
                            origin = pt[(int)ControllerType.VerticalScale];
                        }
                        isZeroScaleWidth = true;
                        isShiftKey = false;
                        break;
                    case (int)ControllerType.VerticalShear:
                        //中心座標強制
                        if (ForceCenterCoordinateControl)
                        {
                            origin = pt[(int)ControllerType.Center];
                        }
                        else if (!LocalCoordinateControl && !LocalCoordinateControlOnlyRotate)
                        {
                            origin = pt[(int)ControllerType.HorizontalScale];
                        }
                        isZeroScaleHeight = true;
                        isShiftKey = false;
                        break;
                    // This is the top-left corner when the rotate handle works as a scale handle.
                    // ForceCenterCoordinateControl isn't consulted here, so only the local flags
                    // change its fixed point.
                    case (int)ControllerType.Rotate:
                        if (!LocalCoordinateControl && !LocalCoordinateControlOnlyRotate)
                        {
                            origin = pt[(int)ControllerType.BottomRightScale];
                        }
                        break;
                    default:
                        if (!LocalCoordinateControl && !LocalCoordinateControlOnlyRotate)
                        {
                            origin = pt[(int)ControllerType.Center];
                        }
                        break;
                }

                //ガイド引力による移動位置の修正処理
                if (UseGuide)
                {
                    // Guide snapping here moves the cursor itself onto the nearest X and Y edge of
                    // each unselected element's box, within 4 screen pixels. Each later match
                    // replaces the earlier one.
                    guideHorz = guideVert = null;
                    elementControllerProcess(canvas, (canvas1, pts1, element1) =>
                    {
                        //対象要素以外が対象
                        if (!element1.IsSelected)
                        {
                            // The tolerance is divided by the X zoom so it stays 4 screen pixels
                            // at any zoom.
                            double looseness = GUIDE_SNAP_LOOSENESS / canvas.ZoomFactor.X;
                            PointF tl = (PointF)pts1[(int)ControllerType.Rotate];
                            PointF tr = (PointF)pts1[(int)ControllerType.TopRightScale];
                            PointF br = (PointF)pts1[(int)ControllerType.BottomRightScale];
                            PointF bl = (PointF)pts1[(int)ControllerType.BottomLeftScale];
                            float minimumX = Math.Min(Math.Min(Math.Min(tl.X, tr.X), br.X), bl.X);
                            float maximumX = Math.Max(Math.Max(Math.Max(tl.X, tr.X), br.X), bl.X);
                            float minimumY = Math.Min(Math.Min(Math.Min(tl.Y, tr.Y), br.Y), bl.Y);
                            float maximumY = Math.Max(Math.Max(Math.Max(tl.Y, tr.Y), br.Y), bl.Y);
                            if (COMathUtils.NearlyEqual(currentLogicalMousePoint.X, minimumX, looseness))
                            {
                                currentLogicalMousePoint.X = currentLogicalMousePoint.X + (minimumX - currentLogicalMousePoint.X);
                                this.guideHorz = minimumX;
                            }
                            else if (COMathUtils.NearlyEqual(currentLogicalMousePoint.X, maximumX, looseness))
                            {
                                currentLogicalMousePoint.X = currentLogicalMousePoint.X + (maximumX - currentLogicalMousePoint.X);
                                this.guideHorz = maximumX;
                            }
                            if (COMathUtils.NearlyEqual(currentLogicalMousePoint.Y, minimumY, looseness))
                            {
                                currentLogicalMousePoint.Y = currentLogicalMousePoint.Y + (minimumY - currentLogicalMousePoint.Y);
                                this.guideVert = minimumY;
                            }
                            else if (COMathUtils.NearlyEqual(currentLogicalMousePoint.Y, maximumY, looseness))
                            {
                                currentLogicalMousePoint.Y = currentLogicalMousePoint.Y + (maximumY - currentLogicalMousePoint.Y);
                                this.guideVert = maximumY;
                            }
                        }
                    }, onlySelected: false, isLogical: true);
                }

                //位置の判定
                CO2DVector element_anchorCenterWorld = element == null ? new CO2DVector() : pt[(int)ControllerType.Center];
                //要素の論理行列
                Matrix elementMatrixLogical = element == null ? new Matrix() : element.Matrix;
                //要素行列を除いた逆行列を作る
                Matrix elementMatrixLogicalInvert = elementMatrixLogical.Clone();
                // The inverse element matrix maps the handle, cursor and fixed point into the
                // element's own axes, so the ratios below measure along its sides even when it is
                // rotated.
                elementMatrixLogicalInvert.Invert();
                //要素座標系に落とし込んで、マウス座標系を再度考える
                CO2DVector beforePoint = elementMatrixLogicalInvert * (pt[(int)clickedController]); //移動前の座標と比較            
                // The handle position (pt of clickedController) is the reference, rather than the
                // press point. A press slightly off the handle therefore already produces a small
                // scale.
                CO2DVector currentPoint = elementMatrixLogicalInvert * currentLogicalMousePoint;
                CO2DVector anchorPoint = elementMatrixLogicalInvert * origin;
                //中心から操作点と制御点の位置ベクトルを考える
                CO2DVector beforeVec = beforePoint - anchorPoint;
                // Each scale factor is the cursor distance from the fixed point divided by the
                // handle distance. Example: fixed point (0,0), handle (100,50), cursor (150,50)
                // gives (1.5, 1).
                CO2DVector nextVec = currentPoint - anchorPoint;
                //位置ベクトルから各軸にかかるスケールを考える
                scale2DVector = new CO2DVector(isZeroScaleWidth ? 1 : (nextVec.X / beforeVec.X), isZeroScaleHeight ? 1 : (nextVec.Y / beforeVec.Y));
                //拡大率が負の値やゼロに移る前にとめる
                float mostSmall = 0.001f;
                // A factor whose magnitude falls below 0.001 is set to +0.001, so the element
                // can't collapse to zero size. Larger negative factors are kept, which mirrors the
                // element.
                if (Math.Abs(scale2DVector.X) < mostSmall)
                {
                    scale2DVector.X = mostSmall;
                }
                if (Math.Abs(scale2DVector.Y) < mostSmall)
                {
                    scale2DVector.Y = mostSmall;
                }
                // For a group with MultiElementSameAspectRatioScale, a side handle copies the
                // dragged axis into the locked one. A corner uses the smaller magnitude on both
                // axes, keeping signs. Example: (2, -1.5) becomes (1.5, -1.5).
                if (MultiElementSameAspectRatioScale && element == null)
                {
                    //複数選択要素の同アスペクト比拡大縮小が有効なとき
                    if (isZeroScaleWidth)
                    {
                        scale2DVector.X = scale2DVector.Y;
                    }
                    else if(isZeroScaleHeight){
                        scale2DVector.Y = scale2DVector.X;
                    }
                    else
                    {
                        float min = (float)Math.Min(Math.Abs(scale2DVector.X), Math.Abs(scale2DVector.Y));
                        scale2DVector.X = Math.Sign(scale2DVector.X) * min;
                        scale2DVector.Y = Math.Sign(scale2DVector.Y) * min;
                    }
                }
                else if (isShiftKey && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    //シフトキーが押されたときは拡大縮小をアスペクト比に矯正する
                    float asp = (float)Math.Min(Math.Abs(scale2DVector.X), Math.Abs(scale2DVector.Y));
                    // Shift applies the same smaller-magnitude rule to single elements and groups,
                    // but only for corner handles, since side handles cleared isShiftKey.
                    scale2DVector.X = Math.Sign(scale2DVector.X) * asp;
                    scale2DVector.Y = Math.Sign(scale2DVector.Y) * asp;
                }
                
                if (element != null && LocalCoordinateControl)
                {
                    // Calls prepend, so a point goes through the inverse element matrix, then the
                    // scale, then the element matrix: a scale along the element's axes about its
                    // origin.
                    returnMatrix.Multiply(elementMatrixLogical);
                    returnMatrix.Scale((float)scale2DVector.X, (float)scale2DVector.Y);
                    returnMatrix.Multiply(elementMatrixLogicalInvert);
                }
                else
                {
                    // pos is the center of the element's own box in local space, and stays zero
                    // for a group.
                    PointF pos = new PointF();
                    if (element != null)
                    {
                        //ローカル座標の中心状
                        Region region = element.GetRegionProcess();
                        //要素の占有する論理矩形を得る
                        Graphics tempGrfx = canvas.CreateGraphics();
                        RectangleF rect = region.GetBounds(tempGrfx);
                        tempGrfx.Dispose();
                        pos.X = rect.Left + rect.Width / 2;
                        pos.Y = rect.Top + rect.Height / 2;
                    }
                    // Read from the last call up: shift so that origin lands on the box center,
                    // map into local space, scale about pos, map back, then shift back. The net
                    // effect is a scale along the element's axes that keeps origin fixed. For a
                    // group this reduces to a scale about origin in logical axes.
                    returnMatrix.Translate((float)(origin.X - element_anchorCenterWorld.X), (float)(origin.Y - element_anchorCenterWorld.Y));
                    returnMatrix.Multiply(elementMatrixLogical);
                    returnMatrix.Translate(pos.X, pos.Y);
                    returnMatrix.Scale((float)scale2DVector.X, (float)scale2DVector.Y);
                    returnMatrix.Translate(-pos.X, -pos.Y);
                    returnMatrix.Multiply(elementMatrixLogicalInvert);
                    returnMatrix.Translate((float)(element_anchorCenterWorld.X - origin.X), (float)(element_anchorCenterWorld.Y - origin.Y));
                }
            }, true, isLogical: true);

            // The factor goes out after clamping and aspect locking, so the event matches the
            // matrix.
            scale = scale2DVector;
            return returnMatrix;
        }

        /// <summary>
        /// 変形モードの時のマウスの移動量を取得する
        /// </summary>
        protected virtual Matrix getModeShearMouseVolume(COGeneralCanvas canvas, out CO2DVector shear, bool isShiftKey)
        {
            // Unlike the rotate and scale helpers, this one calls elementControllerProcess in
            // screen coordinates. The handle points are therefore mapped back through the inverse
            // world matrix below.
            Matrix returnMatrix = new Matrix();
            CO2DVector shearVec = new CO2DVector();

            //移動位置を得る
            elementControllerProcess(canvas, (canvasLocal, pt, element) =>
            {
                //コントローラ数が異常
                if (pt.Length < (int)ControllerType.AllCount)
                {
                    // Fewer than nine points leave the identity matrix and zero shear.
                    return;
                }
                CO2DVector element_anchorCenterWorld;

                //変形向きの設定
                bool isHorizontal = true;
                // The top handle shears horizontally about the bottom-middle point. The left
                // handle shears vertically about the right-middle point. The opposite edge stays
                // fixed in both cases.
                switch ((int)clickedController)
                {
                    case (int)ControllerType.HorizontalShear:
                        element_anchorCenterWorld = pt[(int)ControllerType.VerticalScale];
                        isHorizontal = false;
                        break;
                    case (int)ControllerType.VerticalShear:
                        element_anchorCenterWorld = pt[(int)ControllerType.HorizontalScale];
                        isHorizontal = true;
                        break;
                    default:
                        element_anchorCenterWorld = pt[(int)ControllerType.Center];
                        break;
                }

                //マウスの移動位置の論理位置への移動
                CO2DVector currentLogicalMousePoint = canvas.GetInversedWorldMatrix() * savedDragPoint;
                // The fixed point and, below, the box center are converted from screen to logical
                // coordinates to match currentLogicalMousePoint.
                CO2DVector element_anchorCenterWorld_Logical = canvas.GetInversedWorldMatrix() * element_anchorCenterWorld;
                //要素の中心(論理座標)
                CO2DVector elementCenterLogical = element == null ? new CO2DVector() : canvas.GetInversedWorldMatrix() * pt[(int)ControllerType.Center];

                //要素の論理行列
                Matrix elementMatrixLogical = element == null ? new Matrix() : element.Matrix;
                //要素行列を除いた逆行列を作る
                Matrix elementMatrixLogicalInvert = elementMatrixLogical.Clone();
                // Working in the element's own axes keeps the shear aligned with its edges when it
                // is rotated.
                elementMatrixLogicalInvert.Invert();
                //要素座標系に落とし込んで、マウス座標系を再度考える
                CO2DVector beforePoint = elementMatrixLogicalInvert * logicalDownPoint; //移動前の座標と比較            
                CO2DVector currentPoint = elementMatrixLogicalInvert * currentLogicalMousePoint;
                CO2DVector anchorPoint = elementMatrixLogicalInvert * element_anchorCenterWorld_Logical;
                //中心から操作点と制御点の位置ベクトルを考える
                CO2DVector beforeVec = beforePoint - anchorPoint;
                // nextVec takes the cursor on the shear axis and keeps the press coordinate on the
                // other. The angle between the press vector and nextVec is then the tilt of the
                // dragged edge.
                CO2DVector nextVec = new CO2DVector((isHorizontal ? beforePoint.X : currentPoint.X) - anchorPoint.X, (isHorizontal ? currentPoint.Y : beforePoint.Y) - anchorPoint.Y);
                //矢印方向にある位置ベクトルから傾きを考える
                float asRad = getAngleFrom(beforeVec, nextVec, true);

                //シフトキーが押された場合には角度を丸める(15度単位)
                if (isShiftKey && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Shift rounds the tilt to 15-degree steps, rounding up when the remainder is
                    // over 7. Example: 37 becomes 30 and 38 becomes 45.
                    double deg = asRad * 180 / Math.PI;
                    int round = ((int)Math.Round(deg)) % 15;
                    if (round > 7)
                    {
                        deg = (int)Math.Round(deg) - round + 15;
                    }
                    else
                    {
                        deg = (int)Math.Round(deg) - round;
                    }
                    asRad = (float)(deg * Math.PI / 180);
                }
                //ゼロ回避
                if (Math.Abs(Math.Cos(asRad)) < 0.001f)
                {
                    // Near 90 degrees the tangent grows without bound, so the angle is replaced by
                    // 75 degrees with the sine's sign.
                    asRad = (float)(Math.Sign(Math.Sin(asRad)) * 75 * Math.PI / 180);
                }
                //角度から歪ませる
                float tan = (float)Math.Tan(asRad);
                //中心位置取得
                PointF pos = new PointF();
                if (element != null)
                {
                    //ローカル座標の中心状
                    Region region = element.GetRegionProcess();
                    //要素の占有する論理矩形を得る
                    Graphics tempGrfx = canvas.CreateGraphics();
                    RectangleF rect = region.GetBounds(tempGrfx);
                    tempGrfx.Dispose();
                    // pos is the center of the element's own box, the point the shear is applied
                    // about in local space. It stays zero for a group.
                    pos.X = rect.Left + rect.Width / 2;
                    pos.Y = rect.Top + rect.Height / 2;
                }

                //アフィン変換Tmatrix
                shearVec = isHorizontal ? new CO2DVector(0, tan) : new CO2DVector(-tan, 0);
                //行列に登録   
                returnMatrix.Translate((float)(element_anchorCenterWorld_Logical.X - elementCenterLogical.X), (float)(element_anchorCenterWorld_Logical.Y - elementCenterLogical.Y));
                // Built like the scale matrix. The calls prepend, so a point is shifted from the
                // fixed point onto the box center, mapped into local space, and sheared about pos.
                // It is then mapped back and shifted back, so the fixed edge stays in place.
                returnMatrix.Multiply(elementMatrixLogical);
                returnMatrix.Translate(pos.X, pos.Y);
                returnMatrix.Shear((float)shearVec.X, (float)shearVec.Y);
                returnMatrix.Translate(-pos.X, -pos.Y);
                returnMatrix.Multiply(elementMatrixLogicalInvert);
                returnMatrix.Translate((float)(elementCenterLogical.X - element_anchorCenterWorld_Logical.X), (float)(elementCenterLogical.Y - element_anchorCenterWorld_Logical.Y));

            }, true);

            // The shear is reported as (0, tan) for the left handle and (-tan, 0) for the top
            // handle. Example: a 30 degree tilt gives a magnitude of about 0.577.
            shear = shearVec;
            return returnMatrix;
        }

        /// <summary>
        /// マウスドラッグがキャンバスの外側に出ている時に外側にパンニングする
        /// </summary>
        protected virtual bool processMouseDragScreenOutside(COGeneralCanvas canvas, Point mousePosition, int sft)
        {
            // Returns false while the point is inside the client area. Otherwise it scrolls toward
            // the side the point has left and returns true.
            if ( canvas.ClientRectangle.Contains(mousePosition))
            {
                return false;
            }
            Point mousePt = mousePosition;
            Point offset = Point.Empty;
            // horizontal
            if (mousePt.X < canvas.ClientRectangle.Left)
            {
                // The overshoot is divided by 2 to the power sft using an arithmetic shift, which
                // rounds toward negative infinity. Example: 40 px past the right edge with sft 2
                // scrolls 10 px.
                offset.X = (mousePt.X - canvas.ClientRectangle.Left) >> sft;
            }
            else if (mousePt.X > canvas.ClientRectangle.Right)
            {
                offset.X = (mousePt.X - canvas.ClientRectangle.Right) >> sft;
            }
            // vertical
            if (mousePt.Y < canvas.ClientRectangle.Top)
            {
                offset.Y = (mousePt.Y - canvas.ClientRectangle.Top) >> sft;
            }
            else if (mousePt.Y > canvas.ClientRectangle.Bottom)
            {
                offset.Y = (mousePt.Y - canvas.ClientRectangle.Bottom) >> sft;
            }
            // The negated AutoScrollPosition gives the positive offset the setter expects, and the
            // overshoot is added to it. Each call scrolls one step, so the caller repeats it while
            // the drag stays outside.
            canvas.AutoScrollPosition = new Point(-canvas.AutoScrollPosition.X + offset.X,
                        -canvas.AutoScrollPosition.Y + offset.Y);
            return true;
        }
    }
}
