/*
 * Runs the main window. At startup it loads saved stamps from XML files and lists them in a
 * thumbnail canvas. It creates new stamps through EasyMakeForm and deletes the selected one
 * together with its file. The static Form property points at this instance, so other dialogs can
 * reach BuildDrawElement and the drawing helpers. While the tray icon is visible, minimizing hides
 * the window to the tray. The tray menu, a left click or a Program.WM_NORMALIZE message brings it
 * back through normalize.
 */
using DalvaNo.VelteTia;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace EntrustStamp
{
    /// <summary>
    /// メインウィンドウ: 登録済みの印鑑を一覧し、新規作成・削除・ドラッグでの貼り付けを行う
    /// </summary>
    public class MainForm : Form
    {
        /// <summary> ドラッグ時にEMFを書き出すフォルダ </summary>
        public static string TEMP_FOLDER_PATH = Path.Combine(Path.GetTempPath(), "EntrustStamp");
        /// <summary> 登録印鑑を保存するフォルダ </summary>
        protected static string STAMP_FOLDER_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EntrustStamp", "Stamps");
        /// <summary> 登録キャンバスのグリッド線の色 </summary>
        public static Color REGIST_CANVAS_GRID_LINE_COLOR = Color.FromArgb(234, 234, 234);

        /// <summary> 唯一のメインフォーム </summary>
        public static MainForm Form { get; private set; }

        protected List<StampEntityBase> stampEntities = new List<StampEntityBase>();
        protected RegisterdStampsCanvas registerdStampsCanvas;
        protected Button newStampButton;
        protected Button deleteStampButton;
        protected CheckBox randomPasteCheckBox;
        protected NotifyIcon notifyIcon;
        protected bool normalizing = false;

        public IEnumerable<StampEntityBase> StampEntities => stampEntities;

        /// <summary> タスクトレイに常駐できるかどうか </summary>
        public bool IsResidentable => notifyIcon.Visible;

        /// <summary> ランダム押印(かすれ・にじみ)を行うかどうか </summary>
        public bool IsRandomPaste => randomPasteCheckBox.Checked;

        public MainForm()
        {
            // Set first, so that code which runs later through MainForm.Form, such as
            // EditStampForm, finds this instance.
            Form = this;
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(TEMP_FOLDER_PATH);

            AssemblyTitleAttribute asmTitle = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
            // The window title and the tray tooltip both come from the assembly's title attribute.
            Text = asmTitle.Title;
            Icon = Properties.Resources.icon;
            Font = new Font("メイリオ", 9f);
            ClientSize = new Size(600, 460);

            newStampButton = new Button { Text = "新しい印鑑を作成", Location = new Point(8, 8), Size = new Size(160, 32) };
            deleteStampButton = new Button { Text = "削除", Location = new Point(176, 8), Size = new Size(80, 32) };
            randomPasteCheckBox = new CheckBox { Text = "ランダム押印", Location = new Point(272, 12), AutoSize = true };
            registerdStampsCanvas = new RegisterdStampsCanvas
            {
                Location = new Point(0, 48),
                Size = new Size(600, 412),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                BackColor = Color.White,
                AutoScroll = true,
                HasTransformController = false,
                LeftMargin = 10,
                RightMargin = 10,
                TopMargin = 10,
                BottomMargin = 10,
                ElementWidth = 128,
                ElementInterval = 10,
                SelectedThumbnailFrameColor = Color.FromArgb(160, 46, 46),
            };
            Controls.AddRange(new Control[] { newStampButton, deleteStampButton, randomPasteCheckBox, registerdStampsCanvas });

            newStampButton.Click += (o, e) => { newStamp(); };
            deleteStampButton.Click += (o, e) => { deleteStamp(getSelectedStamp()); };
            // Each selection change re-evaluates whether Delete can be pressed.
            registerdStampsCanvas.SelchangeElements += (o, e) => { UpdateControls(); };

            //タスクトレイ
            var trayMenu = new ContextMenuStrip();
            trayMenu.Items.Add("開く", null, (o, e) => { normalize(); });
            // Hiding the icon first makes IsResidentable false, so OnResize no longer sends the
            // window to the tray.
            trayMenu.Items.Add("終了", null, (o, e) => { notifyIcon.Visible = false; Application.Exit(); });
            notifyIcon = new NotifyIcon { Icon = Icon, Text = Text, ContextMenuStrip = trayMenu, Visible = true };
            notifyIcon.MouseClick += (o, e) => { if (e.Button == MouseButtons.Left) normalize(); };
            FormClosed += (o, e) => { notifyIcon.Visible = false; };

            loadStamps();
            registerdStampsCanvas.RefreshCanvas();
        }

        /// <summary>
        /// 印鑑を描画要素にする（文字は矩形に合わせたフォントで作る）
        /// </summary>
        public List<CODrawElement> BuildDrawElement(StampEntityBase stamp, bool isRandomPaste)
        {
            // Passes convertFont as the font-building callback to the stamp's own BuildDrawItems.
            return stamp.BuildDrawItems(convertFont, isRandomPaste);
        }

        /// <summary>
        /// 文字列が矩形いっぱいに収まるフォントを作る。ratioは百分率。
        /// </summary>
        protected static Font convertFont(Graphics g, string str, RectangleF rect, string fontName, FontStyle fontStyle, int ratio)
        {
            FontFamily family;
            // An unknown font name makes FontFamily throw ArgumentException, and the generic sans
            // serif family is used instead.
            try
            {
                family = new FontFamily(fontName);
            }
            catch (ArgumentException)
            {
                family = FontFamily.GenericSansSerif;
            }
            // Falls back to the rectangle height when the string has no measurable outline, such
            // as a blank string.
            float size = rect.Height;
            using (var gp = new System.Drawing.Drawing2D.GraphicsPath())
            {
                // The text is laid out at a reference size of 100, so the fitting size is 100
                // times the smaller of the width and height ratios.
                gp.AddString(str, family, (int)fontStyle, 100f, new PointF(0, 0), StringFormat.GenericDefault);
                RectangleF bounds = gp.GetBounds();
                if (bounds.Width > 0 && bounds.Height > 0)
                {
                    // For a 200 by 50 rectangle and bounds of 400 by 120, the ratios are 0.5 and
                    // about 0.417. The smaller one wins, so the size becomes about 41.7, and with
                    // ratio 90 the next step gives 37.5.
                    size = 100f * Math.Min(rect.Width / bounds.Width, rect.Height / bounds.Height);
                }
            }
            size = size * ratio / 100f;
            // A zero or negative size, for example from ratio 0, is raised to 1 because Font
            // rejects sizes that are not positive.
            return new Font(family, size > 0 ? size : 1f, fontStyle, GraphicsUnit.Point);
        }

        /// <summary> ボタンの活性状態を登録・選択状態にあわせる </summary>
        public void UpdateControls()
        {
            deleteStampButton.Enabled = getSelectedStamp() != null;
        }

        /// <summary> コントロールのDPIと96の比を得る </summary>
        public static void GetDPIRatio(Control control, out float widthRatio, out float heightRatio)
        {
            using (Graphics g = control.CreateGraphics())
            {
                // At 144 DPI this gives 1.5, and at 96 DPI it gives 1.
                widthRatio = g.DpiX / 96f;
                heightRatio = g.DpiY / 96f;
            }
        }

        /// <summary> edge四方のマス目で市松模様を描く </summary>
        public static void DrawChecker(Graphics g, int width, int height, int edge, int x, int y)
        {
            // The white fill forms the light squares, so only every other square is then painted
            // gray.
            g.FillRectangle(Brushes.White, x, y, width, height);
            for (int iy = 0; iy * edge < height; iy++)
            {
                // Each row starts at column 0 or 1 by parity, which offsets the pattern. With edge
                // 8, width 20 and height 16, row 0 paints columns 0 and 2, the second only 4
                // pixels wide, and row 1 paints column 1.
                for (int ix = (iy & 1); ix * edge < width; ix += 2)
                {
                    // Math.Min trims the last row and column so no square extends past width or
                    // height.
                    g.FillRectangle(Brushes.LightGray, x + ix * edge, y + iy * edge, Math.Min(edge, width - ix * edge), Math.Min(edge, height - iy * edge));
                }
            }
        }

        protected StampEntityBase getSelectedStamp()
        {
            // Returns the first selected element whose Tag is a stamp, or null when there is none.
            return registerdStampsCanvas.GetSelectedDrawElement().Select(de => de.Tag as StampEntityBase).FirstOrDefault(se => se != null);
        }

        protected void newStamp()
        {
            using (var form = new EasyMakeForm { StartPosition = FormStartPosition.CenterScreen })
            {
                // Nothing is added when the dialog is cancelled or produced no stamp.
                if (form.ShowDialog(this) != DialogResult.OK || form.CurrentStampEntity == null) return;
                stampEntities.Add(form.CurrentStampEntity);
                // Saving assigns the stamp's file path, which deleteStamp later relies on.
                saveStamp(form.CurrentStampEntity);
                registerdStampsCanvas.RefreshCanvas(form.CurrentStampEntity);
            }
        }

        protected void deleteStamp(StampEntityBase stamp)
        {
            // A null selection is ignored.
            if (stamp == null) return;
            stampEntities.Remove(stamp);
            // The existence check lets a stamp without a saved file leave the list without an
            // error.
            if (File.Exists(stamp.RelatedFilePath)) File.Delete(stamp.RelatedFilePath);
            registerdStampsCanvas.RefreshCanvas();
        }

        /// <summary> 印鑑を1ファイルのXMLとして保存する </summary>
        protected void saveStamp(StampEntityBase stamp)
        {
            Directory.CreateDirectory(STAMP_FOLDER_PATH);
            // RelatedFilePath must be non-null here. An empty path marks a stamp not yet saved,
            // which gets a file named by the current time to the millisecond, while a stamp that
            // already has a path is overwritten in place.
            if (stamp.RelatedFilePath.Length == 0)
            {
                stamp.RelatedFilePath = Path.Combine(STAMP_FOLDER_PATH, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml");
            }
            var element = new XElement("stamp");
            stamp.XMLSerialize(element, true);
            element.Save(stamp.RelatedFilePath);
        }

        /// <summary> 保存フォルダの印鑑を登録順に読み込む </summary>
        protected void loadStamps()
        {
            if (!Directory.Exists(STAMP_FOLDER_PATH)) return;
            // Sorting the fixed-width timestamp names puts the stamps in the order they were first
            // saved.
            foreach (string path in Directory.GetFiles(STAMP_FOLDER_PATH, "*.xml").OrderBy(p => p))
            {
                StampEntityBase stamp = StampEntityBase.XMLDeserialize(XElement.Load(path));
                // Files the deserializer returns null for are skipped and left on disk.
                if (stamp == null) continue;
                // Recording the loaded path makes a later save or delete act on this same file.
                stamp.RelatedFilePath = path;
                stampEntities.Add(stamp);
            }
        }

        /// <summary> トレイから通常表示に戻す </summary>
        protected void normalize()
        {
            // 表示した時点ではまだ最小化のままなので、戻す間はトレイへ隠さない
            normalizing = true;
            Show();
            WindowState = FormWindowState.Normal;
            // The flag is cleared before Activate, so a later minimize hides to the tray again.
            normalizing = false;
            Activate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // 最小化でタスクトレイへ
            if (WindowState == FormWindowState.Minimized && IsResidentable && !normalizing)
            {
                Hide();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // A message equal to Program.WM_NORMALIZE restores the window and is not passed to the
            // base handler.
            if (m.Msg == Program.WM_NORMALIZE)
            {
                normalize();
                return;
            }
            base.WndProc(ref m);
        }
    }
}
