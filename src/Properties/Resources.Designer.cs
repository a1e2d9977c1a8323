using System.Drawing;
using System.Resources;

namespace InternetOrder.Properties
{
    /// <summary>
    /// Pictures of the program, read from Resources.resx (blank placeholders: the original art is
    /// not in the repository).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                return resourceMan ?? (resourceMan = new ResourceManager("InternetOrder.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        internal static Bitmap Attention
        {
            get { return (Bitmap)ResourceManager.GetObject("Attention"); }
        }

        internal static Bitmap auterror
        {
            get { return (Bitmap)ResourceManager.GetObject("auterror"); }
        }

        internal static Bitmap cert2
        {
            get { return (Bitmap)ResourceManager.GetObject("cert2"); }
        }

        internal static Bitmap clock
        {
            get { return (Bitmap)ResourceManager.GetObject("clock"); }
        }

        internal static Bitmap delivery
        {
            get { return (Bitmap)ResourceManager.GetObject("delivery"); }
        }

        internal static Bitmap hot
        {
            get { return (Bitmap)ResourceManager.GetObject("hot"); }
        }

        internal static Bitmap info
        {
            get { return (Bitmap)ResourceManager.GetObject("info"); }
        }

        internal static Bitmap logoDORNELOR
        {
            get { return (Bitmap)ResourceManager.GetObject("logoDORNELOR"); }
        }

        internal static Bitmap logoJALDATRA
        {
            get { return (Bitmap)ResourceManager.GetObject("logoJALDATRA"); }
        }

        internal static Bitmap money2
        {
            get { return (Bitmap)ResourceManager.GetObject("money2"); }
        }

        internal static Bitmap non_marketable
        {
            get { return (Bitmap)ResourceManager.GetObject("non_marketable"); }
        }

        internal static Bitmap package
        {
            get { return (Bitmap)ResourceManager.GetObject("package"); }
        }

        internal static Bitmap pill_blue
        {
            get { return (Bitmap)ResourceManager.GetObject("pill_blue"); }
        }

        internal static Bitmap refresh
        {
            get { return (Bitmap)ResourceManager.GetObject("refresh"); }
        }

        internal static Bitmap serverNotFound
        {
            get { return (Bitmap)ResourceManager.GetObject("serverNotFound"); }
        }

        internal static Bitmap vital
        {
            get { return (Bitmap)ResourceManager.GetObject("vital"); }
        }
    }
}
