/*
 * Covers start-up, saving and the main menu: one test drives the start flow through a FakeInput
 * swapped in for the host's input, one saves a levelled character and loads it back, and one
 * checks the Y shortcut.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using OCD;
using Xunit;

namespace OCD.Tests
{
    public class StartTests
    {
        private readonly GameHost host = GameHost.Instance;

        [Fact]
        public void StartReachesTheMainMenuWithTheSignedInGamer()
        {
            host.Reset();
            FakeInput pad = new FakeInput();
            // UseInput returns the input it replaces, which the finally block puts back after
            // clearing Pressed so Start isn't left held for later tests.
            IInputInterface real = host.UseInput(pad);
            try
            {
                // FramesUntil advances frames until the condition holds; Start is pressed only
                // once the select screen is up.
                host.FramesUntil(() => host.Top is SelectState);
                pad.Pressed = new[] { Buttons.Start };
                host.FramesUntil(() => host.Top is MainMenuState, 5);
            }
            finally
            {
                pad.Pressed = new Buttons[0];
                host.UseInput(real);
            }
            Assert.NotNull(host.Get(() => host.Service<IProfileInterface>().CurrentPlayer()));
        }

        [Fact]
        public void SavedProfileLoadsBackWithItsCharacters()
        {
            host.StartAtMainMenu(trial: false);
            Character saved = host.Get(() => host.AddCharacter(CharacterClass.MAGE));
            // Extra experience makes the saved stats differ from a new character's, so the level
            // comparison after loading checks real saved data.
            host.Do(() => saved.IncreaseExperience(1000));
            // Save is the sixth entry; the device picked while loading is used again.
            host.Do(() =>
            {
                for (int i = 0; i < 5; i++) host.Top.Button_Down_Pressed();
                host.Top.Button_A_Pressed();
            });
            Assert.IsType<SaveState>(host.Get(() => host.Top));
            // Running frames until the main menu returns lets the save finish before the profile
            // is loaded again.
            host.FramesUntil(() => host.Top is MainMenuState);

            Character loaded;
            try
            {
                // Starting again reads the profile back from the save directory, with the saved
                // character expected at index 0.
                host.StartAtMainMenu(trial: false);
                loaded = host.Get(() => host.Service<IProfileInterface>().GetCharacters()[0]);
            }
            finally
            {
                // Other tests start from an empty profile.
                Directory.Delete(Environment.GetEnvironmentVariable("OCD_SAVE_DIR"), true);
            }
            Assert.NotNull(loaded);
            Assert.Equal(CharacterClass.MAGE, loaded.characterClass);
            Assert.Equal(saved.stats[0].Level, loaded.stats[0].Level);
            Assert.Equal(saved.stats[(int)StatType.CHARM].Type, loaded.stats[(int)StatType.CHARM].Type);
        }

        [Fact]
        public void YOnTheMainMenuOpensTheSoundTest()
        {
            host.StartAtMainMenu();
            host.Do(() => host.Top.Button_Y_Pressed());
            Assert.IsType<SoundTestState>(host.Get(() => host.Top));
        }
    }
}
