/*
 * Draws and drives a scrolling inventory screen that lists the profile's items with their icons,
 * names and counts. It also lets the player move a cursor, use an item on a character, discard an
 * item, or leave. The selected position (index) and the first visible row (topIndex) are shared by
 * Draw and every button handler. Each handler that moves or removes entries adjusts both values so
 * that Draw can read items[index] and show a window of at most maxIndex + 1 rows. Item use needs a
 * character from the constructor; with none, usable items show no A prompt and pressing A plays
 * the error sound.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace OCD
{
    public class InventoryState : BaseState
    {
        Texture2D sprites;
        /// <summary>
        /// Absolute position of the highlighted entry in inventory.items, not its row on screen.
        /// </summary>
        int index;
        /// <summary>
        /// Position in inventory.items shown on the first visible row.
        /// </summary>
        int topIndex;
        /// <summary>
        /// Offset from topIndex to the last visible row, so the list shows rows topIndex through
        /// topIndex + 6, seven in all.
        /// </summary>
        int maxIndex = 6;
        Texture2D xpBar;
        /// <summary>
        /// May be null; Draw and Button_A_Pressed both check it before offering or allowing item
        /// use.
        /// </summary>
        Character character;
        Inventory inventory;

        public InventoryState(StateManager newParent, Character newCharacter) : base (newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            index = 0;
            topIndex = 0;

            character = newCharacter;
            // Removals made here go through this Inventory object, so items shrinks while the
            // screen is open.
            inventory = profile.GetInventory();
            SetPresence(GamerPresenceMode.SettingUpMatch);
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            // The border height follows the item count, clamped to between one and seven rows of
            // 36 pixels plus 6: 0 items gives 42, 3 items give 114, and 20 items give 7 * 36 + 6 =
            // 258.
            asset.DrawBorder(spriteBatch, 80, 90, 490, ((Math.Min(Math.Max(1, inventory.items.Count), maxIndex + 1)) * 36) + 6, Color.Blue);

            if (inventory.items.Count > 0)
            {
                int textIndex = 0;
                // Stops at whichever comes first, the seventh visible row or the end of the list;
                // textIndex turns the absolute position into a row on screen.
                for (int i = topIndex; i <= topIndex + maxIndex && i < inventory.items.Count; ++i)
                {
                    textIndex = i - topIndex;
                    spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + (textIndex) * 36), new Rectangle(AssetManager.TILE_SIZE * inventory.items[i].Entry.Image.X, AssetManager.TILE_SIZE * inventory.items[i].Entry.Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                    // The selected row is drawn in the glow color, the others in white.
                    if(i == index)
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, inventory.items[i].Entry.Name, false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + (textIndex) * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + inventory.items[i].Count, true, glowColor, Color.Black, Global.AdjustedVector2(525, 104 + (textIndex) * 36));
                    }
                    else
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, inventory.items[i].Entry.Name, false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + (textIndex) * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + inventory.items[i].Count, true, Color.White, Color.Black, Global.AdjustedVector2(525, 104 + (textIndex) * 36));
                    }
                    
                    
                }
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Owned", true, Color.White, Color.Black, Global.AdjustedVector2(525, 68));
                // Reads items[index] directly, so the handlers must keep index below items.Count
                // whenever the list is non-empty. Types not listed here draw no description line.
                switch (inventory.items[index].Entry.Type)
                {
                    case ItemType.COMPONENT:
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Forging component", false, Color.White, Color.Black, Global.AdjustedVector2(126, 382));
                        break;
                    case ItemType.INGREDIENT:
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Mixing ingredient", false, Color.White, Color.Black, Global.AdjustedVector2(126, 382));
                        break;
                    case ItemType.EQUIPMENT:
                        if (inventory.items[index].Entry.Effect != null)
                        {
                            // Constants.SKILL_NAME is indexed by the numeric value of the effect's
                            // Stat, and Change is printed as it is.
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Increases " + Constants.SKILL_NAME[(int)inventory.items[index].Entry.Effect.Stat] + " by " + inventory.items[index].Entry.Effect.Change, false, Color.White, Color.Black, Global.AdjustedVector2(126, 382));
                        }
                        else
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "No Effects", false, Color.White, Color.Black, Global.AdjustedVector2(126, 382));
                        }
                        break;
                    case ItemType.ITEM:
                        if (inventory.items[index].Entry.Effect != null)
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Increases " + Constants.SKILL_NAME[(int)inventory.items[index].Entry.Effect.Stat] + " by " + inventory.items[index].Entry.Effect.Change, false, Color.White, Color.Black, Global.AdjustedVector2(126, 382));
                            // The A prompt appears only when a character is present, matching the
                            // conditions Button_A_Pressed checks.
                            if (character != null)
                            {
                                spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 374), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.A].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.A].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                            }
                        }
                        break;
                }
                spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 374), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.X].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.X].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Discard", false, Color.White, Color.Black, Global.AdjustedVector2(515, 382));
            }
            else
            {
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "No items", false, glowColor, Color.Black, Global.AdjustedVector2(126, 104));
            }
            
            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));
            
            // The cursor's vertical place comes from the selected row's offset within the visible
            // window, not from its absolute position.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (index - topIndex) + 96), Global.CURSOR_AREA, Color.White);
            // The up arrow shows whenever the window has scrolled past the first entry.
            if(topIndex != 0)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 50), new Rectangle(AssetManager.TILE_SIZE * Global.UP_ARROW.X, AssetManager.TILE_SIZE * Global.UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }
            // The down arrow shows when entries lie beyond the last visible row: with 10 items,
            // topIndex 0 and maxIndex 6, 6 < 9, so it is drawn.
            if(topIndex + maxIndex < inventory.items.Count - 1)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 106 + (maxIndex + 1) * 36), new Rectangle(AssetManager.TILE_SIZE * Global.DOWN_ARROW.X, AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Inventory", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));

            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        public override void Button_A_Pressed()
        {
            // Only an ITEM-type entry with an effect can be used, and only when a character was
            // given; every other case, including an empty list, plays the error sound.
            if (inventory.items.Count > 0 && inventory.items[index].Entry.Type == ItemType.ITEM && inventory.items[index].Entry.Effect != null && character != null)
            {
                audio.PlaySound(Sound.LEVEL_UP);
                inventory.items[index].Entry.UseItem(character);
                // The effect is applied before the entry is removed, since RemoveItem is passed
                // the same entry that UseItem ran on.
                inventory.RemoveItem(inventory.items[index].Entry);
                // If the list got shorter, the cursor is pulled back to the new last entry, or to
                // 0 when empty: 8 items become 7 with index 7, giving index 6.
                if (index > inventory.items.Count - 1)
                {
                    index = Math.Max(0, inventory.items.Count - 1);
                }
                // The window steps back one row when it would reach past the end, keeping the rows
                // filled: topIndex 1 with 7 items left gives 1 + 6 > 6, so topIndex becomes 0.
                if (topIndex + maxIndex > inventory.items.Count - 1)
                {
                    topIndex = Math.Max(0, topIndex - 1);
                }
            }
            else
            {
                audio.PlaySound(Sound.ERROR);
            }

            base.Button_A_Pressed();
        }

        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            parent.Pop();
            base.Button_B_Pressed();
        }

        public override void Button_X_Pressed()
        {
            // Discarding follows the same removal and index clamping as item use, but works on any
            // item type and needs no character.
            if (inventory.items.Count > 0)
            {
                audio.PlaySound(Sound.DISCARD);
                inventory.RemoveItem(inventory.items[index].Entry);
                if (index > inventory.items.Count - 1)
                {
                    index = Math.Max(0, inventory.items.Count - 1);
                }
                if (topIndex + maxIndex > inventory.items.Count - 1)
                {
                    topIndex = Math.Max(0, topIndex - 1);
                }
            }

            base.Button_X_Pressed();
        }

        public override void Button_Up_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // The change sound plays even on an empty list, but the cursor moves only when there
            // are entries.
            if (inventory.items.Count > 0)
            {
                // Decrements, then clamps at 0; if the cursor moves above the window, the window
                // scrolls so the cursor becomes its top row.
                if ((--index) < 0)
                {
                    index = 0;
                }
                else if (index < topIndex)
                {
                    topIndex = index;
                }
            }
            
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (inventory.items.Count > 0)
            {
                // Increments, then clamps at the last entry; if the cursor moves below the window,
                // topIndex follows so the cursor becomes the bottom row.
                if ((++index) > inventory.items.Count - 1)
                {
                    index = inventory.items.Count - 1;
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
            if (inventory.items.Count > 0)
            {
                // On the top row, this pages back by maxIndex and makes the cursor the new top row
                // (topIndex 8, index 8 gives index 2 and topIndex 2, clamped at 0). Anywhere else,
                // it only moves the cursor to the top row.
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
            if (inventory.items.Count > 0)
            {
                // On the bottom row, this pages forward by maxIndex, clamps to the last entry and
                // puts the cursor on the bottom row: 10 items with index 6 give 12, clamped to 9,
                // so topIndex becomes 3.
                if (index == topIndex + maxIndex)
                {
                    index += maxIndex;
                    if (index > inventory.items.Count - 1)
                    {
                        index = inventory.items.Count - 1;
                    }
                    topIndex = index - maxIndex;
                }
                else
                {
                    // Anywhere else, it jumps to the bottom row of the window, or to the last
                    // entry if the list ends sooner: with 4 items, index becomes 3.
                    index = topIndex + maxIndex;
                    if (index > inventory.items.Count - 1)
                    {
                        index = inventory.items.Count - 1;
                    }
                }
            }
            base.Button_Right_Trigger_Pressed();
        }
    }
}
