/*
 * Checks that unlocking an award makes the award manager play the award sound once its notice
 * reaches the screen. The test swaps the manager's private audio field for a recorder through
 * reflection, unlocks CLEAR on the game's thread and steps frames until the sound is recorded. It
 * puts the real audio back in a finally block, so later tests on the shared host still hear it.
 */
using System.Collections.Generic;
using System.Reflection;
using OCD;
using Xunit;

namespace OCD.Tests
{
    public class AwardTests
    {
        private readonly GameHost host = GameHost.Instance;

        private class RecordingAudio : IAudioInterface
        {
            /// <summary>
            /// Keeps every sound in the order played and drops the music calls, so the wait below
            /// only has to look for one entry.
            /// </summary>
            public List<Sound> Played = new List<Sound>();
            public void PlaySound(Sound soundEffect) { Played.Add(soundEffect); }
            public void PlayMusic(Music musicTheme) { }
            public void StopMusic() { }
        }

        [Fact]
        public void UnlockedAwardPlaysItsSoundWhenItsNoticeComesOnScreen()
        {
            host.StartAtMainMenu();
            AwardManager awards = (AwardManager)host.Service<IAwardInterface>();
            FieldInfo audioField = typeof(AwardManager).GetField("audio", BindingFlags.NonPublic | BindingFlags.Instance);
            object real = audioField.GetValue(awards);
            RecordingAudio recorder = new RecordingAudio();
            audioField.SetValue(awards, recorder);
            try
            {
                // Notices left by earlier tests are shown first, three seconds each.
                host.Do(() => host.Service<IProfileInterface>().UnlockAward(Awards.CLEAR));
                // The 30 is seconds and not frames: FramesUntil steps one frame at a time until
                // the condition holds or that time has passed.
                host.FramesUntil(() => recorder.Played.Contains(Sound.AWARD_UNLOCKED), 30);
            }
            finally
            {
                audioField.SetValue(awards, real);
            }
        }
    }
}
