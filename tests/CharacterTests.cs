using System.IO;
using Microsoft.Xna.Framework.GamerServices;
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
            for (int i = 0; i < 4; i++) characters[i] = new Character(CharacterClass.WARRIOR, "Slot " + i);
            TextReader input = System.Console.In;
            System.Console.SetIn(new StringReader("Aria\n"));
            try
            {
                host.Do(() => host.Top.Button_A_Pressed());
                host.Do(() => { host.Top.Button_Up_Pressed(); host.Top.Button_A_Pressed(); });
                Assert.IsType<CreateCharacterState>(host.Get(() => host.Top));
                // The first update opens the keyboard; the answer comes back on a later one.
                host.Frames(1);
                host.FramesUntil(() => !Guide.IsVisible, 5);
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
            System.Console.SetIn(new StringReader(""));
            try
            {
                host.Do(() => host.Top.Button_A_Pressed());
                host.Do(() => host.Top.Button_A_Pressed());
                host.FramesUntil(() => host.Top is CharacterState, 5);
            }
            finally
            {
                System.Console.SetIn(input);
            }
            Assert.Null(host.Get(() => host.Service<IProfileInterface>().GetCharacters())[0]);
        }

        [Fact]
        public void DeletingEmptiesTheSlot()
        {
            host.StartAtMainMenu();
            host.Get(() => host.AddCharacter());
            host.Do(() => host.Top.Button_A_Pressed());
            host.Do(() => host.Top.Button_X_Pressed());
            Assert.IsType<DeleteCharacterState>(host.Get(() => host.Top));
            host.Do(() => host.Top.Button_A_Pressed());
            Assert.IsType<CharacterState>(host.Get(() => host.Top));
            Assert.Null(host.Get(() => host.Service<IProfileInterface>().GetCharacters())[0]);
        }
    }
}
