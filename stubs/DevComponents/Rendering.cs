// Stand-in for DevComponents DotNetBar's renderer colour tables (namespace
// DevComponents.DotNetBar.Rendering): only what EntrustStamp calls.
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    /// <summary>
    /// Renderer colour tables here are plain data with nothing drawn: the global renderer starts as
    /// an Office 2007 one whose button colour tables are looked up by name, a name with no table
    /// giving null from the indexer and false from Contains.
    /// </summary>
    public class BaseRenderer
    {
    }

    public static class GlobalManager
    {
        public static BaseRenderer Renderer { get; set; } = new Office2007Renderer();
    }

    public class Office2007Renderer : BaseRenderer
    {
        public Office2007ColorTable ColorTable { get; } = new Office2007ColorTable();
    }

    public class Office2007ColorTable
    {
        public Office2007ButtonItemColorTableCollection ButtonItemColors { get; } = new Office2007ButtonItemColorTableCollection();
    }

    public class Office2007ButtonItemColorTableCollection : Collection<Office2007ButtonItemColorTable>
    {
        public bool Contains(string name) => this[name] != null;

        /// <summary>The table with this name, or null.</summary>
        public Office2007ButtonItemColorTable this[string name]
        {
            get
            {
                foreach (var table in this)
                {
                    if (table.Name == name) return table;
                }
                return null;
            }
        }
    }

    public class LinearGradientColorTable
    {
        public Color Start { get; set; }
        public Color End { get; set; }
    }

    public class Office2007ButtonItemStateColorTable
    {
        public LinearGradientColorTable TopBackground { get; } = new LinearGradientColorTable();
        public LinearGradientColorTable BottomBackground { get; } = new LinearGradientColorTable();
        public LinearGradientColorTable OuterBorder { get; } = new LinearGradientColorTable();
        public LinearGradientColorTable InnerBorder { get; } = new LinearGradientColorTable();
        public Color Text { get; set; }
    }

    public class Office2007ButtonItemColorTable
    {
        public string Name { get; set; } = "";
        public Office2007ButtonItemStateColorTable Default { get; set; }
        public Office2007ButtonItemStateColorTable MouseOver { get; set; }
        public Office2007ButtonItemStateColorTable Pressed { get; set; }
        public Office2007ButtonItemStateColorTable Checked { get; set; }
        public Office2007ButtonItemStateColorTable Disabled { get; set; }
    }

    public class SuperTabLinearGradientColorTable
    {
        public Color[] Colors { get; set; }
    }

    public class SuperTabColorTable
    {
        public SuperTabLinearGradientColorTable Background { get; set; }
        public Color InnerBorder { get; set; }
        public Color InsertMarker { get; set; }
        public Color OuterBorder { get; set; }
    }
}
