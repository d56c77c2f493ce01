// Stand-in for the Small Basic runtime library: images loaded by name.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;

namespace Microsoft.SmallBasic.Library
{
    public static class ImageList
    {
        private static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>
        /// Loads an image from an http URL, through the machine's proxy setting, or from a path on
        /// disk, and returns the name it is known by. A failure ends the program with its error.
        /// </summary>
        public static Primitive LoadImage(Primitive imageName)
        {
            string location = imageName.ToString();
            byte[] data;
            if (location.StartsWith("http://") || location.StartsWith("https://"))
            {
                using (var client = new WebClient())
                {
                    data = client.DownloadData(location);
                }
            }
            else
            {
                data = File.ReadAllBytes(location);
            }
            lock (images)
            {
                string name = "ImageList" + (images.Count + 1);
                images[name] = new Bitmap(new MemoryStream(data));
                return name;
            }
        }

        internal static Image Find(string name)
        {
            lock (images)
            {
                return images.TryGetValue(name, out Image image) ? image : null;
            }
        }
    }
}
