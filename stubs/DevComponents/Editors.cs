// Stand-in for DevComponents DotNetBar's editors (namespace DevComponents.Editors): only the
// members that EntrustStamp calls, built on NumericUpDown.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class ComboItem
    {
        public string FontName { get; set; } = "";
        public float FontSize { get; set; }
        public string Text { get; set; } = "";
        public object Tag { get; set; }

        public override string ToString() => Text;
    }

    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>A number box whose value is kept within MinValue and MaxValue.</summary>
    public class IntegerInput : NumericUpDown
    {
        public new int Value
        {
            get => (int)base.Value;
            set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }

        public int MinValue { get => (int)Minimum; set => Minimum = value; }
        public int MaxValue { get => (int)Maximum; set => Maximum = value; }
        public bool ShowUpDown { get; set; } = true;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
    }

    /// <summary>A number box of two decimals whose value is kept within MinValue and MaxValue.</summary>
    public class DoubleInput : NumericUpDown
    {
        public DoubleInput()
        {
            DecimalPlaces = 2;
        }

        public new double Value
        {
            get => (double)base.Value;
            set => base.Value = Math.Max(Minimum, Math.Min(Maximum, (decimal)value));
        }

        public double MinValue { get => (double)Minimum; set => Minimum = (decimal)value; }
        public double MaxValue { get => (double)Maximum; set => Maximum = (decimal)value; }
        public new double Increment { get => (double)base.Increment; set => base.Increment = (decimal)value; }
        public bool ShowUpDown { get; set; } = true;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
    }
}
