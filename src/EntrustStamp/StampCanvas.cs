using DalvaNo.VelteTia;
using System.Collections.Generic;

namespace EntrustStamp
{
    /// <summary>
    /// 印鑑の描画要素を表示するキャンバス。編集モードでは選択ツールで要素を移動・回転・拡縮できる
    /// </summary>
    public class StampCanvas : COGeneralCanvas
    {
        protected CODrawToolSelect drawToolSelect = new CODrawToolSelect();

        public StampCanvas() : base()
        {
            AddDrawTool(drawToolSelect);
        }

        /// <summary> 編集モード </summary>
        public bool EditMode
        {
            get { return CurrentDrawTool == drawToolSelect; }
            set
            {
                currentDrawTool = value ? drawToolSelect : null;
                Invalidate();
            }
        }

        /// <summary> 表示する描画要素を入れ替える </summary>
        public void SetDrawItems(List<CODrawElement> drawItems)
        {
            drawElements.Clear();
            drawElements.AddRange(drawItems);
            Invalidate();
        }
    }
}
