/*
 * Tests the forge's dice game and the piece it makes. Two Random subclasses replace Global.RANDOM
 * to make the dice predictable, and each test that swaps it restores the old one in finally. One
 * test reaches ForgeState through the menus and then checks the forged sword in the inventory and
 * on the left arm. One checks ForgeState.Score category by category, and one checks the roll limit
 * that PATIENCE raises.
 */
using System;
using OCD;
using Xunit;

namespace OCD.Tests
{
    public class ForgeTests
    {
        private readonly GameHost host = GameHost.Instance;

        /// <summary>Always the lowest value asked for: the dice all show one in the first colour.</summary>
        private class LowestRandom : Random
        {
            public override int Next(int minValue, int maxValue) { return minValue; }
        }

        /// <summary>Counts up, so every roll changes the dice.</summary>
        private class CountingRandom : Random
        {
            private int calls;
            /// <summary>
            /// The counter is shared by every call, whatever the range. For Next(1, 7) the calls
            /// give 1, 2, 3, 4, 5, 6, then 1 again, so two rolls in a row never give the same dice.
            /// </summary>
            public override int Next(int minValue, int maxValue) { return minValue + calls++ % (maxValue - minValue); }
        }

        [Fact]
        public void ForgingMakesAStrongerPieceWithTheComponentsEffect()
        {
            // The generator is global, so it is saved here and restored in finally for the tests
            // that follow.
            Random random = Global.RANDOM;
            try
            {
                host.StartAtMainMenu(trial: false);
                Character character = host.Get(() => host.AddCharacter());
                Inventory inventory = host.Get(() => host.Service<IProfileInterface>().GetInventory());
                // The casts need entry 231 to be Equipment and entry 8 to be a Component. Both go
                // into the inventory, where the forge menus find them.
                Equipment sword = (Equipment)ItemMap.Items[231];
                Component scroll = (Component)ItemMap.Items[8];
                inventory.AddItem(sword, 1);
                inventory.AddItem(scroll, 1);
                // The generator is swapped only now, after setup and before any dice are rolled.
                Global.RANDOM = new LowestRandom();

                // Craft, then Forge, then the sword and the scroll.
                host.Push(states => new GameMenuState(states));
                host.Do(() =>
                {
                    for (int i = 0; i < 3; i++) host.Top.Button_Down_Pressed();
                    host.Top.Button_A_Pressed();
                    host.Top.Button_A_Pressed();
                    host.Top.Button_A_Pressed();
                    host.Top.Button_A_Pressed();
                });
                ForgeState forge = Assert.IsType<ForgeState>(host.Get(() => host.Top));
                host.Do(() =>
                {
                    // With LowestRandom, every die shows one in the same colour, so Five of a Kind
                    // is met. By the Score cases below, it scores 120 plus the dice sum of 5.
                    forge.Button_A_Pressed();
                    forge.Button_X_Pressed();
                    // Up from Pair wraps to Five of a Kind.
                    forge.Button_Up_Pressed();
                    forge.Button_Y_Pressed();
                });

                Equipment forged = null;
                foreach (InventoryEntry entry in inventory.GetEquipmentList(EquipmentType.WEAPON_SWORD))
                {
                    // Forged pieces get an ID of 1000 or more, which sets them apart from the
                    // map's items. The loop keeps the last one it finds.
                    if (entry.Entry.ID >= 1000) forged = (Equipment)entry.Entry;
                }
                Assert.NotNull(forged);
                Assert.True(forged.Attack > sword.Attack && forged.Defense > sword.Defense);
                // Assert.Same checks that the forged piece holds the scroll's own effect object,
                // not an equal copy.
                Assert.Same(scroll.Effect, forged.Effect);
                Assert.True(host.Get(() => host.Service<IProfileInterface>().GetAwards())[(int)Awards.SHINY]);
                // Forging uses up the original sword, so its count must be zero.
                Assert.Equal(0, inventory.GetItemCount(sword));

                host.Do(() => host.Top.Button_B_Pressed());
                Assert.IsType<GameMenuState>(host.Get(() => host.Top));

                // Equipment, the left arm, then the only piece that fits.
                host.Push(states => new EquipmentState(states));
                host.Do(() =>
                {
                    host.Top.Button_Down_Pressed();
                    host.Top.Button_Down_Pressed();
                    host.Top.Button_A_Pressed();
                    host.Top.Button_A_Pressed();
                });
                // The forged sword must be the one on the left arm, reached through Down, Down, A,
                // A.
                Assert.Same(forged, character.equippedItems[(int)EquipmentPosition.LEFT_ARM]);
            }
            finally
            {
                Global.RANDOM = random;
            }
        }

