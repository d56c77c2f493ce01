// Stand-in for the Small Basic runtime library: the clock.
using System.Diagnostics;

namespace Microsoft.SmallBasic.Library
{
    public static class Clock
    {
        private static readonly Stopwatch sinceStart = Stopwatch.StartNew();

        /// <summary>Milliseconds since the library was loaded, growing in real time.</summary>
        public static Primitive ElapsedMilliseconds => sinceStart.Elapsed.TotalMilliseconds;
    }
}
