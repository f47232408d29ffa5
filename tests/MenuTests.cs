/*
 * Walks the menus of the shared game: the trial-mode gates that lead to PurchaseState, the Awards,
 * Help and Credits screens, quitting, and signing out. It also checks one drawing. That test draws
 * SoundTestState into the back buffer on the game's thread. It counts white pixels inside a
 * rectangle whose corners are placed through Global.AdjustedVector2.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using OCD;
using Xunit;

namespace OCD.Tests
{
    public class MenuTests
    {
        private readonly GameHost host = GameHost.Instance;

        [Fact]
        public void TrialModeSendsCraftAndSaveToThePurchaseScreenWhichStaysUnpaid()
        {
            host.StartAtMainMenu();
            host.Get(() => host.AddCharacter());
            // In trial mode, the entry five Downs below the first leads to PurchaseState instead
            // of its own screen.
            host.Do(() => { for (int i = 0; i < 5; i++) host.Top.Button_Down_Pressed(); host.Top.Button_A_Pressed(); });
            Assert.IsType<PurchaseState>(host.Get(() => host.Top));
            // Buying opens the marketplace, which sells nothing here.
            host.Do(() => host.Top.Button_A_Pressed());
            Assert.IsType<MainMenuState>(host.Get(() => host.Top));
            // The game stays in trial mode, so the purchase is left unpaid.
            Assert.True(Guide.IsTrialMode);

            host.Push(states => new GameMenuState(states));
            // Three Downs reach Craft, as in the forge test. After B, six Downs reach the other
            // gated entry, which also opens PurchaseState.
            host.Do(() => { for (int i = 0; i < 3; i++) host.Top.Button_Down_Pressed(); host.Top.Button_A_Pressed(); });
            Assert.IsType<PurchaseState>(host.Get(() => host.Top));
            host.Do(() => host.Top.Button_B_Pressed());
            host.Do(() => { for (int i = 0; i < 6; i++) host.Top.Button_Down_Pressed(); host.Top.Button_A_Pressed(); });
            Assert.IsType<PurchaseState>(host.Get(() => host.Top));
        }

        [Fact]
        public void AwardsHelpAndCreditsOpenFromTheMainMenuAndCloseWithB()
        {
            host.StartAtMainMenu();
            // Entries 2, 3 and 4 open Awards, Help and Credits in turn, as the IsType check maps
            // them.
            for (int entry = 2; entry <= 4; entry++)
            {
                host.Do(() => { for (int i = 0; i < entry; i++) host.Top.Button_Down_Pressed(); host.Top.Button_A_Pressed(); });
                BaseState opened = host.Get(() => host.Top);
                Assert.IsType(entry == 2 ? typeof(AwardsState) : entry == 3 ? typeof(HelpMenuState) : typeof(CreditsState), opened);
                // Two frames let the opened screen update before B closes it.
                host.Frames(2);
                host.Do(() => host.Top.Button_B_Pressed());
                Assert.IsType<MainMenuState>(host.Get(() => host.Top));
                // Starting over each time puts the cursor back on the first entry, so the next
                // entry count starts from the top.
                host.StartAtMainMenu();
            }
        }

        [Fact]
        public void QuitEmptiesTheStackAndSigningOutStartsOver()
        {
            host.StartAtMainMenu();
            host.Do(() =>
            {
                // Up and then A must leave the state stack empty. The sign-out that follows, still
                // before any update, puts StartState back on top.
                host.Top.Button_Up_Pressed();
                host.Top.Button_A_Pressed();
                Assert.Empty(host.Stack);
                // Signing out before the next update keeps the game running, at its start.
                Gamer.SignedInGamers[PlayerIndex.One].SignOut();
                Assert.IsType<StartState>(host.Top);
                Guide.ShowSignIn(1, false);
            });
            // Signing in again must bring the title screen back within two seconds.
            host.FramesUntil(() => host.Top is TitleState, 2);
        }

        [Fact]
        public void SoundTestDrawsItsTextOverItsBox()
        {
            host.StartAtMainMenu();
            host.Push(states => new SoundTestState(states));
            Color[] pixels = null;
            int width = 0;
            host.Do(() =>
            {
                GraphicsDevice device = host.Game.GraphicsDevice;
                device.Clear(Color.Black);
                host.Top.Draw();
                width = device.PresentationParameters.BackBufferWidth;
                // GetBackBufferData fills the array row by row, so pixel (x, y) sits at y * width
                // + x, as the loop below reads it.
                pixels = new Color[width * device.PresentationParameters.BackBufferHeight];
                device.GetBackBufferData(pixels);
            });
            // The "Theme" and "Sound" lines sit inside the blue box, clear of its white edges.
            Vector2 from = Global.AdjustedVector2(100, 104), to = Global.AdjustedVector2(300, 152);
            int white = 0;
            // The rectangle includes its from corner and stops just before its to corner. The
            // box's white edges fall outside it, so any white found here is text.
            for (int y = (int)from.Y; y < (int)to.Y; y++)
            {
                for (int x = (int)from.X; x < (int)to.X; x++)
                {
                    if (pixels[y * width + x] == Color.White) white++;
                }
            }
            Assert.True(white > 0, "no text is drawn on the sound test's box");
        }
    }
}
