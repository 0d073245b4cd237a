// Stand-in for DevComponents DotNetBar (namespace DevComponents.DotNetBar): only the types and
// members that EntrustStamp calls, built on the nearest WinForms controls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office, Office2007, StyleManagerControlled }
    public enum eCornerType { Square }
    public enum eColorSchemePart { ItemBackgroundChecked, PanelBackground, PanelBorder, PanelText }
    public enum eShortcut { F2 }
    public enum eBorderType { SingleLine }
    public enum eTabItemColor { Green, Magenta, Silver }
    public enum ImageAlignment { MiddleCenter, BottomRight }
    public enum eTabStripAlignment { Left }
    public enum eButtonColor { Office2007WithBackground, OrangeWithBackground }

    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public int GradientAngle { get; set; }
    }

    public class ElementStyle
    {
        public string Class { get; set; } = "";
        public eCornerType CornerType { get; set; }
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        public void AddRange(BaseItem[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    public class BaseItem
    {
        string text = "";
        bool visible = true;
        /// <summary>Raised when Text or Visible changes, so the control showing the item can follow.</summary>
        internal event EventHandler Changed;
        public string Name { get; set; } = "";
        public string Text { get => text; set { text = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool GlobalItem { get; set; }
        public object Tag { get; set; }
        public Rectangle Bounds { get; internal set; }
        public bool IsSelected { get; internal set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();
    }

    public class ButtonItem : BaseItem
    {
        public bool Checked { get; set; }
    }

    public class ItemPaintArgs
    {
        public ItemPaintArgs(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }

    public class SuperTabItem : BaseItem
    {
        public Control AttachedControl { get; set; }
        public Image Image { get; set; }
        public ImageAlignment ImageAlignment { get; set; }
        public eTabItemColor PredefinedColor { get; set; }

        /// <summary>Draws the tab header inside Bounds.</summary>
        public virtual void Paint(ItemPaintArgs e)
        {
            e.Graphics.FillRectangle(IsSelected ? SystemBrushes.Highlight : SystemBrushes.Control, Bounds);
            TextRenderer.DrawText(e.Graphics, Text, SystemFonts.DefaultFont, Bounds,
                IsSelected ? SystemColors.HighlightText : SystemColors.ControlText, TextFormatFlags.VerticalCenter);
        }
    }

    public class SuperTabStripSelectedTabChangingEventArgs : EventArgs
    {
        public BaseItem OldValue { get; internal set; }
        public BaseItem NewValue { get; internal set; }
        public bool Cancel { get; set; }
    }

    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
        public BaseItem OldValue { get; internal set; }
        public BaseItem NewValue { get; internal set; }
    }

    public class SuperTabControlBox : BaseItem
    {
        public BaseItem CloseBox { get; } = new BaseItem();
        public BaseItem MenuBox { get; } = new BaseItem();
    }

    /// <summary>
    /// Tabs listed in a strip on the left, each painted by its own Paint; the selected tab's
    /// AttachedControl fills the rest.
    /// </summary>
    public class SuperTabControl : Control, ISupportInitialize
    {
        readonly TabStrip strip;
        int selectedIndex = -1;
        bool initializing;

        public SuperTabControl()
        {
            strip = new TabStrip(this) { Dock = DockStyle.Left, Width = fixedTabSize.Width };
            Controls.Add(strip);
        }

        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public Size FixedTabSize { get => fixedTabSize; set { fixedTabSize = value; strip.Width = value.Width; strip.Invalidate(); } }
        Size fixedTabSize = new Size(120, 30);
        public bool ReorderTabsEnabled { get; set; }
        public eTabStripAlignment TabAlignment { get; set; }
        public SuperTabColorTable TabStripColor { get; set; }
        public int TabVerticalSpacing { get; set; }
        public SubItemsCollection Tabs { get; } = new SubItemsCollection();

        public event EventHandler<SuperTabStripSelectedTabChangingEventArgs> SelectedTabChanging;
        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        public SuperTabItem SelectedTab
        {
            get => selectedIndex >= 0 && selectedIndex < Tabs.Count ? (SuperTabItem)Tabs[selectedIndex] : null;
            set => SelectedTabIndex = Tabs.IndexOf(value);
        }

        public int SelectedTabIndex
        {
            get => selectedIndex;
            set
            {
                if (initializing || Tabs.Count == 0) { selectedIndex = value; return; }
                if (value == selectedIndex || value < 0 || value >= Tabs.Count) return;
                var old = SelectedTab;
                var changing = new SuperTabStripSelectedTabChangingEventArgs { OldValue = old, NewValue = Tabs[value] };
                SelectedTabChanging?.Invoke(this, changing);
                if (changing.Cancel) return;
                selectedIndex = value;
                showSelected();
                SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs { OldValue = old, NewValue = Tabs[value] });
            }
        }

        void showSelected()
        {
            for (int i = 0; i < Tabs.Count; i++)
            {
                var tab = (SuperTabItem)Tabs[i];
                tab.IsSelected = i == selectedIndex;
                if (tab.AttachedControl != null) tab.AttachedControl.Visible = tab.IsSelected;
            }
            SelectedTab?.AttachedControl?.BringToFront();
            strip.Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The strip is docked first so that the panels fill only what it leaves.
            strip.SendToBack();
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            showSelected();
        }

        class TabStrip : Control
        {
            readonly SuperTabControl owner;

            public TabStrip(SuperTabControl owner)
            {
                this.owner = owner;
                DoubleBuffered = true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                var colors = owner.TabStripColor?.Background?.Colors;
                e.Graphics.Clear(colors != null && colors.Length > 0 ? colors[0] : SystemColors.Control);
                int y = 0;
                foreach (SuperTabItem tab in owner.Tabs)
                {
                    if (!tab.Visible) continue;
                    tab.Bounds = new Rectangle(0, y, Width, owner.FixedTabSize.Height);
                    tab.Paint(new ItemPaintArgs(e.Graphics));
                    y += owner.FixedTabSize.Height + owner.TabVerticalSpacing;
                }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                foreach (SuperTabItem tab in owner.Tabs)
                {
                    if (tab.Visible && tab.Bounds.Contains(e.Location))
                    {
                        owner.SelectedTab = tab;
                        return;
                    }
                }
            }
        }
    }

    public class SuperTabControlPanel : Panel
    {
        public SuperTabItem TabItem { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
    }

    public class LabelX : Label
    {
    }

    /// <summary>
    /// A push button; with CustomColorName naming a table of the Office2007 renderer it paints
    /// itself with that table's state colours.
    /// </summary>
    public class ButtonX : Button
    {
        bool mouseOver, pressed;
        Color textColor = Color.Empty;

        public eDotNetBarStyle Style { get; set; }
        public eButtonColor ColorTable { get; set; }
        public bool FocusCuesEnabled { get; set; } = true;
        public string CustomColorName { get; set; } = "";
        public bool AutoExpandOnClick { get; set; }
        public Color TextColor { get => textColor; set { textColor = value; Invalidate(); } }

        bool expanded;
        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                expanded = value;
                OnExpandChange(EventArgs.Empty);
            }
        }

        protected virtual void OnExpandChange(EventArgs e) { }

        protected override bool ShowFocusCues => FocusCuesEnabled && base.ShowFocusCues;

        /// <summary>
        /// Click handlers run before the button's DialogResult reaches its form, as on Windows,
        /// where the form closes only after the click is handled.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (AutoExpandOnClick) Expanded = true;
            DialogResult result = DialogResult;
            DialogResult = DialogResult.None;
            base.OnClick(e);
            DialogResult = result;
            Form form = FindForm();
            if (form != null && result != DialogResult.None) form.DialogResult = result;
        }

        protected override void OnMouseEnter(EventArgs e) { mouseOver = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { mouseOver = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { pressed = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { pressed = false; Invalidate(); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var renderer = GlobalManager.Renderer as Office2007Renderer;
            var table = renderer?.ColorTable.ButtonItemColors[CustomColorName];
            if (table == null)
            {
                if (!TextColor.IsEmpty) ForeColor = TextColor;
                base.OnPaint(e);
                return;
            }
            var state = !Enabled ? table.Disabled : pressed ? table.Pressed : mouseOver ? table.MouseOver : table.Default;
            e.Graphics.Clear(state.TopBackground.Start);
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, (Width - Image.Width) / 2, (Height - Image.Height) / 2);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, TextColor.IsEmpty ? state.Text : TextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    public delegate void DotNetBarManager_LocalizeStringEventHandler(object sender, LocalizeEventArgs e);

    public class LocalizeEventArgs : EventArgs
    {
        public string Key { get; internal set; }
        public string LocalizedValue { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Keys of the texts that the colour picker shows; LocalizeString supplies them.</summary>
    public static class LocalizationKeys
    {
        public const string ColorPickerStandardColorsLabel = "cpstandardcolorslabel";
        public const string ColorPickerThemeColorsLabel = "cpthemecolorslabel";
        public const string ColorPickerMoreColorsMenuItem = "cpmorecolorsmenuitem";
        public const string ColorPickerDialogCustomColorsLabel = "cpdlgcustomcolorslabel";
        public const string ColorPickerDialogStandardColorsLabel = "cpdlgstandardcolorslabel";
        public const string ColorPickerDialogOKButton = "cpdlgokbutton";
        public const string ColorPickerDialogCancelButton = "cpdlgcancelbutton";
        public const string ColorPickerDialogCurrentColorLabel = "cpdlgcurrentcolorlabel";
        public const string ColorPickerDialogNewColorLabel = "cpdlgnewcolorlabel";
        public const string ColorPickerTabStandard = "cptabstandard";
        public const string ColorPickerTabCustom = "cptabcustom";
        public const string ColorPickerCaption = "cpcaption";
        public const string ColorPickerDialogColorModelLabel = "cpdlgcolormodellabel";
        public const string ColorPickerDialogRedLabel = "cpdlgredlabel";
        public const string ColorPickerDialogGreenLabel = "cpdlggreenlabel";
        public const string ColorPickerDialogBlueLabel = "cpdlgbluelabel";

        public static event DotNetBarManager_LocalizeStringEventHandler LocalizeString;

        /// <summary>The text for key: what LocalizeString supplies, else the fallback.</summary>
        internal static string Get(string key, string fallback)
        {
            var e = new LocalizeEventArgs { Key = key, LocalizedValue = fallback };
            LocalizeString?.Invoke(null, e);
            return e.Handled ? e.LocalizedValue : fallback;
        }
    }
}
