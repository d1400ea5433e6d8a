using System.Drawing;

namespace RensaNix.Properties
{
    /// <summary>
    /// The menu, toolbar and button images. The original artwork is not part of the source, so
    /// each is a blank placeholder of its size.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap folder_blue
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap FileImage1()
        {
            return new Bitmap(32, 32);
        }

        internal static Bitmap FileImage2()
        {
            return new Bitmap(32, 32);
        }

        internal static Bitmap FileImage3()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap HelpImage2()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap HelpImage4()
        {
            return new Bitmap(16, 16);
        }
    }
}
