// Stand-in for the sound device: it rings the console's bell for each sound, and neither blocks
// nor fails where no console or speaker is there.
using System;

namespace Microsoft.SmallBasic.Library
{
    public static class Sound
    {
        public static void PlayClick() => Ring();

        public static void PlayChime() => Ring();

        private static void Ring()
        {
            try
            {
                Console.Out.Write('\a');
                Console.Out.Flush();
            }
            catch (Exception)
            {
            }
        }
    }
}
