/*
 * Draws a scrolling recipe list from the profile's flags, showing known recipes by icon and name
 * and unknown ones as "???". Below the list, it shows the two ingredients of the highlighted
 * recipe. List position i stands for the item at i + MixMap.INDEX_OFFSET in ItemMap.Items, and
 * that offset is also used to look up ingredients in MixMap. The cursor and window are handled as
 * in the inventory screen, with index and topIndex shared between Draw and the button handlers,
 * but the list length is fixed by the flags array. A null flags array shows "No recipes" and
 * disables all movement.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace OCD
{
    public class RecipeState : BaseState
    {
        Texture2D sprites;
        int index;
        int topIndex;
        /// <summary>
        /// Offset from topIndex to the last visible row, giving six visible rows, which matches the
        /// fixed border height of 6 * 36 + 6.
        /// </summary>
        int maxIndex = 5;
        Texture2D xpBar;
        /// <summary>
        /// List positions compared against i in Draw; these two entries show a fixed text in both
        /// ingredient lines instead of looking the ingredients up.
        /// </summary>
        static int ANY_ITEM = 197 - MixMap.INDEX_OFFSET;
        static int DUPLICATE = 218 - MixMap.INDEX_OFFSET;
        /// <summary>
        /// One flag per list position; true shows the item's icon and name, false shows "???".
        /// </summary>
        bool[] recipes;

        public RecipeState(StateManager newParent) : base (newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            index = 0;
            topIndex = 0;

            recipes = profile.GetRecipes();
            
            SetPresence(GamerPresenceMode.SettingUpMatch);
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            // Unlike the inventory screen, this border always has a fixed size, whatever the
            // number of entries.
            asset.DrawBorder(spriteBatch, 80, 90, 490, ((6) * 36) + 6, Color.Blue);

            if(recipes != null)
            {
                
                // The ingredient pair comes packed into one number: the value divided by 1000 is
                // the first item index, and the remainder is the second, so 12034 gives 12 and 34.
                // It is computed for the selected recipe before the loop.
                long ingredient1 = MixMap.GetIngredients(index + MixMap.INDEX_OFFSET);
                int ingredient1Index = (int)(ingredient1 / 1000);
                int ingredient2Index = (int)(ingredient1 - ingredient1Index * 1000);
                int textIndex = 0;
                for(int i = topIndex; i <= topIndex + maxIndex && i < recipes.Length; ++i)
                {
                    textIndex = i - topIndex;
                    // The plus icon sits in the left column on the first ingredient line, two rows
                    // below the six list rows.
                    spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 104 + (maxIndex + 2) * 36), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Plus.X, AssetManager.TILE_SIZE * BorderMap.Plus.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                    // Only a known recipe gets its own icon and real name; unknown ones show text
                    // only.
                    if (recipes[i])
                    {
                        spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + (textIndex) * 36), new Rectangle(AssetManager.TILE_SIZE * ItemMap.Items[i + MixMap.INDEX_OFFSET].Image.X, AssetManager.TILE_SIZE * ItemMap.Items[i + MixMap.INDEX_OFFSET].Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                        if (i == index)
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, ItemMap.Items[i + MixMap.INDEX_OFFSET].Name, false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + (textIndex) * 36));
                            // Ingredients are shown only for the selected row, on the two lines
                            // after the list (rows maxIndex + 2 and maxIndex + 3).
                            if (i == ANY_ITEM)
                            {
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Any Item", false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (maxIndex + 2) * 36));
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Any Item", false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (maxIndex + 3) * 36));
                            }
                            else if (i == DUPLICATE)
                            {
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Same Item", false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (maxIndex + 2) * 36));
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Same Item", false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (maxIndex + 3) * 36));
                            }
                            else
                            {
                                // The decoded indices are used directly in ItemMap.Items, without
                                // INDEX_OFFSET, unlike the recipe entries themselves.
                                spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + (maxIndex + 2) * 36), new Rectangle(AssetManager.TILE_SIZE * ItemMap.Items[ingredient1Index].Image.X, AssetManager.TILE_SIZE * ItemMap.Items[ingredient1Index].Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, ItemMap.Items[ingredient1Index].Name, false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (maxIndex + 2) * 36));
                                spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + (maxIndex + 3) * 36), new Rectangle(AssetManager.TILE_SIZE * ItemMap.Items[ingredient2Index].Image.X, AssetManager.TILE_SIZE * ItemMap.Items[ingredient2Index].Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, ItemMap.Items[ingredient2Index].Name, false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (maxIndex + 3) * 36));
                            }
                        }
                        else
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, ItemMap.Items[i + MixMap.INDEX_OFFSET].Name, false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (textIndex) * 36));
                        }
                    }
                    else
                    {
                        // For an unknown recipe that is selected, both ingredient lines are hidden
                        // as "???" as well.
                        if (i == index)
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "???", false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + (textIndex) * 36));
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "???", false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (maxIndex + 2) * 36));
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "???", false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (maxIndex + 3) * 36));
                        }
                        else
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "???", false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (textIndex) * 36));
                        }
                    }
                }
            }
            else
            {
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "No recipes", false, glowColor, Color.Black, Global.AdjustedVector2(126, 104));
            }
            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));

            // The cursor is placed by the selected row's offset within the window, as on the
            // inventory screen.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (index - topIndex) + 96), Global.CURSOR_AREA, Color.White);
            if(topIndex != 0)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 50), new Rectangle(AssetManager.TILE_SIZE * Global.UP_ARROW.X, AssetManager.TILE_SIZE * Global.UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }
            // The down arrow appears only when a flags array exists and some entries lie beyond
            // the sixth visible row.
            if(recipes != null && topIndex + maxIndex < recipes.Length - 1)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 106 + (maxIndex + 1) * 36), new Rectangle(AssetManager.TILE_SIZE * Global.DOWN_ARROW.X, AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Recipes", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));

            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            parent.Pop();
            base.Button_B_Pressed();
        }

        public override void Button_Up_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Movement needs a non-null, non-empty flags array; otherwise, only the sound plays.
            if(recipes != null && recipes.Length > 0)
            {
                // Clamps at the first entry, and scrolls the window up when the cursor leaves it
                // at the top.
                if((--index) < 0)
                {
                    index = 0;
                }
                else if(index < topIndex)
                {
                    topIndex = index;
                }
            }
            
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (recipes != null && recipes.Length > 0)
            {
                // Clamps at the last flag, and scrolls so the cursor becomes the bottom row when
                // it passes topIndex + 5.
                if ((++index) > recipes.Length - 1)
                {
                    index = recipes.Length - 1;
                }
                else if (index > topIndex + maxIndex)
                {
                    topIndex = index - maxIndex;
                }
            }
            base.Button_Down_Pressed();
        }

        public override void Button_Left_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (recipes != null && recipes.Length > 0)
            {
                // From the top row, this pages back five entries (clamped at 0) and makes that the
                // new top row; otherwise, it jumps to the top row.
                if (index == topIndex)
                {
                    index -= maxIndex;
                    if (index < 0)
                    {
                        index = 0;
                    }
                    topIndex = index;
                }
                else
                {
                    index = topIndex;
                }
            }
            base.Button_Left_Trigger_Pressed();
        }

        public override void Button_Right_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (recipes != null && recipes.Length > 0)
            {
                // From the bottom row, this pages forward five entries, clamps to the last flag
                // and puts the cursor on the bottom row. Otherwise, it jumps to the bottom row, or
                // to the last entry if the list is shorter.
                if (index == topIndex + maxIndex)
                {
                    index += maxIndex;
                    if (index > recipes.Length - 1)
                    {
                        index = recipes.Length - 1;
                    }
                    topIndex = index - maxIndex;
                }
                else
                {
                    index = topIndex + maxIndex;
                    if (index > recipes.Length - 1)
                    {
                        index = recipes.Length - 1;
                    }
                }
            }
            base.Button_Right_Trigger_Pressed();
        }
    }
}
