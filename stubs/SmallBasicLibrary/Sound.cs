// Stand-in for the sound of Small Basic's runtime library (Microsoft.SmallBasic.Library): this
// machine has no sound device, so each sound is silent and returns at once.
namespace Microsoft.SmallBasic.Library
{
    public static class Sound
    {
        public static void PlayBellRing()
        {
        }

        public static void PlayChime()
        {
        }

        public static void PlayChimes()
        {
        }
    }
}
