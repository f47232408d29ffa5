/*
 * Plays sound effects and music themes by enum, and stops the current music.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace OCD
{
    public interface IAudioInterface
    {
        void PlaySound(Sound soundEffect);
        void PlayMusic(Music musicTheme);
        void StopMusic();
    }
}
