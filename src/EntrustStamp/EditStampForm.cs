/*
 * Shows a stamp at twice the preview size in an editable canvas, and GetTransforms reads back each
 * draw element's transform. The constructor builds the elements through
 * MainForm.Form.BuildDrawElement, so the main form must already exist before this dialog is
 * created. GetTransforms then splits each element's matrix into translation, rotation, shear and
 * scale.
 */
using DalvaNo.COMath;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EntrustStamp
{
    /// <summary>
    /// 詳細編集: 印鑑の各要素を移動・回転・拡縮し、その変形を返すダイアログ
    /// </summary>
    public class EditStampForm : Form
    {
        protected StampCanvas stampCanvas;

        public EditStampForm(StampEntityBase stamp)
        {
            Text = "詳細編集";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // Leaves an 8-pixel margin around the doubled canvas and 48 pixels below it for the
            // buttons, which sit 40 pixels above the bottom edge and 8 pixels apart.
            ClientSize = new Size(EasyMakeForm.PreviewWidth * 2 + 16, EasyMakeForm.PreviewHeight * 2 + 56);
            stampCanvas = new StampCanvas
            {
                Location = new Point(8, 8),
                Size = new Size(EasyMakeForm.PreviewWidth * 2, EasyMakeForm.PreviewHeight * 2),
                BackColor = Color.White,
                BorderStyle = BorderStyle.FixedSingle,
                ZoomFactor = new CO2DVector(2, 2),
                EditMode = true,
            };
            stampCanvas.Paint += (o, e) => { MainForm.DrawChecker(e.Graphics, stampCanvas.Width, stampCanvas.Height, EasyMakeForm.CHECKER_EDGE, 0, 0); };
            // Passes false for random paste, whatever the main form's IsRandomPaste setting is.
            stampCanvas.SetDrawItems(MainForm.Form.BuildDrawElement(stamp, false));
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(ClientSize.Width - 184, ClientSize.Height - 40), Size = new Size(84, 32) };
            var cancelButton = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(ClientSize.Width - 92, ClientSize.Height - 40), Size = new Size(84, 32) };
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { stampCanvas, okButton, cancelButton });
        }

        /// <summary> 描画要素ごとの変形（BuildDrawItemsの順） </summary>
        public List<StampEntityBase.StampTransform> GetTransforms()
        {
            var transforms = new List<StampEntityBase.StampTransform>();
            stampCanvas.DrawElements.ForEach(de =>
            {
                // Each element adds exactly one entry, so the list has as many entries as the
                // canvas has elements, in the same order.
                de.DecomposeMatrix(out CO2DVector translation, out float rotateDegree, out float shearX, out CO2DVector scale);
                transforms.Add(new StampEntityBase.StampTransform { Translation = translation, RotateDegree = rotateDegree, ShearX = shearX, Scale = scale });
            });
            return transforms;
        }
    }
}
