// Replaces Small Basic's runtime library (Microsoft.SmallBasic.Library), which no registry serves:
// images loaded from files and kept in memory under a name.
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.SmallBasic.Library
{
    public static class ImageList
    {
        static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>Loads an image file and returns the name it is kept under.</summary>
        public static Primitive LoadImage(Primitive fileName)
        {
            string name = "ImageList" + (images.Count + 1);
            images[name] = Image.FromFile(fileName.ToString());
            return name;
        }

        public static Primitive GetWidthOfImage(Primitive imageName) => Get(imageName).Width;

        public static Primitive GetHeightOfImage(Primitive imageName) => Get(imageName).Height;

        internal static Image Get(Primitive imageName) => images[imageName.ToString()];
    }
}
