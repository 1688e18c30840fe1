/*
 * Holds a seven-entry track list, a current index and an audio Cue.
 */
using Microsoft.Xna.Framework.Audio;

namespace Blow
{
    class ClassPlaylist
    {
        public int CurrentTrack = 0;
        public int[] TrackList = new int[7];
        public Cue BackgroundMusic;
    }
}
