/*
 * Each test gives a new character exactly what one purchase costs, pushes a growth screen
 * directly, presses A, and checks both the raised level and the points spent. The Stats test
 * presses A a second time with no LP left to show nothing changes. The Inventory test uses one of
 * two copies of item 1 and discards the other with X.
 */
using OCD;
using Xunit;

namespace OCD.Tests
{
    /// <summary>The Stats, Skills, Magic and Inventory screens of the game menu.</summary>
    public class GrowthTests
    {
        private readonly GameHost host = GameHost.Instance;

        [Fact]
        public void StatsSpendLevelPointsOnlyWhenThereAreEnough()
        {
            host.StartAtMainMenu();
            Character character = host.Get(() => host.AddCharacter());
            Stat health = character.stats[(int)StatType.HEALTH];
            // Next is the cost of the next level, so after one level LP drops from cost to 0.
            long level = health.Level, cost = health.Next;
            character.LP = cost;
            host.Push(states => new StatState(states));

            host.Do(() => host.Top.Button_A_Pressed());
            Assert.Equal(level + 1, health.Level);
            Assert.Equal(0, character.LP);

            // With LP now at 0, a second A must leave HEALTH at its new level.
            host.Do(() => host.Top.Button_A_Pressed());
            Assert.Equal(level + 1, health.Level);
        }

        [Fact]
        public void SkillsSpendSkillPoints()
        {
            host.StartAtMainMenu();
            Character character = host.Get(() => host.AddCharacter());
            Stat charm = character.stats[(int)StatType.CHARM];
            // Giving one point more than the cost shows that only Next is taken: CHARM rises to 1
            // and SP keeps 1.
            character.SP = charm.Next + 1;
            host.Push(states => new SkillState(states));

            host.Do(() => host.Top.Button_A_Pressed());
            Assert.Equal(1, charm.Level);
            Assert.Equal(1, character.SP);
        }

        [Fact]
        public void MagicSpendsSkillPointsOnTheAffinityAndAbilityPointsOnSpells()
        {
            host.StartAtMainMenu();
            Character character = host.Get(() => host.AddCharacter());
            character.SP = character.stats[(int)StatType.AFFINITY_FIRE].Next;
            SpellProgress first = character.spells[(int)SpellManager.Order[Affinity.FIRE][0]];
            character.AP = first.Next;
            host.Push(states => new MagicState(states));

            // A raises the fire affinity with SP. Down and A then learn the first spell in the
            // fire order with AP, spending both exactly to 0.
            host.Do(() => { host.Top.Button_A_Pressed(); host.Top.Button_Down_Pressed(); host.Top.Button_A_Pressed(); });
            Assert.Equal(1, character.stats[(int)StatType.AFFINITY_FIRE].Level);
            Assert.Equal(1, first.Level);
            Assert.Equal(0, character.SP);
            Assert.Equal(0, character.AP);
        }

        [Fact]
        public void InventoryUsesAnItemOnTheCharacterAndDiscards()
        {
            host.StartAtMainMenu();
            Character character = host.Get(() => host.AddCharacter());
            Inventory inventory = host.Get(() => host.Service<IProfileInterface>().GetInventory());
            inventory.AddItem(ItemMap.Items[1], 2);
            long magic = character.stats[(int)StatType.MAGIC].Level;
            host.Push(states => new InventoryState(states, character));

            host.Do(() => host.Top.Button_A_Pressed());
            // Item 1 raises MAGIC by 10, and one of the two copies is used up.
            Assert.Equal(magic + 10, character.stats[(int)StatType.MAGIC].Level);
            Assert.Equal(1, inventory.GetItemCount(ItemMap.Items[1]));

            host.Do(() => host.Top.Button_X_Pressed());
            // X discards the remaining copy, so the inventory's item list ends up empty.
            Assert.Empty(inventory.items);
        }
    }
}
