/*
 * Drives character creation and deletion through the menus of the one shared game. Names typed on
 * the on-screen keyboard are read from Console.In, so each keyboard test swaps in its own reader
 * and puts the old one back in a finally block. Button presses run on the game's thread through
 * Do, and Get reads the results back there.
 */
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using OCD;
using Xunit;

namespace OCD.Tests
{
    public class CharacterTests
    {
        private readonly GameHost host = GameHost.Instance;

        [Fact]
        public void FifthCharacterIsNamedOnTheKeyboardAndFillsTheHouse()
        {
            host.StartAtMainMenu();
            Character[] characters = host.Get(() => host.Service<IProfileInterface>().GetCharacters());
            // GetCharacters returns the profile's own array, so filling slots 0 to 3 here makes
            // the new character land in slot 4. That fills the house, which the FULL_HOUSE check
            // at the end relies on.
            for (int i = 0; i < 4; i++) characters[i] = new Character(CharacterClass.WARRIOR, "Slot " + i);
            TextReader input = System.Console.In;
            System.Console.SetIn(new StringReader("Aria\n"));
            try
            {
                host.Do(() => host.Top.Button_A_Pressed());
                // With the first four slots taken, Up and then A must open the creation screen, as
                // the next assert checks.
                host.Do(() => { host.Top.Button_Up_Pressed(); host.Top.Button_A_Pressed(); });
                Assert.IsType<CreateCharacterState>(host.Get(() => host.Top));
                // The first update opens the keyboard; the answer comes back on a later one.
                host.Frames(1);
                // After the answer comes back, Guide.IsVisible turns false, and the test fails if
                // that takes more than five seconds.
                host.FramesUntil(() => !Guide.IsVisible, 5);
                // The asserts after the finally expect this confirmation to leave a MAGE named
                // Aria in slot 4, with GameMenuState on top.
                host.Do(() => { host.Top.Button_Down_Pressed(); host.Top.Button_A_Pressed(); });
            }
            finally
            {
                System.Console.SetIn(input);
            }

            Assert.IsType<GameMenuState>(host.Get(() => host.Top));
            Assert.Equal("Aria", characters[4].name);
            Assert.Equal(CharacterClass.MAGE, characters[4].characterClass);
            Assert.True(host.Get(() => host.Service<IProfileInterface>().GetAwards())[(int)Awards.FULL_HOUSE]);
        }

        [Fact]
        public void CancelledKeyboardMakesNoCharacter()
        {
            host.StartAtMainMenu();
            TextReader input = System.Console.In;
            // An empty StringReader returns null from ReadLine, and this test treats that as the
            // player cancelling the keyboard.
            System.Console.SetIn(new StringReader(""));
            try
            {
                host.Do(() => host.Top.Button_A_Pressed());
                host.Do(() => host.Top.Button_A_Pressed());
                // The cancelled keyboard must lead back to the character list, and slot 0 must
                // still be null afterwards.
                host.FramesUntil(() => host.Top is CharacterState, 5);
            }
            finally
            {
                System.Console.SetIn(input);
            }
            Assert.Null(host.Get(() => host.Service<IProfileInterface>().GetCharacters())[0]);
        }

        /// <summary>A terminal whose one line is typed only when the test says so.</summary>
        private class WaitingKeyboard : TextReader
        {
            /// <summary>
            /// ReadLine blocks until this event is set and then returns Line, so the test decides
            /// how long the keyboard stays open.
            /// </summary>
            public readonly ManualResetEventSlim Typed = new ManualResetEventSlim();
            public string Line;
            public override string ReadLine() { Typed.Wait(); return Line; }
        }

        [Fact]
        public void PadWaitsWhileTheNameKeyboardIsOpen()
        {
            host.StartAtMainMenu();
            TextReader input = System.Console.In;
            FakeInput pad = new FakeInput();
            WaitingKeyboard keyboard = new WaitingKeyboard();
            System.Console.SetIn(keyboard);
            // The fake pad replaces the game's input service, and the service it replaced is kept
            // so the finally block can restore it.
            IInputInterface real = host.UseInput(pad);
            try
            {
                // On an empty slot 0, two A presses reach creation, and the next frame opens the
                // keyboard.
                host.Do(() => { host.Top.Button_A_Pressed(); host.Top.Button_A_Pressed(); });
                host.Frames(1);
                Assert.True(Guide.IsVisible);
                int depth = host.Get(() => host.Stack.Count);
                // B is down on pad one for exactly one frame. The stack depth must not change,
                // because the pad waits while the keyboard is open.
                pad.Pressed = new[] { Buttons.B };
                host.Frames(1);
                pad.Pressed = new Buttons[0];
                Assert.Equal(depth, host.Get(() => host.Stack.Count));

                // Line is set before the event, so the blocked ReadLine returns Aria and not null.
                keyboard.Line = "Aria";
                keyboard.Typed.Set();
                host.FramesUntil(() => !Guide.IsVisible, 5);
                Assert.Equal(depth, host.Get(() => host.Stack.Count));
                Assert.IsType<CreateCharacterState>(host.Get(() => host.Top));
            }
            finally
            {
                // Releases the reader and waits for the keyboard to close even when an assert
                // failed, so no read is left blocked. Only after that are the input service and
                // Console.In put back.
                pad.Pressed = new Buttons[0];
                keyboard.Typed.Set();
                host.FramesUntil(() => !Guide.IsVisible, 5);
                host.UseInput(real);
                System.Console.SetIn(input);
            }
        }

        [Fact]
        public void DeletingEmptiesTheSlot()
        {
            host.StartAtMainMenu();
            // The character is added on the game's thread, with the profile the menus read from.
            host.Get(() => host.AddCharacter());
            host.Do(() => host.Top.Button_A_Pressed());
            // A opens the character list, and X on the filled slot opens DeleteCharacterState. The
            // A after it confirms and returns to the list.
            host.Do(() => host.Top.Button_X_Pressed());
            Assert.IsType<DeleteCharacterState>(host.Get(() => host.Top));
            host.Do(() => host.Top.Button_A_Pressed());
            Assert.IsType<CharacterState>(host.Get(() => host.Top));
            Assert.Null(host.Get(() => host.Service<IProfileInterface>().GetCharacters())[0]);
        }
    }
}
