/*
 * Shows the player's awards as a scrolling list, seven rows at a time, with a cursor the player
 * can move. The constructor fetches the sprite sheet, the bar texture and two flag arrays from the
 * profile: one marks unlocked awards, the other marks locked awards whose name may still be shown.
 * Draw reads index, the selected award, and topIndex, the first visible row. The button handlers
 * change those two fields so that index always stays inside the visible window. The B button pops
 * this state off its parent.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    public class AwardsState : BaseState
    {
        #region Fields
        private Texture2D sprites;
        private static int ANY_ITEM = 197 - MixMap.INDEX_OFFSET;
        private static int DUPLICATE = 218 - MixMap.INDEX_OFFSET;

        //stuff for scrolling, in case all the awards don't fit the screen
        private int index;
        private int topIndex;
        /// <summary>
        /// Offset of the last visible row from topIndex, so rows topIndex through topIndex + 6 are
        /// shown, seven in all; the border height, down arrow and paging steps all come from it.
        /// </summary>
        private int maxIndex = 6;
        private Texture2D xpBar;
        private bool[] awardUnlocks;
        private bool[] awardVisibility;

        #endregion
        #region Initialization

        public AwardsState(StateManager newParent)
            : base(newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            index = 0;
            topIndex = 0;

            // Both arrays are indexed by award number. Draw reads awardVisibility[i] for every row
            // it shows, so that array must be at least as long as awardUnlocks. A null
            // awardUnlocks sends every method to its empty case.
            awardUnlocks = profile.GetAwards();
            awardVisibility = profile.GetAwardVisibility();

            SetPresence(GamerPresenceMode.Awards);
        }

        #endregion
        #region Update and Draw
        /// <summary>
        /// Allows the game component to draw itself.
        /// </summary>
        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            // The border height fits seven rows: (6 + 1) * 36 + 6 = 258 pixels.
            asset.DrawBorder(spriteBatch, 80, 90, 490, (maxIndex + 1) * 36 + 6, Color.Blue);

            if (awardUnlocks != null)
            {
                int currentIndex = 0;
                // Stops at the window's last row or the last award, whichever comes first, so a
                // list shorter than seven leaves the lower rows blank.
                for (int i = topIndex; i <= topIndex + maxIndex && i < awardUnlocks.Length; i++)
                {
                    // Row within the window, 0 to 6, which sets the y offset in steps of
                    // TILE_SIZE.
                    currentIndex = i - topIndex;

                    // Unlocked awards get an icon and a name. The selected one is drawn in
                    // glowColor, and its description goes in the panel at y 382.
                    if (awardUnlocks[i])
                    {
                        spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + currentIndex * AssetManager.TILE_SIZE), new Rectangle(AssetManager.TILE_SIZE * Constants.AWARD_SPRITE[i].X,
                            AssetManager.TILE_SIZE * Constants.AWARD_SPRITE[i].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

                        if (i == index)
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.AWARD_NAME[i], false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + currentIndex * AssetManager.TILE_SIZE));
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.AWARD_DESCRIPTION[i], false, Color.White, Color.Black, Global.AdjustedVector2(125, 382));
                        }
                        else
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.AWARD_NAME[i], false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + currentIndex * AssetManager.TILE_SIZE));
                        }
                    }
                    else if (awardVisibility[i])
                    {
                        if (i == index)
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.AWARD_NAME[i], false, Color.Gray, Color.Black, Global.AdjustedVector2(126, 104 + currentIndex * AssetManager.TILE_SIZE));
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.AWARD_DESCRIPTION[i], false, Color.White, Color.Black, Global.AdjustedVector2(125, 382));
                        }
                        else
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.AWARD_NAME[i], false, Color.Gray, Color.Black, Global.AdjustedVector2(126, 104 + currentIndex * AssetManager.TILE_SIZE));
                        }
                    }
                    else
                    {
                        if (i == index)
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "???", false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + currentIndex * AssetManager.TILE_SIZE));
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "???", false, Color.White, Color.Black, Global.AdjustedVector2(125, 382));
                        }
                        else
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "???", false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + currentIndex * AssetManager.TILE_SIZE));
                        }
                    }
                }
            }
            else
            {
                // Draws a single placeholder row; the cursor still marks row 0 because the
                // handlers never move index while the array is null.
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "No awards", false, glowColor, Color.Black, Global.AdjustedVector2(126, 104));
            }

            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X,
                AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));

            // The cursor sits beside the selected row: with index 9 and topIndex 4 it is drawn at
            // y 36 * 5 + 96 = 276.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (index - topIndex) + 96), Global.CURSOR_AREA, Color.White);
            if (topIndex != 0)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 50), new Rectangle(AssetManager.TILE_SIZE * Global.UP_ARROW.X, AssetManager.TILE_SIZE * Global.UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }
            if (awardUnlocks != null)
            {
                // Shows only when awards remain below the last visible row. With 10 awards and
                // topIndex 2 the test is 8 < 9 and the arrow shows; with topIndex 3 it is 9 < 9
                // and the arrow hides.
                if (topIndex + maxIndex < awardUnlocks.Length - 1)
                {
                    spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 106 + (maxIndex + 1) * AssetManager.TILE_SIZE), new Rectangle(AssetManager.TILE_SIZE * Global.DOWN_ARROW.X, AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                }
            }

            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Awards", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));


            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            HandleInput(gameTime);
        }


        #endregion
        #region Handle Input

        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            parent.Pop();

            base.Button_B_Pressed();
        }

        public override void Button_Up_Pressed()
        {
            // The sound plays on every press, even when the cursor cannot move.
            audio.PlaySound(Sound.MENU_CHANGE);

            if (awardUnlocks != null)
            {
                if (awardUnlocks.Length > 0)
                {
                    // Moving above the first award clamps back to 0. Moving above the window
                    // scrolls it up one row, so the cursor stays on the top row.
                    if (--index < 0)
                    {
                        index = 0;
                    }
                    else if (index < topIndex)
                    {
                        topIndex = index;
                    }
                }
            }

            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);

            if (awardUnlocks != null)
            {
                if (awardUnlocks.Length > 0)
                {
                    // Clamps at the last award. Passing the bottom row scrolls by one: index 6
                    // with topIndex 0 becomes 7, and topIndex becomes 1.
                    if (++index > awardUnlocks.Length - 1)
                    {
                        index = awardUnlocks.Length - 1;
                    }
                    else if (index > topIndex + maxIndex)
                    {
                        topIndex = index - maxIndex;
                    }
                }
            }

            base.Button_Down_Pressed();
        }

        public override void Button_Left_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);

            if (awardUnlocks != null)
            {
                if (awardUnlocks.Length > 0)
                {
                    // Pages up. From the top row the cursor jumps back six awards, clamped at 0,
                    // and the window starts there: with index and topIndex both 10, both become 4
                    // and the old top row becomes the new bottom row. From any other row the
                    // cursor first moves to the top row.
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
            }

            base.Button_Left_Trigger_Pressed();
        }

        public override void Button_Right_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);

            if (awardUnlocks != null)
            {
                if (awardUnlocks.Length > 0)
                {
                    // Pages down, mirroring the left trigger. From the bottom row the cursor moves
                    // six further, clamped to the last award, and the window ends there: with 20
                    // awards, index 6 and topIndex 0 become 12 and 6. From any other row the
                    // cursor moves to the bottom row, or to the last award if fewer remain.
                    if (index == topIndex + maxIndex)
                    {
                        index += maxIndex;
                        if (index > awardUnlocks.Length - 1)
                        {
                            index = awardUnlocks.Length - 1;
                        }
                        // Cannot go negative: this branch needs index equal to topIndex + 6, so at
                        // least seven awards exist and the clamped index is at least 6.
                        topIndex = index - maxIndex;
                    }
                    else
                    {
                        index = topIndex + maxIndex;
                        if (index > awardUnlocks.Length - 1)
                        {
                            index = awardUnlocks.Length - 1;
                        }
                    }
                }
            }

            base.Button_Right_Trigger_Pressed();
        }

        #endregion
    }
}
