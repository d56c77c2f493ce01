// Stand-in for the Small Basic runtime library: the screen's size.
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public static class Desktop
    {
        public static Primitive Width => Screen.PrimaryScreen.Bounds.Width;

        public static Primitive Height => Screen.PrimaryScreen.Bounds.Height;
    }
}
