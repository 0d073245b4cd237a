/*
 * Defines the stamp preview's size constants and initial stamp color, and builds a list of
 * installed fonts in the background. A static task starts when the class is first used and fills a
 * shared list with combo items for each font family that has a regular style. The list is filled
 * on a worker thread, so reading it before fontReadTask completes may see a partial list.
 */
namespace EntrustStamp
{
    using DevComponents.Editors;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class EasyMakeForm : Form
    {
        public static int PreviewWidth = 256;
        public static int PreviewHeight = 256;
        public static int PreviewFrameWidth = 244;
        public static int PreviewFrameHeight = 244;
        public static int CHECKER_EDGE = 8;
        public static Color INIT_STAMP_COLOR = Color.FromArgb(217, 66, 54);

        protected static List<ComboItem> systemFontComboBoxItems = new List<ComboItem>();
        /// <summary>
        /// This must follow the list's declaration because static initializers run in text order,
        /// and the task would otherwise add to a null list.
        /// </summary>
        protected static Task fontReadTask = Task.Run(() =>
        {
            InstalledFontCollection installedFontCollection = new InstalledFontCollection();

            foreach (FontFamily fontFamily in installedFontCollection.Families)
            {
                try
                {
                    // Families without a regular style are skipped.
                    if (fontFamily.IsStyleAvailable(FontStyle.Regular))
                    {
                        ComboItem comboItem = new ComboItem
                        {
                            FontName = fontFamily.Name,
                            FontSize = 10f,
                            Text = fontFamily.Name,
                            Tag = fontFamily.Name
                        };

                        systemFontComboBoxItems.Add(comboItem);
                    }
                }
                catch
                {
                    // Any family that throws is skipped; the finally block still disposes it.
                    continue;
                }
                finally
                {
                    fontFamily.Dispose();
                }
            }
            installedFontCollection.Dispose();

            return;
        });

        private void UpdatePreviewZoomFactor()
        {
            // The divisors are the 256-pixel PreviewWidth and PreviewHeight, so a 512-wide canvas
            // gives a zoom of 2.0; the two axes scale separately and may distort.
            this.stampPreviewCanvas.ZoomFactor.X = (double)this.stampPreviewCanvas.ClientSize.Width / PreviewWidth;
            this.stampPreviewCanvas.ZoomFactor.Y = (double)this.stampPreviewCanvas.ClientSize.Height / PreviewHeight;
            // Invalidate makes the canvas repaint at the new zoom.
            this.stampPreviewCanvas.Invalidate();
        }

        /// <summary>
        /// Stores the four edges, not a width and height.
        /// </summary>
        protected struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    }
}
