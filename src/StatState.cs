/*
 * Shows a stat upgrade screen for the profile's current character, listing six stats in a fixed
 * order with an icon, adjusted level and the learning-point cost in Next. An index cursor picks a
 * row. A spends character.LP on that stat when LP covers its Next cost, and B pops the state. Each
 * row is glow-coloured when it is selected and affordable, white when it is affordable and gray
 * otherwise. The character and stat order are captured once by SetStats in the constructor, so
 * Draw and the button handlers all work on that same character.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OCD
{
    public class StatState : BaseState
    {
        private Texture2D sprites;
        /// <summary>
        /// Cursor row, kept within 0..skillStats.Length-1 by the Up/Down handlers, and used to
        /// index both skillStats and statSprites.
        /// </summary>
        private int index;
        /// <summary>
        /// Display order of the rows; each entry cast to int indexes character.stats,
        /// Constants.SKILL_NAME and Constants.SKILL_DESCRIPTION.
        /// </summary>
        private StatType[] skillStats;
        private Sprite lpSprite;
        /// <summary>
        /// Parallel to skillStats: statSprites[i] is the icon for skillStats[i], as tile
        /// coordinates that Draw multiplies by TILE_SIZE to cut the source rectangle.
        /// </summary>
        private Sprite[] statSprites;
        private Texture2D xpBar;
        private Character character;

        public StatState(StateManager newParent)
            : base(newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            lpSprite = GrindMap.IconPool[GrindType.LEVEL];
            index = 0;
            statSprites = new Sprite[6];
            statSprites[0] = new Sprite(21, 11);
            statSprites[1] = new Sprite(21, 12);
            statSprites[2] = new Sprite(21, 10);
            statSprites[3] = new Sprite(21, 7);
            statSprites[4] = new Sprite(21, 9);
            statSprites[5] = new Sprite(21, 8);

            // SetStats must run before the first Draw, because Draw dereferences both skillStats
            // and character.
            SetStats();
            SetPresence(GamerPresenceMode.Upgrading);
        }

        public void SetStats()
        {
            // The character is picked once from the profile's list by the current-character index;
            // a later change of current character is not seen until SetStats runs again.
            character = profile.GetCharacters()[profile.GetCurrentCharacter()];
            skillStats = new StatType[6];
            skillStats[0] = StatType.HEALTH;
            skillStats[1] = StatType.MAGIC; 
            skillStats[2] = StatType.STAMINA;
            skillStats[3] = StatType.STRENGTH;
            skillStats[4] = StatType.INTELLIGENCE;
            skillStats[5] = StatType.DEXTERITY;
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            // The border height follows the 36-pixel row stride: 6 rows give 6 * 36 + 6 = 222
            // pixels.
            asset.DrawBorder(spriteBatch, 80, 90, 390, skillStats.Length * 36 + 6, Color.Blue);
            for (int i = 0; i < skillStats.Length; i++)
            {
                // Row i sits at y = 96 + i * 36 (row 2 at 168), and its text is drawn 8 pixels
                // lower at 104 + i * 36.
                spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + i * 36),
                    new Rectangle(AssetManager.TILE_SIZE * statSprites[i].X,
                        AssetManager.TILE_SIZE * statSprites[i].Y,
                        AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                        Color.White);

                // Level up is possible
                if (character.stats[(int)skillStats[i]].Next <= character.LP)
                {
                    // Only the selected row uses glowColor, and only when it is affordable; a
                    // selected row that costs more than LP stays gray like the others.
                    if (i == index)
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.SKILL_NAME[(int)skillStats[i]],
                            false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + i * 36));
                        // Appending "" turns the numeric level into the string DrawTextOutline
                        // takes.
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, character.GetAdjustedStatLevel(skillStats[i]) +
                            "", true, glowColor, Color.Black, Global.AdjustedVector2(350, 104 + i * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, character.stats[(int)skillStats[i]].Next +
                            "", true, glowColor, Color.Black, Global.AdjustedVector2(425, 104 + i * 36));
                    }
                    else
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.SKILL_NAME[(int)skillStats[i]],
                            false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + i * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, character.GetAdjustedStatLevel(skillStats[i]) +
                            "", true, Color.White, Color.Black, Global.AdjustedVector2(350, 104 + i * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, character.stats[(int)skillStats[i]].Next +
                            "", true, Color.White, Color.Black, Global.AdjustedVector2(425, 104 + i * 36));
                    }
                }
                else
                {
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.SKILL_NAME[(int)skillStats[i]],
                        false, Color.Gray, Color.Black, Global.AdjustedVector2(126, 104 + i * 36));
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, character.GetAdjustedStatLevel(skillStats[i]) +
                        "", true, Color.Gray, Color.Black, Global.AdjustedVector2(350, 104 + i * 36));
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, character.stats[(int)skillStats[i]].Next +
                        "", true, Color.Gray, Color.Black, Global.AdjustedVector2(425, 104 + i * 36));
                }
            }

            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Level", true, Color.White, Color.Black,
                Global.AdjustedVector2(350, 68));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Next", true, Color.White, Color.Black,
                Global.AdjustedVector2(425, 68));

            // Draw description of stat
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.SKILL_DESCRIPTION[(int)skillStats[index]],
                false, Color.White, Color.Black, Global.AdjustedVector2(125, AssetManager.RES_HEIGHT - 134));

            // Draw LP
            spriteBatch.Draw(sprites, Global.AdjustedVector2(AssetManager.RES_WIDTH - 155, 110),
                new Rectangle(AssetManager.TILE_SIZE * lpSprite.X, AssetManager.TILE_SIZE * lpSprite.Y,
                    AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "LP", false,
                Color.White, Color.Black, Global.AdjustedVector2(AssetManager.RES_WIDTH - 115, 120));
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(AssetManager.RES_WIDTH - 156, 145), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1, character.LP + "", true,
                Color.White, Color.Black, Global.AdjustedVector2(AssetManager.RES_WIDTH - 95, 150));

            // Uses the same Next <= LP test as Button_A_Pressed, so the Level Up hint appears
            // exactly when A would succeed; with LP 5 and Next 5 it shows.
            if (character.stats[(int)skillStats[index]].Next <= character.LP)
            {
                // Draw LEVEL UP indicator
                spriteBatch.Draw(sprites, Global.AdjustedVector2(AssetManager.RES_WIDTH - 160, AssetManager.RES_HEIGHT - 106),
                    new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.A].X,
                        AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.A].Y,
                        AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                        Color.White);
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Level Up",
                    false, Color.White, Color.Black, Global.AdjustedVector2(AssetManager.RES_WIDTH - 125, AssetManager.RES_HEIGHT - 98));
            }

            // Draw BACK indicator
            spriteBatch.Draw(sprites, Global.AdjustedVector2(AssetManager.RES_WIDTH - 160, AssetManager.RES_HEIGHT - 78),
                new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X,
                    AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y,
                    AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                    Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Back",
                false, Color.White, Color.Black, Global.AdjustedVector2(AssetManager.RES_WIDTH - 125, AssetManager.RES_HEIGHT - 70));

            // Draw cursor
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * index + 96), Global.CURSOR_AREA, Color.White);
            // The header bar reuses the xpBar texture behind the "Stats" caption.
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Stats",
                true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));
            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Update runs the base update first and then the inherited HandleInput.
            HandleInput(gameTime);
        }

        #region Button Action
        public override void Button_A_Pressed()
        {
            // Same affordability rule as Draw: equal LP and cost is enough.
            if (character.LP >= character.stats[(int)skillStats[index]].Next)
            {
                audio.PlaySound(Sound.LEVEL_UP);
                // The cost is read and deducted before LevelUp runs, so the charge is the Next
                // value that was shown; with LP 10 and Next 4, LP becomes 6.
                character.LP -= character.stats[(int)skillStats[index]].Next;
                character.stats[(int)skillStats[index]].LevelUp(character);
            }
            else
            {
                audio.PlaySound(Sound.ERROR);
            }
            // The base handler is called on both the success and the error path.
            base.Button_A_Pressed();
        }

        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            // Pop leaves this screen and returns to the state underneath in the manager's stack.
            parent.Pop();
            base.Button_B_Pressed();
        }

        public override void Button_Up_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // The index is decremented and then clamped at 0, so Up on the first row stays put
            // instead of wrapping, though the change sound still plays.
            if (--index < 0)
            {
                index = 0;
            }
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Clamped at the last row, 5 for six stats, with no wrap to the top.
            if (++index > skillStats.Length - 1)
            {
                index = skillStats.Length - 1;
            }
            base.Button_Down_Pressed();
        }
        #endregion
    }
}
