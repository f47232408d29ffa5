/*
 * Tests what ending a grind run awards or banks. One test checks that ending a level grind with B
 * at LEVEL 10, with HEALTH below 10, unlocks OBSESSION. The other two set GrindState's private
 * score, moves, board and movement fields through reflection to stage the end of a run. They check
 * that B banks a run only once.
 */
using System.Reflection;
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
            // This checks a precondition: a new warrior starts with HEALTH below 10, which the
            // award needs.
            Assert.True(character.stats[(int)StatType.HEALTH].Level < 10);

            host.Push(states => new GrindState(states, GrindType.LEVEL));
            host.Do(() => host.Top.Button_B_Pressed());

            Assert.True(host.Get(() => host.Service<IProfileInterface>().GetAwards())[(int)Awards.OBSESSION]);
        }

        [Fact]
        public void RunEndedWithBIsNotBankedAgainWhenTheLastMoveRunsOut()
        {
            host.StartAtMainMenu();
            Character character = host.Get(() => host.AddCharacter());
            GrindState grind = host.Push(states => new GrindState(states, GrindType.MAGIC));
            typeof(GrindState).GetField("score", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grind, 10L);
            host.Do(() => grind.Button_B_Pressed());
            // AP and LP are read right after B has banked the score of 10. The later game-over
            // check must leave them unchanged.
            long ap = character.AP;
            long lp = character.LP;

            // The last swap's squares still fall and use up the final move.
            typeof(GrindState).GetField("moves", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grind, 0L);
            // With moves set to zero, CheckForGameover is called directly, as the last falling
            // squares would call it.
            host.Do(() => grind.CheckForGameover());
            Assert.Equal(ap, character.AP);
            Assert.Equal(lp, character.LP);
        }

        [Fact]
        public void RunEndedWithBDuringASwapKeepsTheScoreItBanked()
        {
            host.StartAtMainMenu();
            host.Get(() => host.AddCharacter());
            GrindState grind = host.Push(states => new GrindState(states, GrindType.MAGIC));
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            GrindSquare[][] board = (GrindSquare[][])typeof(GrindState).GetField("board", flags).GetValue(grind);
            host.Do(() =>
            {
                // The swap has just made a line of three when B ends the run.
                for (int x = 0; x < 3; x++) board[0][x] = board[0][0];
                // Copying square 0 across the first row makes a line of three. SWAPPING then puts
                // the run in the middle of a swap when B is pressed.
                typeof(GrindState).GetField("movement", flags).SetValue(grind, Movement.SWAPPING);
                grind.Button_B_Pressed();
            });
            // Two frames give the pending line time to be handled. The score must still read 0,
            // because B has already banked and cleared it.
            host.Frames(2);
            Assert.Equal(0L, typeof(GrindState).GetField("score", flags).GetValue(grind));
        }
    }
}
