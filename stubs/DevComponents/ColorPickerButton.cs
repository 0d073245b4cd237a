// Stand-in for DevComponents DotNetBar's ColorPickerButton: a button that, when expanded, drops
// down a choice of colours; the texts it shows come from LocalizationKeys.LocalizeString.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ColorPickerButton : ButtonX
    {
        static readonly Color[] standardColors =
        {
            Color.FromArgb(192, 0, 0), Color.Red, Color.Orange, Color.Yellow, Color.LightGreen,
            Color.Green, Color.LightBlue, Color.Blue, Color.DarkBlue, Color.Purple,
        };
        static readonly Color[] themeColors =
        {
            Color.White, Color.Black, Color.FromArgb(238, 236, 225), Color.FromArgb(31, 73, 125), Color.FromArgb(79, 129, 189),
            Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70),
        };

        Color selectedColor = Color.Empty;
        ToolStripDropDown dropDown;

        public event EventHandler SelectedColorChanged;

        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                if (selectedColor == value) return;
                selectedColor = value;
                OnSelectedColorChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnSelectedColorChanged(EventArgs e)
        {
            SelectedColorChanged?.Invoke(this, e);
        }

        public void ResetSelectedColorImageRectangle()
        {
            Invalidate();
        }

        protected override void OnExpandChange(EventArgs e)
        {
            if (!Expanded)
            {
                dropDown?.Close();
                return;
            }
            dropDown = createDropDown();
            dropDown.Closed += (o, a) => Expanded = false;
            dropDown.Show(this, new Point(0, Height));
        }

        ToolStripDropDown createDropDown()
        {
            var menu = new ToolStripDropDown();
            var panel = new Panel { Size = new Size(10 * 22 + 8, 150), BackColor = SystemColors.Window };
            int y = 4;
            Action<string, Color[]> addRow = (label, colors) =>
            {
                panel.Controls.Add(new Label { Text = label, Bounds = new Rectangle(4, y, panel.Width - 8, 18) });
                y += 20;
                for (int i = 0; i < colors.Length; i++)
                {
                    var swatch = new Button { BackColor = colors[i], Bounds = new Rectangle(4 + i * 22, y, 18, 18), FlatStyle = FlatStyle.Flat, Tag = colors[i] };
                    swatch.Click += (o, a) => { menu.Close(); SelectedColor = (Color)((Control)o).Tag; };
                    panel.Controls.Add(swatch);
                }
                y += 26;
            };
            addRow(LocalizationKeys.Get(LocalizationKeys.ColorPickerThemeColorsLabel, "Theme Colors"), themeColors);
            addRow(LocalizationKeys.Get(LocalizationKeys.ColorPickerStandardColorsLabel, "Standard Colors"), standardColors);
            var more = new Button { Text = LocalizationKeys.Get(LocalizationKeys.ColorPickerMoreColorsMenuItem, "&More Colors..."), Bounds = new Rectangle(4, y, panel.Width - 8, 26) };
            more.Click += (o, a) =>
            {
                menu.Close();
                using (var dialog = new ColorDialogForm(SelectedColor))
                {
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK) SelectedColor = dialog.NewColor;
                }
            };
            panel.Controls.Add(more);
            panel.Height = y + 30;
            menu.Items.Add(new ToolStripControlHost(panel) { AutoSize = false, Size = panel.Size });
            return menu;
        }

        /// <summary>The "more colours" dialog: a standard colour grid, or red, green and blue values.</summary>
        class ColorDialogForm : Form
        {
            readonly Panel newSwatch = new Panel { Size = new Size(60, 24), BorderStyle = BorderStyle.FixedSingle };
            readonly NumericUpDown[] rgb = new NumericUpDown[3];

            public Color NewColor => newSwatch.BackColor;

            public ColorDialogForm(Color current)
            {
                Text = LocalizationKeys.Get(LocalizationKeys.ColorPickerCaption, "Colors");
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MinimizeBox = MaximizeBox = false;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new Size(380, 260);
                var tabs = new TabControl { Bounds = new Rectangle(8, 8, 260, 244) };
                var standard = new TabPage(LocalizationKeys.Get(LocalizationKeys.ColorPickerTabStandard, "Standard"));
                var custom = new TabPage(LocalizationKeys.Get(LocalizationKeys.ColorPickerTabCustom, "Custom"));
                tabs.TabPages.Add(standard);
                tabs.TabPages.Add(custom);

                standard.Controls.Add(new Label { Text = LocalizationKeys.Get(LocalizationKeys.ColorPickerDialogStandardColorsLabel, "Colors:"), Bounds = new Rectangle(4, 4, 240, 18) });
                var grid = new FlowLayoutPanel { Bounds = new Rectangle(4, 24, 240, 180) };
                foreach (var color in themeColors) addSwatch(grid, color);
                foreach (var color in standardColors) addSwatch(grid, color);
                standard.Controls.Add(grid);

                custom.Controls.Add(new Label { Text = LocalizationKeys.Get(LocalizationKeys.ColorPickerDialogCustomColorsLabel, "Colors:"), Bounds = new Rectangle(4, 4, 240, 18) });
                custom.Controls.Add(new Label { Text = LocalizationKeys.Get(LocalizationKeys.ColorPickerDialogColorModelLabel, "Color model:") + " RGB", Bounds = new Rectangle(4, 28, 240, 18) });
                string[] keys = { LocalizationKeys.ColorPickerDialogRedLabel, LocalizationKeys.ColorPickerDialogGreenLabel, LocalizationKeys.ColorPickerDialogBlueLabel };
                string[] fallbacks = { "&Red:", "&Green:", "&Blue:" };
                for (int i = 0; i < 3; i++)
                {
                    custom.Controls.Add(new Label { Text = LocalizationKeys.Get(keys[i], fallbacks[i]), Bounds = new Rectangle(4, 58 + i * 30, 90, 20) });
                    rgb[i] = new NumericUpDown { Maximum = 255, Bounds = new Rectangle(100, 56 + i * 30, 70, 20) };
                    rgb[i].ValueChanged += (o, a) => newSwatch.BackColor = Color.FromArgb((int)rgb[0].Value, (int)rgb[1].Value, (int)rgb[2].Value);
                    custom.Controls.Add(rgb[i]);
                }

                var ok = new Button { Text = LocalizationKeys.Get(LocalizationKeys.ColorPickerDialogOKButton, "OK"), DialogResult = DialogResult.OK, Bounds = new Rectangle(280, 16, 90, 26) };
                var cancel = new Button { Text = LocalizationKeys.Get(LocalizationKeys.ColorPickerDialogCancelButton, "Cancel"), DialogResult = DialogResult.Cancel, Bounds = new Rectangle(280, 48, 90, 26) };
                AcceptButton = ok;
                CancelButton = cancel;
                Controls.AddRange(new Control[]
                {
                    tabs, ok, cancel,
                    new Label { Text = LocalizationKeys.Get(LocalizationKeys.ColorPickerDialogNewColorLabel, "New"), Bounds = new Rectangle(280, 150, 90, 18) },
                    newSwatch,
                    new Label { Text = LocalizationKeys.Get(LocalizationKeys.ColorPickerDialogCurrentColorLabel, "Current"), Bounds = new Rectangle(280, 200, 90, 18) },
                    new Panel { BackColor = current, Bounds = new Rectangle(280, 220, 60, 24), BorderStyle = BorderStyle.FixedSingle },
                });
                newSwatch.Location = new Point(280, 170);
                setColor(current.IsEmpty ? Color.Black : current);
            }

            void addSwatch(Control grid, Color color)
            {
                var swatch = new Button { BackColor = color, Size = new Size(22, 22), FlatStyle = FlatStyle.Flat };
                swatch.Click += (o, a) => setColor(color);
                grid.Controls.Add(swatch);
            }

            void setColor(Color color)
            {
                rgb[0].Value = color.R;
                rgb[1].Value = color.G;
                rgb[2].Value = color.B;
                newSwatch.BackColor = Color.FromArgb(color.R, color.G, color.B);
            }
        }
    }
}
