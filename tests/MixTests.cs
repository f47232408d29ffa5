/*
 * Checks ingredient mixing on the shared GameHost: each test starts at the main menu with a new
 * character, pushes a mix or mix-select state, drives it with button presses inside host.Do, and
 * reads inventory, recipes, awards or console output back through host.Get.
 */
using System.IO;
using OCD;
using Xunit;

namespace OCD.Tests
{
    public class MixTests
    {
        /// <summary>
        /// One GameHost.Instance is shared by every test, so each test begins with StartAtMainMenu
        /// and AddCharacter before touching the profile.
        /// </summary>
        private readonly GameHost host = GameHost.Instance;

        [Fact]
        public void MixingARecipesIngredientsMakesItsItemAndUnlocksIt()
        {
            host.StartAtMainMenu(trial: false);
            host.Get(() => host.AddCharacter());
            IProfileInterface profile = host.Service<IProfileInterface>();
            Inventory inventory = host.Get(() => profile.GetInventory());
            inventory.AddItem(ItemMap.Items[45], 1);
            inventory.AddItem(ItemMap.Items[81], 1);
            // Only items 45 and 81 are added, and the presses below must leave a MixState on top
            // with one item 189 made and item 45 used up.
            host.Push(states => new MixSelectState(states));

            host.Do(() => { host.Top.Button_A_Pressed(); host.Top.Button_Down_Pressed(); host.Top.Button_A_Pressed(); });
            Assert.IsType<MixState>(host.Get(() => host.Top));
            Assert.Equal(1, inventory.GetItemCount(ItemMap.Items[189]));
            Assert.Equal(0, inventory.GetItemCount(ItemMap.Items[45]));
            // Recipe slot 0 turns true once item 189 has been made.
            Assert.True(host.Get(() => profile.GetRecipes())[0]);
        }

        [Fact]
        public void MixingWithoutARecipeGivesTheConsolationPrize()
        {
            host.StartAtMainMenu(trial: false);
            host.Get(() => host.AddCharacter());
            IProfileInterface profile = host.Service<IProfileInterface>();
            // No buttons are pressed after this push, so pushing a MixState with two ingredients
            // carries out the mix by itself.
            host.Push(states => new MixState(states, (Ingredient)ItemMap.Items[45], (Ingredient)ItemMap.Items[46]));
            // One is mixed, the other is the award's own reward.
            Assert.Equal(2, host.Get(() => profile.GetInventory()).GetItemCount(ItemMap.Items[197]));
            Assert.True(host.Get(() => profile.GetAwards())[(int)Awards.CONSOLATION]);
        }

        [Fact]
        public void SharedMessageNamesTheItemBeforeItsEffect()
        {
            host.StartAtMainMenu(trial: false);
            host.Get(() => host.AddCharacter());
            MixState mix = host.Push(states => new MixState(states, (Ingredient)ItemMap.Items[45], (Ingredient)ItemMap.Items[81]));
            TextWriter output = System.Console.Out;
            StringWriter sent = new StringWriter();
            // Console.Out is swapped to capture what the Y press writes, and restored in finally
            // so a throw doesn't leave later tests writing into this buffer.
            System.Console.SetOut(sent);
            try
            {
                host.Do(() => mix.Button_Y_Pressed());
            }
            finally
            {
                System.Console.SetOut(output);
            }
            Item item = ItemMap.Items[189];
            Assert.Contains("I just mixed a " + item.Name + " with (+" + item.Effect.Change + ") " + Constants.SKILL_NAME[(int)item.Effect.Stat] + " in the Indie Game", sent.ToString());
            // TrimEnd drops the trailing newline so the message's closing period can be checked.
            Assert.EndsWith(".", sent.ToString().TrimEnd());
        }
    }
}
