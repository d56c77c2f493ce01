// Stand-in for the Small Basic runtime library: the program's own thread.
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
    public static class Program
    {
        /// <summary>Pauses the calling thread for the given milliseconds.</summary>
        public static void Delay(Primitive milliSeconds) => Thread.Sleep((int)Primitive.NumberOf(milliSeconds));
    }
}
