using System.Drawing;
using System.Resources;

namespace DorveTro.Properties
{
    /// <summary>
    /// Resources of the program, read from Resources.resx
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("DorveTro.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap DrareTra_Logo
        {
            get { return (Bitmap)ResourceManager.GetObject("DrareTra_Logo"); }
        }
    }
}
