/*
 * A drawable item that pairs a GDI+ matrix with delegates describing its shape, and draws or
 * hit-tests that shape through the matrix. Each paint method saves the Graphics transform,
 * prepends the element's matrix, calls the matching delegate in element-local coordinates, then
 * restores the transform; GetRegion moves the delegate's region the same way. Flags gate selection
 * and visibility. DecomposeMatrix and SetTransform convert between the matrix and translation,
 * rotation, shear and scale values, and Clone copies the element with a matrix of its own.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DalvaNo.COMath;

namespace DalvaNo.VelteTia
{
    /// <summary>
    /// 描画要素です
    /// </summary>
    public class CODrawElement
    {
        #region プロパティ

        /// <summary>
        /// 描画要素が持つ行列を取得、設定します
        /// </summary>
        public Matrix Matrix
        {
            get { return matrix; }
            set
            {
                // The given instance is stored as is, so later changes to that Matrix object also
                // move the element.
                matrix = value;
            }
        }

        #region フラグ

        /// <summary>
        /// 描画要素は選択可能かどうかを取得、設定します
        /// </summary>
        public bool IsSelectable
        {
            get { return isSelectable; }
            set { isSelectable = value; }
        }

        /// <summary>
        /// 描画要素が選択されているかどうかを取得します
        /// </summary>
        public bool IsSelected
        {
            // Read-only here; Select is what changes it.
            get { return isSelected; }
        }

        /// <summary>
        /// 描画要素が表示状態にあるかどうかを取得、設定します
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// 描画要素を移動可能かどうか
        /// </summary>
        public bool IsMovable
        {
            get { return isMovable; }
            set { isMovable = value; }
        }

        /// <summary>
        /// 描画要素を変形可能かどうか
        /// </summary>
        public bool IsTransformable
        {
            get { return isTransformable; }
            set { isTransformable = value; }
        }

        #endregion フラグ

        /// <summary>
        /// Tagを取得、設定します
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// デフォルト描画プロセスを取得、設定します
        /// </summary>
        public Action<Graphics> PaintProcess
        {
            get { return paintProcess; }
            set { paintProcess = value; }
        }

        /// <summary>
        /// 選択時描画プロセスを取得、設定します
        /// </summary>
        public Action<Graphics> SelectPaintProcess
        {
            get { return selectPaintProcess; }
            set { selectPaintProcess = value; }
        }

        /// <summary>
        /// 移動中描画プロセスを取得、設定します
        /// </summary>
        public Action<Graphics> MovingPaintProcess
        {
            get { return movingPaintProcess; }
            set { movingPaintProcess = value; }
        }

        /// <summary>
        /// 当たり判定領域取得プロセスを取得、設定します
        /// </summary>
        public Func<Region> GetRegionProcess
        {
            get { return getRegionProcess; }
            set { getRegionProcess = value; }
        }

        /// <summary>
        /// 半透明描画プロセスを取得、設定します
        /// </summary>
        public Action<Graphics, float> TransparentPaintProcess
        {
            get { return transparentPaintProcess; }
            set { transparentPaintProcess = value; }
        }

        #endregion プロパティ

        #region CODrawElement固有実装

        #region メンバー変数

        /// <summary>
        /// 描画要素が持つ行列を取得、設定します
        /// </summary>
        protected Matrix matrix = new Matrix();

        #region フラグ

        /// <summary>
        /// 
        /// </summary>
        protected bool isSelectable = true;

        /// <summary>
        /// 
        /// </summary>
        protected bool isSelected;

        /// <summary>
        /// 
        /// </summary>
        protected bool visible = true;

        /// <summary>
        /// 
        /// </summary>
        protected bool isMovable = true;

        /// <summary>
        /// 
        /// </summary>
        protected bool isTransformable = true;

        #endregion フラグ

        /// <summary>
        /// 
        /// </summary>
        protected object tag;

        #region ペイント系プロセス

        /// <summary>
        /// 
        /// </summary>
        protected Action<Graphics> paintProcess;

        /// <summary>
        /// 
        /// </summary>
        protected Action<Graphics> selectPaintProcess;

        /// <summary>
        /// 
        /// </summary>
        protected Action<Graphics> movingPaintProcess;

        /// <summary>
        /// 
        /// </summary>
        protected Func<Region> getRegionProcess;

        /// <summary>
        /// 
        /// </summary>
        protected Action<Graphics, float> transparentPaintProcess;
        #endregion ペイント系プロセス

        #endregion メンバー変数

        #region コンストラクタ

        /// <summary>
        /// 
        /// </summary>
        public CODrawElement()
        {
        }

        #endregion コンストラクタ

        #region 外部オーバーライドメソッド

        /// <summary>
        /// Cloneを実装します。
        /// </summary>
        public CODrawElement Clone()
        {
            // The matrix is cloned so the copy can be moved on its own, while tag and every
            // delegate are shared, so a copy paints with whatever the original's delegates
            // capture.
            return new CODrawElement()
            {
                matrix = matrix.Clone(),
                isSelectable = isSelectable,
                isSelected = isSelected,
                visible = visible,
                isMovable = isMovable,
                isTransformable = isTransformable,
                tag = tag,
                paintProcess = paintProcess,
                selectPaintProcess = selectPaintProcess,
                movingPaintProcess = movingPaintProcess,
                getRegionProcess = getRegionProcess,
                transparentPaintProcess = transparentPaintProcess
            };
        }

        /// <summary>
        /// Visible = true;
        /// </summary>
        public virtual void Show()
        {
            visible = true;
        }

        /// <summary>
        /// Visible = false;
        /// </summary>
        public virtual void Hide()
        {
            visible = false;
        }

        /// <summary>
        /// Matrixを成分分解し、各値を取得します
        /// </summary>
        /// <param name="translate">平行移動成分を出力</param>
        /// <param name="rotateDegree">回転成分（度数法）を出力</param>
        /// <param name="shearX">傾斜成分を出力</param>
        /// <param name="scale">拡大縮小成分を出力</param>
        public virtual void DecomposeMatrix(out CO2DVector translate,
            out float rotateDegree, out float shearX, out CO2DVector scale)
        {
            translate = new CO2DVector(Matrix.OffsetX, Matrix.OffsetY);

            // GDI+ Elements are m11, m12, m21, m22, dx, dy, and the rotation comes from the first
            // row, in (-180, 180]. Example: a pure 90° rotation has elements (0, 1, -1, 0), giving
            // atan2(1, 0) = 90°, scaleX = m12/sin = 1, scaleY = det/scaleX = 1 and shearX =
            // (m22/scaleY - cos)/sin = 0.
            double radian = Math.Atan2(Matrix.Elements[1], Matrix.Elements[0]);
            rotateDegree = (float)(radian * 180.0 / Math.PI);

            double cosTheta = Math.Cos(radian);
            double sinTheta = Math.Sin(radian);

            // The larger in size of cos or sin is divided by, to avoid dividing by a value near
            // zero at angles near ±90° or 180°.
            double scaleX = (Math.Abs(cosTheta) > Math.Abs(sinTheta)) ? Matrix.Elements[0] / cosTheta : Matrix.Elements[1] / sinTheta;
            // Rotation and shear each have determinant 1, so the determinant equals scaleX times
            // scaleY; dividing by scaleX leaves scaleY with its sign, and a mirrored matrix gives
            // a negative value.
            double scaleY = (Matrix.Elements[0] * Matrix.Elements[3] - Matrix.Elements[1] * Matrix.Elements[2]) / scaleX;
            scale = new CO2DVector((float)scaleX, (float)scaleY);

            // Once both scales are known, the shear is solved from the second row.
            shearX = (Math.Abs(cosTheta) > Math.Abs(sinTheta)) ?
                (float)((Matrix.Elements[2] / scaleY + sinTheta) / cosTheta) : (float)((Matrix.Elements[3] / scaleY - cosTheta) / sinTheta);
        }

        /// <summary>
        /// 各値から、Matrixを構築します
        /// </summary>
        /// <param name="translate">平行移動成分</param>
        /// <param name="rotateDegree">回転成分（度数法）</param>
        /// <param name="shear">傾斜成分</param>
        /// <param name="scale">拡大縮小成分</param>
        public virtual void SetTransform(CO2DVector translate, float rotateDegree, CO2DVector shear, CO2DVector scale)
        {
            Matrix matrix = new Matrix();

            // GDI+ prepends each call by default, so points are scaled first, then sheared,
            // rotated and finally translated, and the translation stays the matrix's plain offset.
            matrix.Translate((float)translate.X, (float)translate.Y);

            matrix.Rotate(rotateDegree);

            matrix.Shear((float)shear.X, (float)shear.Y);

            matrix.Scale((float)scale.X, (float)scale.Y);

            Matrix = matrix;
        }

        /// <summary>
        /// Selectを実装します。b = trueなら選択状態にします
        /// </summary>
        /// <param name="b"></param>
        public virtual void Select(bool b)
        {
            // On an unselectable element even Select(false) is ignored, so a selection made before
            // IsSelectable was cleared stays.
            if (!IsSelectable)
            {
                return;
            }

            isSelected = b;
        }

        /// <summary>
        /// Paintを実装します。Matrixを適用した点を基準とした形状を描きます
        /// </summary>
        /// <param name="grfx"></param>
        public virtual void Paint(Graphics grfx)
        {
            if (!visible)
            {
                return;
            }

            Matrix saved = grfx.Transform;
            // MultiplyTransform prepends by default, so the element matrix acts before the current
            // transform and the delegate draws around the element's own origin.
            grfx.MultiplyTransform(Matrix);

            // The selected state uses SelectPaintProcess and the other state PaintProcess; if the
            // delegate for the current state is missing, nothing is drawn and there is no fallback
            // to the other.
            if (!isSelected && PaintProcess != null)
            {
                PaintProcess(grfx);
            }
            else if (isSelected && SelectPaintProcess != null)
            {
                SelectPaintProcess(grfx);
            }

            // Restoring the saved transform keeps the element's matrix out of whatever is drawn
            // next.
            grfx.Transform = saved;
        }

        /// <summary>
        /// TransformingPaintを実装します。移動中の行列とMatrixを
        /// 適用した点を基準とした形状を描きます
        /// </summary>
        /// <param name="grfx">Graphics</param>
        /// <param name="matrix">移動中の描画に関する行列</param>
        public virtual void TransformingPaint(Graphics grfx, Matrix matrix)
        {
            // Unlike Paint, this ignores Visible and the selected state. The moving matrix is
            // prepended first and the element matrix second, so a point goes through the element
            // matrix, then the moving matrix, then the existing transform.
            if (MovingPaintProcess != null)
            {
                Matrix saved = grfx.Transform;
                grfx.MultiplyTransform(matrix);
                grfx.MultiplyTransform(Matrix);

                MovingPaintProcess(grfx);

                grfx.Transform = saved;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="grfx"></param>
        /// <param name="transparency"></param>
        public virtual void TransparentPaint(Graphics grfx, float transparency)
        {
            // Visibility is checked only once a delegate exists; transparency is passed to the
            // delegate unchanged, and its meaning is left to the delegate.
            if (TransparentPaintProcess != null)
            {
                if (!visible)
                {
                    return;
                }

                Matrix saved = grfx.Transform;
                grfx.MultiplyTransform(Matrix);

                TransparentPaintProcess(grfx, transparency);

                grfx.Transform = saved;
            }
        }

        /// <summary>
        /// GetRegionを実装します
        /// </summary>
        /// <returns>領域</returns>
        public virtual Region GetRegion()
        {
            // The parameterless Region is infinite in GDI+, so an element without GetRegionProcess
            // returns a region covering every point.
            Region region = new Region();

            if (GetRegionProcess != null)
            {
                // The placeholder is disposed before it is replaced; the delegate's region is
                // moved in place by the element matrix into the space the element is painted in,
                // and the caller owns the result.
                region.Dispose();
                region = GetRegionProcess();
                region.Transform(Matrix);
            }

            return region;
        }

        #endregion 外部オーバーライドメソッド

        #endregion CODrawElement固有実装
    }
}
