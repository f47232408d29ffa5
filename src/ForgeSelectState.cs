/*
 * Runs the screen where the player picks one equipment entry and then one component entry from the
 * profile's inventory, and hands the pair to ForgeState. Focus moves in two stages held by
 * itemSelected: while it is false the cursor walks the equipment list, and A on a non-empty list
 * locks that choice and moves focus to the component list. B steps back from the component list
 * or, from the first stage, leaves the screen. Each list scrolls through a three-row window, with
 * index1/topIndex1 and index2/topIndex2 as the cursor and first visible row of each. Draw reads
 * this state every frame to colour the focused panel and place the cursor, and the button handlers
 * keep each cursor at 0 or above and, for a non-empty list, at or below its last entry.
 */
using System;
using System.Collections.Generic;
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
    public class ForgeSelectState : BaseState
    {
        Texture2D sprites;
        /// <summary>
        /// Offset of the last visible row from the window top, so each list shows maxIndex + 1 = 3
        /// rows and the triggers page by maxIndex entries.
        /// </summary>
        int maxIndex = 2;
        /// <summary>
        /// index1 is the highlighted equipment entry and topIndex1 the first one drawn; every
        /// handler keeps index1 within topIndex1..topIndex1 + maxIndex.
        /// </summary>
        int index1, topIndex1;
        /// <summary>
        /// The same pair for the component list, moved only while itemSelected is true and kept
        /// when focus returns to equipment.
        /// </summary>
        int index2, topIndex2;
        /// <summary>
        /// False while choosing equipment, true once an equipment entry is locked in and the
        /// component list has focus.
        /// </summary>
        bool itemSelected;
        Texture2D xpBar;
        Inventory inventory;
        Character character;
        List<InventoryEntry> itemInventory;
        List<InventoryEntry> componentInventory;

        public ForgeSelectState(StateManager newParent)
            : base(newParent)
        {
            audio.PlayMusic(Music.FORGE);
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);

            index1 = 0;
            topIndex1 = 0;

            index2 = 0;
            topIndex2 = 0;

            itemSelected = false;

            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            // The lists are captured once here and then indexed directly by Draw and by every
            // handler.
            character = profile.GetCharacters()[profile.GetCurrentCharacter()];
            inventory = profile.GetInventory();
            itemInventory = profile.GetInventory().GetEquipmentList();
            componentInventory = profile.GetInventory().GetComponentList();

            SetPresence(GamerPresenceMode.ScenarioMode);
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            // The focused panel gets the Blue border and the other one DarkBlue, and the B prompt
            // reads Change in the component stage because B there returns to equipment instead of
            // leaving.
            if (itemSelected)
            {
                // Each border height comes from its own list's count, clamped to 1..3 rows: for
                // example 0 entries gives 1 * 36 + 6 = 42 pixels and 10 gives 3 * 36 + 6 = 114.
                asset.DrawBorder(spriteBatch, 80, 090, 490, Math.Min(Math.Max(1, itemInventory.Count), maxIndex + 1) * 36 + 6, Color.DarkBlue);
                asset.DrawBorder(spriteBatch, 80, 280, 490, Math.Min(Math.Max(1, componentInventory.Count), maxIndex + 1) * 36 + 6, Color.Blue);

                spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Change", Color.White, Color.Black, Global.AdjustedVector2(515, 410));
            }
            else
            {
                asset.DrawBorder(spriteBatch, 80, 090, 490, Math.Min(Math.Max(1, itemInventory.Count), maxIndex + 1) * 36 + 6, Color.Blue);
                asset.DrawBorder(spriteBatch, 80, 280, 490, Math.Min(Math.Max(1, componentInventory.Count), maxIndex + 1) * 36 + 6, Color.DarkBlue);

                spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Back", Color.White, Color.Black, Global.AdjustedVector2(515, 410));
            }

            // Rows start at topIndex1 and stop after maxIndex + 1 rows or at the list end,
            // whichever comes first; k is the row's place in the window, so with topIndex1 = 4,
            // entry 5 lands on row k = 1 at y 96 + 36.
            int k = 0;
            if (itemInventory.Count > 0)
            {
                for (int i = topIndex1; i <= topIndex1 + maxIndex && i < itemInventory.Count; i++)
                {
                    k = i - topIndex1;

                    // sprite of object
                    spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + k * 36), new Rectangle(AssetManager.TILE_SIZE * itemInventory[i].Entry.Image.X, AssetManager.TILE_SIZE * itemInventory[i].Entry.Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

                    // The cursor row turns LimeGreen once equipment is locked, to mark the chosen
                    // entry, and uses glowColor while the list still has focus; all other rows are
                    // white.
                    if (i == index1)
                    {
                        if (itemSelected)
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, itemInventory[i].Entry.Name, Color.LimeGreen, Color.Black, Global.AdjustedVector2(126, 104 + k * 36));
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, itemInventory[i].Count + "", true, Color.LimeGreen, Color.Black, Global.AdjustedVector2(481 + 44, 104 + k * 36));
                        }
                        else
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, itemInventory[i].Entry.Name, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + k * 36));
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, itemInventory[i].Count + "", true, glowColor, Color.Black, Global.AdjustedVector2(481 + 44, 104 + k * 36));
                        }
                    }
                    else
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, itemInventory[i].Entry.Name, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + k * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, itemInventory[i].Count + "", true, Color.White, Color.Black, Global.AdjustedVector2(481 + 44, 104 + k * 36));
                    }
                }

                // The Owned header sits one row (36 pixels) above the first row, over the count
                // column.
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Owned", true, Color.White, Color.Black, Global.AdjustedVector2(481 + 44, 104 - 36));
            }
            else
            {
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "No items", glowColor, Color.Black, Global.AdjustedVector2(126, 104));
            }
            // An up arrow appears whenever entries above the window are hidden.
            if (topIndex1 != 0)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 50), new Rectangle(AssetManager.TILE_SIZE * Global.UP_ARROW.X, AssetManager.TILE_SIZE * Global.UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }
            // The down arrow shows only when entries exist past the last visible row: with 5
            // entries and topIndex1 = 0, 0 + 2 < 4 shows it, and with topIndex1 = 2, 2 + 2 < 4
            // hides it.
            if (topIndex1 + maxIndex < itemInventory.Count - 1)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 96 + 10 + (maxIndex + 1) * 36), new Rectangle(AssetManager.TILE_SIZE * Global.DOWN_ARROW.X, AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }

            // The component panel mirrors the equipment panel 190 pixels lower, but its cursor row
            // is highlighted only in the component stage.
            k = 0;
            if (componentInventory.Count > 0)
            {
                for (int i = topIndex2; i <= topIndex2 + maxIndex && i < componentInventory.Count; i++)
                {
                    k = i - topIndex2;

                    // sprite of object
                    spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + 190 + k * 36), new Rectangle(AssetManager.TILE_SIZE * componentInventory[i].Entry.Image.X, AssetManager.TILE_SIZE * componentInventory[i].Entry.Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

                    if (i == index2 && itemSelected)
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, componentInventory[i].Entry.Name, glowColor, Color.Black, Global.AdjustedVector2(126, 96 + 190 + k * 36 + 8));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, componentInventory[i].Count + "", true, glowColor, Color.Black, Global.AdjustedVector2(481 + 44, 96 + 190 + k * 36 + 8));
                    }
                    else
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, componentInventory[i].Entry.Name, Color.White, Color.Black, Global.AdjustedVector2(126, 96 + 190 + k * 36 + 8));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, componentInventory[i].Count + "", true, Color.White, Color.Black, Global.AdjustedVector2(481 + 44, 96 + 190 + k * 36 + 8));
                    }
                }

                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Owned", true, Color.White, Color.Black, Global.AdjustedVector2(481 + 44, 96 + 190 - 36 + 8));
            }
            else if (itemSelected)
            {
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "No items", glowColor, Color.Black, Global.AdjustedVector2(126, 96 + 190 + 8));
            }
            else
            {
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "No items", Color.White, Color.Black, Global.AdjustedVector2(126, 96 + 190 + 8));
            }
            if (topIndex2 != 0)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 190 + 50), new Rectangle(AssetManager.TILE_SIZE * Global.UP_ARROW.X, AssetManager.TILE_SIZE * Global.UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }
            if (topIndex2 + maxIndex < componentInventory.Count - 1)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 96 + 190 + 10 + (maxIndex + 1) * 36), new Rectangle(AssetManager.TILE_SIZE * Global.DOWN_ARROW.X, AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }

            // The cursor goes beside the focused list's selected row, offset by how far that row
            // sits below that list's window top.
            if (itemSelected)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (index2 - topIndex2) + 96 + 190), Global.CURSOR_AREA, Color.White);
            }
            else
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (index1 - topIndex1) + 96), Global.CURSOR_AREA, Color.White);
            }

            // Each panel title is drawn over an xpBar strip placed just above that panel's border.
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Equipment", true, Color.White, Color.Black, Global.AdjustedVector2(80 + 61, 58));

            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 244), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Modifier", true, Color.White, Color.Black, Global.AdjustedVector2(80 + 61, 248));

            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        /// <summary>
        /// In the equipment stage, A moves focus to the components only when at least one equipment
        /// entry exists; with an empty list there is no sound and no change. In the component
        /// stage, A commits the pair, or plays the error sound when there is no component to use.
        /// </summary>
        public override void Button_A_Pressed()
        {
            if (itemSelected)
            {
                if (componentInventory.Count > 0)
                {
                    audio.PlaySound(Sound.MENU_SELECT);

                    // The entries are read and cast before RemoveItem runs, so item and component
                    // stay the chosen objects whatever removal does to the lists. The casts assume
                    // the equipment list holds Equipment and the component list holds Component;
                    // any other type throws InvalidCastException.
                    Equipment item = (Equipment)itemInventory[index1].Entry;
                    Component component = (Component)componentInventory[index2].Entry;

                    inventory.RemoveItem(itemInventory[index1].Entry);
                    inventory.RemoveItem(componentInventory[index2].Entry);

                    // This screen is popped and ForgeState pushed in its place, carrying the two
                    // entries just taken out of the inventory.
                    parent.Pop();
                    parent.Push(new ForgeState(parent, item, component));
                }
                else
                {
                    audio.PlaySound(Sound.ERROR);
                }
            }
            else
            {
                if (itemInventory.Count > 0)
                {
                    audio.PlaySound(Sound.MENU_SELECT);
                    itemSelected = true;
                }
            }
            base.Button_A_Pressed();
        }

        /// <summary>
        /// B always plays the cancel sound. From the component stage it only returns focus to
        /// equipment, keeping index2 and topIndex2 for the next visit. From the equipment stage it
        /// restores the main music, which the constructor had switched to the forge track, and pops
        /// the screen.
        /// </summary>
        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            if (itemSelected)
            {
                itemSelected = false;
            }
            else
            {
                audio.PlayMusic(Music.MAIN);
                parent.Pop();
            }
            base.Button_B_Pressed();
        }

        /// <summary>
        /// Up moves the focused cursor one row up, clamping at 0, and scrolls the window only when
        /// the cursor leaves its top. There is no count check, so on an empty list the index goes
        /// to -1 and straight back to 0.
        /// </summary>
        public override void Button_Up_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (itemSelected)
            {
                if (--index2 < 0)
                {
                    index2 = 0;
                }
                else if (index2 < topIndex2)
                {
                    topIndex2 = index2;
                }
            }
            else
            {
                if (--index1 < 0)
                {
                    index1 = 0;
                }
                else if (index1 < topIndex1)
                {
                    topIndex1 = index1;
                }
            }
            base.Button_Up_Pressed();
        }

        /// <summary>
        /// Down moves one row down, clamping at the last entry. When the cursor passes the window's
        /// bottom, the window scrolls so the cursor sits on its last row; for example, topIndex 0
        /// and index 2 become index 3 and topIndex 1. Empty lists are skipped so the clamp cannot
        /// produce -1, though the change sound still plays.
        /// </summary>
        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (itemSelected)
            {
                if (componentInventory.Count > 0)
                {
                    if (++index2 > componentInventory.Count - 1)
                    {
                        index2 = componentInventory.Count - 1;
                    }
                    else if (index2 > topIndex2 + maxIndex)
                    {
                        topIndex2 = index2 - maxIndex;
                    }
                }
            }
            else
            {
                if (itemInventory.Count > 0)
                {
                    if (++index1 > itemInventory.Count - 1)
                    {
                        index1 = itemInventory.Count - 1;
                    }
                    else if (index1 > topIndex1 + maxIndex)
                    {
                        topIndex1 = index1 - maxIndex;
                    }
                }
            }
            base.Button_Down_Pressed();
        }

        /// <summary>
        /// The left trigger pages up. From a row inside the window it first jumps to the window's
        /// top row. From the top row it moves back maxIndex entries, clamped at 0, and makes that
        /// the new top; for example, topIndex 4 and index 4 become index 2 and topIndex 2.
        /// </summary>
        public override void Button_Left_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (itemSelected)
            {
                if (componentInventory.Count > 0)
                {
                    if (index2 == topIndex2)
                    {
                        index2 -= maxIndex;
                        if (index2 < 0)
                        {
                            index2 = 0;
                        }
                        topIndex2 = index2;
                    }
                    else
                    {
                        index2 = topIndex2;
                    }
                }
            }
            else
            {
                if (itemInventory.Count > 0)
                {
                    if (index1 == topIndex1)
                    {
                        index1 -= maxIndex;
                        if (index1 < 0)
                        {
                            index1 = 0;
                        }
                        topIndex1 = index1;
                    }
                    else
                    {
                        index1 = topIndex1;
                    }
                }
            }
            base.Button_Left_Trigger_Pressed();
        }

        /// <summary>
        /// The right trigger pages down. From inside the window it jumps to the bottom row, clamped
        /// to the last entry. From the bottom row it moves maxIndex further, clamps, and scrolls so
        /// the cursor is again the bottom row; for example, with 10 entries, topIndex 0 and index 2
        /// become index 4 and topIndex 2.
        /// </summary>
        public override void Button_Right_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (itemSelected)
            {
                if (componentInventory.Count > 0)
                {
                    // topIndex2 = index2 - maxIndex cannot go negative here, because index2
                    // already equalled topIndex2 + maxIndex before growing, and the clamp only
                    // pulls it back to the last entry, which is at least that far.
                    if (index2 == topIndex2 + maxIndex)
                    {
                        index2 += maxIndex;
                        if (index2 > componentInventory.Count - 1)
                        {
                            index2 = componentInventory.Count - 1;
                        }
                        topIndex2 = index2 - maxIndex;
                    }
                    else
                    {
                        index2 = topIndex2 + maxIndex;
                        if (index2 > componentInventory.Count - 1)
                        {
                            index2 = componentInventory.Count - 1;
                        }
                    }
                }
            }
            else
            {
                if (itemInventory.Count > 0)
                {
                    if (index1 == topIndex1 + maxIndex)
                    {
                        index1 += maxIndex;
                        if (index1 > itemInventory.Count - 1)
                        {
                            index1 = itemInventory.Count - 1;
                        }
                        topIndex1 = index1 - maxIndex;
                    }
                    else
                    {
                        index1 = topIndex1 + maxIndex;
                        if (index1 > itemInventory.Count - 1)
                        {
                            index1 = itemInventory.Count - 1;
                        }
                    }
                }
            }
            base.Button_Right_Trigger_Pressed();
        }
    }
}
