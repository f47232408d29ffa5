/*
 * Shows the result of mixing two ingredients; the result is decided and added to the profile's
 * inventory as soon as the screen is constructed. MixItem turns the ingredient pair into an
 * order-independent key, looks it up in MixMap.Recipes, falls back to fixed ItemMap entries when
 * no recipe matches, and marks the result's recipe as unlocked. Draw shows the item and its stat
 * effect. A or B restore the main music and pop the screen, and Y offers to share the result as a
 * message.
 */
using OCD;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace OCD
{
    public class MixState : BaseState
    {
        Texture2D sprites;
        Texture2D xpBar;
        Inventory inventory;
        Item mixedItem;

        bool newRecipe;

        public MixState(StateManager newParent, Ingredient ingredientComponent1, Ingredient ingredientComponent2)
            : base(newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            newRecipe = false;

            inventory = profile.GetInventory();
            // The mix happens in the constructor, so building this state is enough to grant one of
            // the result item, and leaving with A or B neither adds nor undoes anything.
            mixedItem = MixItem(ingredientComponent1, ingredientComponent2);
            inventory.AddItem(mixedItem, 1);

            SetPresence(GamerPresenceMode.ScenarioMode);
        }

        /// <summary>
        /// Builds the key as the larger ID times 1000 plus the smaller, so 12 and 7 give 12007 in
        /// either order, and equal IDs give ID * 1001. The key stays unambiguous only while the
        /// smaller ID is below 1000.
        /// </summary>
        public Item MixItem(Ingredient item1, Ingredient item2)
        {
            Item items = null;
            int hashValue = 0;

            // Check recipe book
            if (item1.ID < item2.ID)
            {
                hashValue = ((item2.ID * 1000) + item1.ID);
            }
            else
            {
                hashValue = ((item1.ID * 1000) + item2.ID);
            }

            
            // A recipe entry wins over both fallbacks, so a recipe keyed on two identical
            // ingredients is used instead of the same-ingredient result below.
            if (MixMap.Recipes.ContainsKey(hashValue))
            {
                items = ItemMap.Items[MixMap.Recipes[hashValue]];
            }
            else if (item1.ID == item2.ID)
            {
                items = ItemMap.Items[218];
            }
            else
            {
                // Any other unmatched pair gives this fixed entry and also unlocks the CONSOLATION
                // award.
                items = ItemMap.Items[197];
                profile.UnlockAward(Awards.CONSOLATION);
            }

            // Every outcome, fallbacks included, is passed to UnlockRecipe with its ID shifted
            // down by MixMap.INDEX_OFFSET, and the returned flag is kept in newRecipe.
            newRecipe = profile.UnlockRecipe(items.ID - MixMap.INDEX_OFFSET);

            return items;
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            asset.DrawBorder(spriteBatch, 80, 090, 390, 36 * 8 + 6, Color.Blue);

            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "You created a new", Color.White, Color.Black, Global.AdjustedVector2(175, 104 + 36));

            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, mixedItem.Name, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + 108));
            spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + 108), new Rectangle(AssetManager.TILE_SIZE * mixedItem.Image.X, AssetManager.TILE_SIZE * mixedItem.Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

            // The stat line is skipped for items without an Effect, and the share text in
            // Button_Y_Pressed makes the same check.
            if (mixedItem.Effect != null)
            {
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Increases " + Constants.SKILL_NAME[(int)mixedItem.Effect.Stat] + " by " + mixedItem.Effect.Change, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + 144));
            }

            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * 3 + 96), Global.CURSOR_AREA, Color.White);

            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 374), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.Y].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.Y].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Share", Color.White, Color.Black, Global.AdjustedVector2(515, 382));

            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Back", Color.White, Color.Black, Global.AdjustedVector2(515, 410));

            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Mix", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));

            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        /// <summary>
        /// A and B both restore the main music and pop the screen; only the sound differs.
        /// </summary>
        public override void Button_A_Pressed()
        {
            audio.PlaySound(Sound.MENU_SELECT);
            audio.PlayMusic(Music.MAIN);
            parent.Pop();
            base.Button_A_Pressed();
        }

        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            audio.PlayMusic(Music.MAIN);
            parent.Pop();
            base.Button_B_Pressed();
        }

        /// <summary>
        /// Sharing needs a non-null result, a closed guide and communication not blocked for the
        /// current gamer. Any exception from building or showing the compose message is swallowed,
        /// so a failed share leaves the screen as it was.
        /// </summary>
        public override void Button_Y_Pressed()
        {
            if (mixedItem != null)
            {
                try
                {
                    if (!Guide.IsVisible && currentGamer.Privileges.AllowCommunication != GamerPrivilegeSetting.Blocked)
                    {
                        string s = "I just mixed a " + mixedItem.Name + " ";
                        if (mixedItem.Effect != null)
                        {
                            s += "with (+" + mixedItem.Effect.Change + ") " + Constants.SKILL_NAME[(int)mixedItem.Effect.Stat] + " ";
                        }
                        s += "in the Indie Game \"O.C.D.\" by SymeVan Games.";
                        Guide.ShowComposeMessage(currentGamer.PlayerIndex, s, null);
                    }
                }
                catch
                {
                }
            }

            base.Button_Y_Pressed();
        }
    }
}
