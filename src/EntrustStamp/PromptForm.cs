/*
 * Builds a fixed-size notice dialog with one message label and an OK button, without minimize or
 * maximize boxes. The OK button returns DialogResult.OK and is also the accept button, so Enter
 * closes the dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EntrustStamp
{
    /// <summary>
    /// 選べない印鑑の種類が選ばれたときに表示するダイアログ
    /// </summary>
    public class PromptForm : Form
    {
        public PromptForm()
        {
            Text = "お知らせ";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 120);
            var messageLabel = new Label
            {
                Text = "この種類の印鑑はこの版ではご利用いただけません。",
                Location = new Point(16, 16),
                Size = new Size(328, 48),
            };
            // Placed 16 pixels from the right edge of the 360-pixel-wide client area.
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(268, 76), Size = new Size(76, 30) };
            AcceptButton = okButton;
            Controls.AddRange(new Control[] { messageLabel, okButton });
        }
    }
}