        [Fact]
        public void CategoriesScoreTheirPointsPlusTheDiceOnlyWhenMet()
        {
            // Only category 4 looks at the colours. All zeros count as one colour, and mixed has a
            // different colour in its second die.
            int[] oneColor = { 0, 0, 0, 0, 0 };
            int[] mixed = { 0, 1, 0, 0, 0 };
            int[] pair = { 2, 2, 3, 4, 6 }, twoPair = { 2, 2, 3, 3, 6 }, three = { 5, 5, 5, 1, 2 };
            int[] straight = { 2, 3, 4, 5, 6 }, gap = { 1, 2, 3, 4, 6 }, fullHouse = { 4, 4, 4, 6, 6 };
            int[] four = { 1, 1, 1, 1, 3 }, five = { 6, 6, 6, 6, 6 };

            // A met category scores its base plus the sum of all five dice. For a pair, that is 10
            // + (2+2+3+4+6) = 27. The bases for categories 0 to 7 are 10, 20, 30, 40, 50, 60, 80
            // and 120. An unmet category scores 0.
            Assert.Equal(10 + 17, ForgeState.Score(0, pair, mixed));
            Assert.Equal(0, ForgeState.Score(0, gap, mixed));
            Assert.Equal(20 + 16, ForgeState.Score(1, twoPair, mixed));
            Assert.Equal(0, ForgeState.Score(1, pair, mixed));
            Assert.Equal(30 + 18, ForgeState.Score(2, three, mixed));
            Assert.Equal(0, ForgeState.Score(2, twoPair, mixed));
            Assert.Equal(40 + 20, ForgeState.Score(3, straight, mixed));
            Assert.Equal(0, ForgeState.Score(3, gap, mixed));
            // Category 4 depends only on colour: gap is not a straight, yet with one colour it
            // scores 50 + 16.
            Assert.Equal(50 + 16, ForgeState.Score(4, gap, oneColor));
            Assert.Equal(0, ForgeState.Score(4, gap, mixed));
            Assert.Equal(60 + 24, ForgeState.Score(5, fullHouse, mixed));
            // Three of a kind without the pair is not a full house, so it scores 0.
            Assert.Equal(0, ForgeState.Score(5, three, mixed));
            Assert.Equal(80 + 7, ForgeState.Score(6, four, mixed));
            Assert.Equal(0, ForgeState.Score(6, three, mixed));
            Assert.Equal(120 + 30, ForgeState.Score(7, five, mixed));
            Assert.Equal(0, ForgeState.Score(7, four, mixed));
        }

        [Fact]
        public void RollsStopAtTheLimitThatPatienceRaisesAndForgingStillWorks()
        {
            Random random = Global.RANDOM;
            try
            {
                host.StartAtMainMenu(trial: false);
                Character character = host.Get(() => host.AddCharacter());
                // PATIENCE level 10 adds two rolls to BASE_ROLLS, as the first assert checks.
                character.stats[(int)StatType.PATIENCE].Level = 10;
                Inventory inventory = host.Get(() => host.Service<IProfileInterface>().GetInventory());
                // CountingRandom makes every roll change the dice, so unchanged dice below prove
                // that no roll happened.
                Global.RANDOM = new CountingRandom();
                ForgeState forge = host.Push(states => new ForgeState(states, (Equipment)ItemMap.Items[231], (Component)ItemMap.Items[8]));

                Assert.Equal(ForgeState.BASE_ROLLS + 2, forge.rollsLeft);
                host.Do(() => { for (int i = 0; i < ForgeState.BASE_ROLLS + 2; i++) forge.Button_X_Pressed(); });
                // The array is cloned because comparing forge.dice with itself would pass even if
                // a roll had changed it.
                int[] dice = (int[])forge.dice.Clone();
                // X is pressed once more than the limit allows, then A. Neither press may change
                // the dice, and rollsLeft must stay at zero.
                host.Do(() => { forge.Button_X_Pressed(); forge.Button_A_Pressed(); });
                Assert.Equal(0, forge.rollsLeft);
                Assert.Equal(dice, forge.dice);

                host.Do(() => forge.Button_Y_Pressed());
                // The sword was never put in the inventory here, so the only equipment must be the
                // forged piece. Forging still works with no rolls left.
                Assert.Single(inventory.GetEquipmentList());
            }
            finally
            {
                Global.RANDOM = random;
            }
        }
    }
}
