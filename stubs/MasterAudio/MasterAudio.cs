// Stand-in for the Master Audio plug-in (not Master Audio): no audio device here, so it keeps
// the set of playing sounds and prints each change.
using System;
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        internal static SortedSet<string> playing = new SortedSet<string>();

        public static void PlaySound(string sType)
        {
            playing.Add(sType);
            Console.WriteLine("sound: play " + sType);
        }

        public static void StopAllOfSound(string sType)
        {
            if (playing.Remove(sType)) Console.WriteLine("sound: stop " + sType);
        }

        public static void StopEverything()
        {
            playing.Clear();
            Console.WriteLine("sound: stop everything");
        }
    }
}
