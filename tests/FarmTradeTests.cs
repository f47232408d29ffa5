/*
 * Follows farmed goods into a trade. The test farms for one frame, ends the farm with B and takes
 * Trade on the finish menu. It then gives the character 5 copper and buys the first material item.
 * At CHARM level 5 its price of 10 copper falls to 10 − 5 = 5, so the buy uses all 5 copper and
 * adds one of item 128 to the inventory.
 */
using OCD;
using Xunit;

namespace OCD.Tests
{
    public class FarmTradeTests
    {
        private readonly GameHost host = GameHost.Instance;

        [Fact]
        public void FarmedResourcesBuyAnItemAtTheCharmReducedCost()
        {
            host.StartAtMainMenu();
            Character character = host.Get(() => host.AddCharacter());
            character.stats[(int)StatType.CHARM].Level = 5;

            host.Push(states => new FarmState(states, FarmType.MATERIAL));
            host.Do(() => host.Top.Button_A_Pressed());
            // The single frame gives the farm time to put something into the character's buffers
            // before B ends it.
            host.Frames(1);
            host.Do(() => host.Top.Button_B_Pressed());
            long farmed = 0;
            // Only the first five buffers are summed, and at least one of them must have grown.
            for (int i = 0; i < 5; i++) farmed += character.buffers[i].Amount;
            Assert.True(farmed > 0);

            // "Trade" on the finish menu replaces the farm with the material trader.
            host.Do(() => { host.Top.Button_Down_Pressed(); host.Top.Button_A_Pressed(); });
            Assert.IsType<TradeState>(host.Get(() => host.Top));

            // The first material item costs 10 copper, less the CHARM level.
            character.buffers[(int)FarmSubtype.MATERIAL_COPPER].Amount = 5;
            Inventory inventory = host.Get(() => host.Service<IProfileInterface>().GetInventory());
            host.Do(() => host.Top.Button_A_Pressed());
            Assert.Equal(0, character.buffers[(int)FarmSubtype.MATERIAL_COPPER].Amount);
            Assert.Equal(1, inventory.GetItemCount(ItemMap.Items[128]));
        }
    }
}
