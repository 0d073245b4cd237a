namespace EntrustStamp.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Images and the icon kept in Resources.resx (blank placeholders for the program's art).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("EntrustStamp.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap businessin => (Bitmap)ResourceManager.GetObject("businessin");
        internal static Bitmap signin => (Bitmap)ResourceManager.GetObject("signin");
        internal static Bitmap scannerin => (Bitmap)ResourceManager.GetObject("scannerin");
        internal static Bitmap illustin => (Bitmap)ResourceManager.GetObject("illustin");
        internal static Bitmap daihyoin => (Bitmap)ResourceManager.GetObject("daihyoin");
        internal static Bitmap jushoin => (Bitmap)ResourceManager.GetObject("jushoin");
        internal static Bitmap mitomein => (Bitmap)ResourceManager.GetObject("mitomein");
        internal static Bitmap userin => (Bitmap)ResourceManager.GetObject("userin");
        internal static Bitmap datain => (Bitmap)ResourceManager.GetObject("datain");
        internal static Icon icon => (Icon)ResourceManager.GetObject("icon");
    }
}
