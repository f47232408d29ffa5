/*
 * A two-step ingredient picker for mixing: the player chooses a first ingredient in the upper list
 * and then a second in the lower list, and both lists show the same cached ingredient list from
 * the profile's inventory. The itemSelected flag divides input and drawing into these two phases,
 * and each list keeps its own cursor (index1/index2) and scroll top (topIndex1/topIndex2). Draw
 * reads that state every frame, while the button handlers move the cursors, switch phases, or
 * close the screen. Confirming a valid pair removes both ingredients from the inventory and
 * replaces this state with a MixState built from them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    /// <summary>
    /// Screen state whose fields hold the two cursors and windows; the button overrides below
    /// change them and Draw only reads them.
    /// </summary>
    public class MixSelectState : BaseState
    {
        private Texture2D sprites;
        /// <summary>
        /// Offset of the last visible row from the window top, so each list shows maxIndex + 1 = 3
        /// rows; paging also moves by this amount, not by 3.
        /// </summary>
        private int maxIndex = 2;
        /// <summary>
        /// Cursor in the upper list, an index into ingredientInventory; topIndex1 is the first row
        /// shown, kept so that topIndex1 &lt;= index1 &lt;= topIndex1 + maxIndex.
        /// </summary>
        private int index1;
        private int topIndex1;
        /// <summary>
        /// Cursor and window top of the lower list, held apart from the first pair so the first
        /// choice stays put while the second is picked.
        /// </summary>
        private int index2;
        private int topIndex2;
        /// <summary>
        /// False while the first ingredient is being chosen, true once it is fixed and the second
        /// is being chosen; B clears it and A sets it.
        /// </summary>
        private bool itemSelected;
        private Texture2D xpBar;
        private Inventory inventory;
        private Character character;
        /// <summary>
        /// Fetched once in the constructor; Draw and every handler index into this same reference.
        /// </summary>
        private System.Collections.Generic.List<InventoryEntry> ingredientInventory;

        /// <summary>
        /// Starts the mixing music, loads the sprite sheet and XP bar texture, starts both cursors
        /// and windows at row 0 in the first phase, and caches the current character, the inventory
        /// and its ingredient list.
        /// </summary>
        public MixSelectState(StateManager newParent)
            : base(newParent)
        {
            audio.PlayMusic(Music.MIX);
            this.sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            this.index1 = 0;
            this.topIndex1 = 0;
            this.index2 = 0;
            this.topIndex2 = 0;
            itemSelected = false;
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            // The current character is looked up by its index in the profile's character
            // collection.
            character = profile.GetCharacters()[profile.GetCurrentCharacter()];
            inventory = profile.GetInventory();
            ingredientInventory = profile.GetInventory().GetIngredientList();
            SetPresence((GamerPresenceMode)38);
        }

        #region override

        public override void Draw()
        {
            // Immediate mode draws in call order, so the backdrop goes first and everything after
            // it is painted on top.
            this.spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

            this.spriteBatch.Draw(this.backdrop, Vector2.Zero, Color.White);
            // The list being chosen from gets the Blue border and the other DarkBlue; the B hint
            // reads "Change" in the second phase because B returns to the first list there. Border
            // height is min(max(1, count), 3) * 36 + 6, so 0 items give 42 and 5 items give 114.
            if (itemSelected)
            {
                //Btn: Change
                this.asset.DrawBorder(spriteBatch, 80, 90, 490, Math.Min(Math.Max(1, ingredientInventory.Count), maxIndex + 1) * 36 + 6, Color.DarkBlue);
                this.asset.DrawBorder(spriteBatch, 80, 280, 490, Math.Min(Math.Max(1, ingredientInventory.Count), maxIndex + 1) * 36 + 6, Color.Blue);
                this.spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 384 + 18), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "Change", false, Color.White, Color.Black, Global.AdjustedVector2(515, 384 + 26));
            }
            else
            {
                //Btn: Back
                this.asset.DrawBorder(spriteBatch, 80, 90, 490, Math.Min(Math.Max(1, ingredientInventory.Count), maxIndex + 1) * 36 + 6, Color.Blue);
                this.asset.DrawBorder(spriteBatch, 80, 280, 490, Math.Min(Math.Max(1, ingredientInventory.Count), maxIndex + 1) * 36 + 6, Color.DarkBlue);
                this.spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 384 + 18), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 384 + 26));
            }

            // With no ingredients, only "No items" is drawn and the "Owned" header is left out.
            if (ingredientInventory.Count > 0)
            {
                int j = 0;
                // Draws at most three rows, starting at the window top and stopping early at the
                // end of the list; j is the row within the window, spaced 36 pixels apart.
                for (int i = this.topIndex1; i <= this.topIndex1 + maxIndex && i < ingredientInventory.Count; i++)
                {
                    j = i - topIndex1;
                    this.spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + j * 36), new Rectangle(AssetManager.TILE_SIZE * ingredientInventory[i].Entry.Image.X, AssetManager.TILE_SIZE * ingredientInventory[i].Entry.Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

                    // The first cursor's row is LimeGreen once it is fixed and glows while it is
                    // still moving.
                    if (i == this.index1)
                    {
                        if (this.itemSelected)
                        {
                            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, ingredientInventory[i].Entry.Name, false, Color.LimeGreen, Color.Black, Global.AdjustedVector2(126, 104 + j * 36));
                            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + ingredientInventory[i].Count, true, Color.LimeGreen, Color.Black, Global.AdjustedVector2(525, 104 + j * 36));
                        }
                        else
                        {
                            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, ingredientInventory[i].Entry.Name, false, BaseState.glowColor, Color.Black, Global.AdjustedVector2(126, 104 + j * 36));
                            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + ingredientInventory[i].Count, true, BaseState.glowColor, Color.Black, Global.AdjustedVector2(525, 104 + j * 36));
                        }
                    }
                    else
                    {
                        this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, ingredientInventory[i].Entry.Name, false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + j * 36));
                        this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + ingredientInventory[i].Count, true, Color.White, Color.Black, Global.AdjustedVector2(525, 104 + j * 36));
                    }
                }

                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "Owned", true, Color.White, Color.Black, Global.AdjustedVector2(525, 68));
            }
            else
            {
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "No items", false, BaseState.glowColor, Color.Black, Global.AdjustedVector2(126, 104));
            }

            // Up arrow whenever rows are hidden above the window.
            if (this.topIndex1 != 0)
            {
                this.spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 50), new Rectangle(AssetManager.TILE_SIZE * Global.UP_ARROW.X, AssetManager.TILE_SIZE * Global.UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }

            // Down arrow only when rows are hidden below: with 5 items and top 1, 1 + 2 < 4 shows
            // it, while top 2 gives 4 < 4 and hides it.
            if (this.topIndex1 + maxIndex < ingredientInventory.Count -1 )
            {
                this.spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 106 + (maxIndex + 1) * 36), new Rectangle(AssetManager.TILE_SIZE * Global.DOWN_ARROW.X, AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }

            //These are duplicated because it's lazier than figuring out another way
            if (ingredientInventory.Count > 1 || (ingredientInventory.Count > 0 && ingredientInventory[0].Count > 1))
            {
                // Reached only when a pair exists: at least two entries, or one entry owned more
                // than once, which could be mixed with itself.
                int j = 0;
                for (int i = this.topIndex2; i <= this.topIndex2 + maxIndex && i < ingredientInventory.Count; i++)
                {
                    j = i - topIndex2;
                    this.spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 286 + j * 36), new Rectangle(AssetManager.TILE_SIZE * ingredientInventory[i].Entry.Image.X, AssetManager.TILE_SIZE * ingredientInventory[i].Entry.Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

                    // In the second phase, the row holding the first pick turns gray when only one
                    // is owned, marking that it can't be paired with itself; that check runs
                    // before the index2 highlight, so the gray wins if the cursor is on it.
                    if (itemSelected && i == index1 && ingredientInventory[i].Count < 2)
                    {
                        this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, ingredientInventory[i].Entry.Name, false, Color.Gray, Color.Black, Global.AdjustedVector2(126, 294 + j * 36));
                        this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + ingredientInventory[i].Count, true, Color.Gray, Color.Black, Global.AdjustedVector2(525, 294 + j * 36));

                    }
                    else if (i == this.index2 && itemSelected)
                    {
                        this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, ingredientInventory[i].Entry.Name, false, BaseState.glowColor, Color.Black, Global.AdjustedVector2(126, 294 + j * 36));
                        this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + ingredientInventory[i].Count, true, BaseState.glowColor, Color.Black, Global.AdjustedVector2(525, 294 + j * 36));
                    }
                    else
                    {
                        this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, ingredientInventory[i].Entry.Name, false, Color.White, Color.Black, Global.AdjustedVector2(126, 294 + j * 36));
                        this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + ingredientInventory[i].Count, true, Color.White, Color.Black, Global.AdjustedVector2(525, 294 + j * 36));
                    }
                }

                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "Owned", true, Color.White, Color.Black, Global.AdjustedVector2(525, 258));
            }
            else if (itemSelected)
            {
                // The lower "No items" glows only in the second phase, when that list is the
                // active one.
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "No items", false, BaseState.glowColor, Color.Black, Global.AdjustedVector2(126, 294));
            }
            else
            {
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "No items", false, Color.White, Color.Black, Global.AdjustedVector2(126, 294));
            }


            if (this.topIndex2 != 0)
            {
                this.spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 240), new Rectangle(AssetManager.TILE_SIZE * Global.UP_ARROW.X, AssetManager.TILE_SIZE * Global.UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }

            if (this.topIndex2 + maxIndex < ingredientInventory.Count -1)
            {
                this.spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 296 + (maxIndex + 1) * 36), new Rectangle(AssetManager.TILE_SIZE * Global.DOWN_ARROW.X, AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }

            // The cursor goes beside the active list, at its row offset from the window top times
            // TILE_SIZE, below the list's base y of 286 or 96.
            if (this.itemSelected)
            {
                this.spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (this.index2 - this.topIndex2) + 286), Global.CURSOR_AREA, Color.White);
            }
            else
            {
                this.spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (this.index1 - this.topIndex1) + 96), Global.CURSOR_AREA, Color.White);
            }

            // Header bars and their "Item 1"/"Item 2" labels are drawn last, over the list area.
            this.spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "Item 1", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));
            this.spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 244), Color.White);
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "Item 2", true, Color.White, Color.Black, Global.AdjustedVector2(141, 248));

            this.spriteBatch.End();
        }

        /// <summary>
        /// Runs the base update before this state's input is read.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        #region input handlers
        public override void Button_A_Pressed()
        {
            // The first branch of the mix check accepts two different entries when the second is
            // still owned; the other accepts a first entry owned at least twice, which covers
            // mixing an ingredient with itself. Otherwise the error sound plays and nothing
            // changes.
            if (itemSelected)
            {
                //Mix here
                if ((index1 != index2 && ingredientInventory[index2].Count > 0) || ingredientInventory[index1].Count > 1)
                {
                    audio.PlaySound(Sound.MIX_DONE);

                    // Both entries are cast to Ingredient and held in locals before removal, so
                    // MixState receives them whatever RemoveItem does to the list.
                    Ingredient ing1 = (Ingredient)ingredientInventory[index1].Entry;
                    Ingredient ing2 = (Ingredient)ingredientInventory[index2].Entry;

                    // One of each chosen ingredient is taken from the inventory; for a self-mix
                    // the same entry is removed twice.
                    inventory.RemoveItem(ingredientInventory[index1].Entry);
                    inventory.RemoveItem(ingredientInventory[index2].Entry);
                    // This selection screen is popped before MixState is pushed, so the new state
                    // takes its place on the parent's stack instead of sitting above it.
                    parent.Pop();
                    this.parent.Push(new MixState(parent, ing1, ing2));
                }
                else
                {
                    audio.PlaySound(Sound.ERROR);
                }
            }
            else if (ingredientInventory.Count > 0)
            {
                // Entering the second phase keeps index2 and topIndex2 from any earlier visit;
                // they are only zeroed in the constructor.
                audio.PlaySound(Sound.MENU_SELECT);
                itemSelected = true;
            }

            base.Button_A_Pressed();
        }

        /// <summary>
        /// B steps back from the second phase to the first; from the first phase it restores the
        /// main music and pops this state.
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
        /// Moves the active cursor up one row, holding it at 0; if it leaves the window, the window
        /// top follows it, so from top 3 and index 3 both become 2.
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
        /// Moves the active cursor down one row, holding it at the last entry. If it passes the
        /// window's last row, the window scrolls so the cursor sits on the bottom row: top 0, index
        /// 2 becomes index 3, top 1. An empty list is skipped so the clamp can't set -1.
        /// </summary>
        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (itemSelected)
            {
                if (ingredientInventory.Count > 0)
                {
                    if (++index2 > ingredientInventory.Count - 1)
                    {
                        index2 = ingredientInventory.Count - 1;
                    }
                    else if (index2 > topIndex2 + maxIndex)
                    {
                        topIndex2 = index2 - maxIndex;
                    }
                }
            }
            else
            {
                if (ingredientInventory.Count > 0)
                {
                    if (++index1 > ingredientInventory.Count - 1)
                    {
                        index1 = ingredientInventory.Count - 1;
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
        /// Page up. If the cursor is already on the window's top row, both move up by maxIndex and
        /// are held at 0 (top 4, index 4 becomes 2 and 2); otherwise the cursor only jumps to the
        /// top row (index 5, top 4 becomes index 4).
        /// </summary>
        public override void Button_Left_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (itemSelected)
            {
                if (ingredientInventory.Count > 0)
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
                if (ingredientInventory.Count > 0)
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
        /// Page down. If the cursor is on the window's bottom row, it moves down by maxIndex, is
        /// held at the last entry, and the window is set so it stays on the bottom row: with 10
        /// items, top 0 and index 2 become index 4, top 2. Otherwise it only jumps to the bottom
        /// row, or to the last entry if the list is shorter.
        /// </summary>
        public override void Button_Right_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (itemSelected)
            {
                if (ingredientInventory.Count > 0)
                {
                    // When the cursor is on the bottom row, index2 is already at least maxIndex
                    // and the clamp can't take it below that, so index2 - maxIndex never goes
                    // negative.
                    if (index2 == topIndex2 + maxIndex)
                    {
                        index2 += maxIndex;
                        if (index2 > ingredientInventory.Count - 1)
                        {
                            index2 = ingredientInventory.Count - 1;
                        }
                        topIndex2 = index2 - maxIndex;
                    }
                    else
                    {
                        index2 = topIndex2 + maxIndex;
                        if (index2 > ingredientInventory.Count - 1)
                        {
                            index2 = ingredientInventory.Count - 1;
                        }
                    }
                }
            }
            else
            {
                if (ingredientInventory.Count > 0)
                {
                    if (index1 == topIndex1 + maxIndex)
                    {
                        index1 += maxIndex;
                        if (index1 > ingredientInventory.Count - 1)
                        {
                            index1 = ingredientInventory.Count - 1;
                        }
                        topIndex1 = index1 - maxIndex;
                    }
                    else
                    {
                        index1 = topIndex1 + maxIndex;
                        if (index1 > ingredientInventory.Count - 1)
                        {
                            index1 = ingredientInventory.Count - 1;
                        }
                    }
                }
            }

            base.Button_Right_Trigger_Pressed();
        }
        #endregion
        #endregion
    }
}
