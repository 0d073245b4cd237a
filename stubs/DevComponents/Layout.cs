// Stand-in for DevComponents DotNetBar's layout control (namespace DevComponents.DotNetBar.Layout):
// items flow in rows, each visible item's Text shown as a label beside its Control.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Layout
{
    /// <summary>
    /// Lays out the items of a root group each time the control's layout runs, using the whole
    /// client area: items flow left to right and wrap to a new row when the next one would pass the
    /// right edge, each as wide as its pixel Width or its percent of the area, kept between its
    /// minimum width and the area width. A group lays out its own items recursively and returns the
    /// height they used; a non-root group with visible text gets a caption label on its left.
    /// Labels are made on first need, kept on the item and added as children, and hidden items hide
    /// their labels and controls, nested ones too.
    /// </summary>
    public enum eLayoutSizeType { Absolute, Percent }
    public enum eTextAlignment { Default, Center, Right, Far }
    public enum eTextLineAlignment { Default, Top, Near, Center, Middle, Far }
    public enum eLayoutPosition { Default, Left, Right }
    public enum eGroupAppearance { Panel, FlatRight, Flow }

    public class Background
    {
        public Color[] Colors { get; set; }
    }

    public class SimpleStyle
    {
        public Background Background { get; set; }
        public Font Font { get; set; }
    }

    public class LayoutItemCollection : Collection<LayoutItemBase>
    {
        public void AddRange(LayoutItemBase[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    public class LayoutItemBase
    {
        internal Label label;
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public bool TextVisible { get; set; } = true;
        public eLayoutPosition TextPosition { get; set; }
        public eTextAlignment TextAlignment { get; set; }
        public eTextLineAlignment TextLineAlignment { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 100;
        public eLayoutSizeType WidthType { get; set; }
        public int Height { get; set; } = 30;
        public eLayoutSizeType HeightType { get; set; }
        public Size MinSize { get; set; }
        public SimpleStyle Style { get; } = new SimpleStyle();
    }

    public class LayoutControlItem : LayoutItemBase
    {
        public Control Control { get; set; }
    }

    public class LayoutGroup : LayoutItemBase
    {
        public LayoutItemCollection Items { get; } = new LayoutItemCollection();
        public eGroupAppearance Appearance { get; set; }
        public SimpleStyle CaptionStyle { get; } = new SimpleStyle();
    }

    /// <summary>
    /// Lays out RootGroup: items flow left to right and wrap, each as wide as its Width (percent
    /// of the group or pixels); a group shows its caption on the left.
    /// </summary>
    public class LayoutControl : Control
    {
        const int Gap = 3;

        public LayoutGroup RootGroup { get; } = new LayoutGroup();
        public Font LabelFont { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            layoutGroup(RootGroup, new Rectangle(0, 0, ClientSize.Width, ClientSize.Height));
        }

        Label labelOf(LayoutItemBase item, Font font)
        {
            if (item.label == null)
            {
                item.label = new Label { AutoSize = false, BackColor = Color.Transparent };
                Controls.Add(item.label);
            }
            item.label.Text = item.Text;
            item.label.Font = font ?? LabelFont ?? Font;
            item.label.TextAlign = alignment(item);
            return item.label;
        }

        static ContentAlignment alignment(LayoutItemBase item)
        {
            int column = item.TextAlignment == eTextAlignment.Center ? 1 : item.TextAlignment == eTextAlignment.Right || item.TextAlignment == eTextAlignment.Far ? 2 : 0;
            int row = item.TextLineAlignment == eTextLineAlignment.Top || item.TextLineAlignment == eTextLineAlignment.Near ? 0
                : item.TextLineAlignment == eTextLineAlignment.Far ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + column));
        }

        static bool hasLabel(LayoutItemBase item) => item.TextVisible && item.Text.Length > 0;

        /// <summary>Places the group's items in area and returns the height they take.</summary>
        int layoutGroup(LayoutGroup group, Rectangle area)
        {
            int captionWidth = 0;
            if (group != RootGroup && hasLabel(group) && group.Visible)
            {
                var caption = labelOf(group, group.CaptionStyle.Font);
                captionWidth = TextRenderer.MeasureText(group.Text, caption.Font).Width + 2 * Gap;
                area = new Rectangle(area.X + captionWidth, area.Y, area.Width - captionWidth, area.Height);
            }
            int labelWidth = 0;
            foreach (var item in group.Items)
            {
                if (item is LayoutControlItem && hasLabel(item) && item.Visible)
                {
                    foreach (var line in item.Text.Split('\n'))
                        labelWidth = Math.Max(labelWidth, TextRenderer.MeasureText(line.Trim(), LabelFont ?? Font).Width + Gap);
                }
            }
            int x = area.X, y = area.Y, rowHeight = 0;
            var shown = new List<LayoutItemBase>();
            foreach (var item in group.Items)
            {
                if (!item.Visible)
                {
                    hide(item);
                    continue;
                }
                int width = item.WidthType == eLayoutSizeType.Percent ? area.Width * item.Width / 100 : item.Width;
                width = Math.Min(Math.Max(width, item.MinSize.Width), area.Width);
                if (x > area.X && x + width > area.Right)
                {
                    x = area.X;
                    y += rowHeight;
                    rowHeight = 0;
                }
                int height;
                if (item is LayoutGroup inner)
                {
                    height = layoutGroup(inner, new Rectangle(x, y, width, area.Height));
                    if (inner.HeightType == eLayoutSizeType.Absolute) height = Math.Max(height, inner.Height);
                }
                else
                {
                    height = Math.Max(item.Height, item.MinSize.Height);
                    var control = ((LayoutControlItem)item).Control;
                    int left = 0;
                    if (hasLabel(item))
                    {
                        left = labelWidth;
                        labelOf(item, null).Bounds = new Rectangle(x, y, labelWidth, height);
                        item.label.Visible = true;
                    }
                    else if (item.label != null)
                    {
                        item.label.Visible = false;
                    }
                    if (control != null)
                    {
                        control.Bounds = new Rectangle(x + left + Gap, y + Gap, Math.Max(1, width - left - 2 * Gap), Math.Max(1, height - 2 * Gap));
                        control.Visible = true;
                    }
                }
                x += width;
                rowHeight = Math.Max(rowHeight, height);
            }
            int used = y + rowHeight - area.Y;
            if (captionWidth > 0) group.label.Bounds = new Rectangle(area.X - captionWidth, area.Y, captionWidth, used);
            return used;
        }

        static void hide(LayoutItemBase item)
        {
            if (item.label != null) item.label.Visible = false;
            if (item is LayoutControlItem controlItem && controlItem.Control != null) controlItem.Control.Visible = false;
            if (item is LayoutGroup group)
            {
                foreach (var inner in group.Items) hide(inner);
            }
        }
    }
}
