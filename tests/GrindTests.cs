using OCD;
using Xunit;

namespace OCD.Tests
{
    public class GrindTests
    {
        private readonly GameHost host = GameHost.Instance;

        [Fact]
        public void LevelTenCharacterWithLowHealthGetsObsessionWhenTheGrindEnds()
        {
            host.StartAtMainMenu();
            Character character = host.Get(() => host.AddCharacter());
            character.stats[(int)StatType.LEVEL].Level = 10;
            Assert.True(character.stats[(int)StatType.HEALTH].Level < 10);

            host.Push(states => new GrindState(states, GrindType.LEVEL));
            host.Do(() => host.Top.Button_B_Pressed());

            Assert.True(host.Get(() => host.Service<IProfileInterface>().GetAwards())[(int)Awards.OBSESSION]);
        }
    }
}
