/*
 * Shows the current character's 25 skills in a scrolling list of seven rows and lets the player
 * spend SP to level the selected one. SetStats, called once from the constructor, fixes the
 * character and the skill order; Draw and the handlers reach a skill's stat through
 * character.stats[(int)skillStats[index]]. index is the selected skill and topIndex the first
 * visible one, and the Up, Down and trigger handlers keep index within topIndex to topIndex +
 * maxIndex. Button_A_Pressed charges the skill's Next cost, levels it, applies that skill's side
 * effect and then checks for the Skillful award.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    public class SkillState : BaseState
    {
        private Texture2D sprites;
        /// <summary>
        /// index runs over 0 to 24 of skillStats; topIndex is the first row drawn and stays within
        /// 0 to skillStats.Length - 1 - maxIndex (18), so Draw's loop never reads past the array.
        /// </summary>
        private int index, topIndex;
        private StatType[] skillStats;
        private Sprite spSprite;
        private Texture2D xpBar;
        private Character character;

        /// <summary>
        /// Offset of the last visible row from topIndex, so 6 gives seven visible rows; the border
        /// height in Draw is (6 + 1) * 36 + 6 = 258.
        /// </summary>
        private int maxIndex = 6;

        public SkillState(StateManager newParent)
            : base(newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            // This one icon is drawn beside every row and beside the SP total.
            spSprite = GrindMap.IconPool[GrindType.SKILL];

            index = 0;
            topIndex = 0;

            SetStats();

            SetPresence((GamerPresenceMode)38);
        }

        public void SetStats()
        {
            // The character is read only here, so if the current character changes while this
            // state is alive, SetStats must be called again for Draw and the handlers to follow
            // it.
            character = profile.GetCharacters()[profile.GetCurrentCharacter()];
            // Position in this array is display order only; each entry is cast to int to index
            // character.stats, SKILL_NAME and SKILL_DESCRIPTION. Its length of 25 also sets the
            // scroll limits and the set of skills the Skillful check covers.
            skillStats = new StatType[25];
            skillStats[0] = StatType.CHARM;
            skillStats[1] = StatType.PATIENCE;
            skillStats[2] = StatType.CRAFTSMANSHIP;
            skillStats[3] = StatType.COURAGE;
            skillStats[4] = StatType.MULTITASKING;
            skillStats[5] = StatType.CONCENTRATION;
            skillStats[6] = StatType.ELEMENTALIST;
            skillStats[7] = StatType.OBSERVATION;
            skillStats[8] = StatType.SCHOLARSHIP;
            skillStats[9] = StatType.APPRAISAL;
            skillStats[10] = StatType.GEOLOGY;
            skillStats[11] = StatType.SURVIVALIST;
            skillStats[12] = StatType.SCAVENGER;
            skillStats[13] = StatType.COMPOSURE;
            skillStats[14] = StatType.FINESSE;
            skillStats[15] = StatType.MYSTICISM;
            skillStats[16] = StatType.WHIMSY;
            skillStats[17] = StatType.ALCHEMY;
            skillStats[18] = StatType.PRECOGNITION;
            skillStats[19] = StatType.ANATOMY;
            skillStats[20] = StatType.SORCERY;
            skillStats[21] = StatType.ENDURANCE;
            skillStats[22] = StatType.CONDITIONING;
            skillStats[23] = StatType.STRATEGIST;
            skillStats[24] = StatType.AGILITY;
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            asset.DrawBorder(spriteBatch, 80, 90, 390, (maxIndex + 1) * 36 + 6, Color.Blue);
            int j = 0;
            // Draws rows topIndex through topIndex + maxIndex inclusive, with j the on-screen row
            // from 0 to 6; with topIndex 18 that is skills 18 to 24, the last seven.
            for (int i = topIndex; i <= topIndex + maxIndex; i++)
            {
                j = i - topIndex;
                // Sprite
                spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + j * 36), new Rectangle(AssetManager.TILE_SIZE * spSprite.X, AssetManager.TILE_SIZE * spSprite.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                // Skill name, level, and next
                if (character.stats[(int)skillStats[i]].Next > character.SP)
                {
                    // A skill whose Next cost exceeds the character's SP is drawn gray even when
                    // selected, so the glow only appears on skills that A can actually level.
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + Constants.SKILL_NAME[(int)skillStats[i]], false, Color.Gray, Color.Black, Global.AdjustedVector2(126, 104 + j * 36));
                    // The Level column shows GetAdjustedStatLevel, while the Whimsy, Alchemy,
                    // Precognition and Skillful checks in Button_A_Pressed read the stat's Level
                    // directly.
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + character.GetAdjustedStatLevel(skillStats[i]), true, Color.Gray, Color.Black, Global.AdjustedVector2(350, 104 + j * 36));
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + character.stats[(int)skillStats[i]].Next, true, Color.Gray, Color.Black, Global.AdjustedVector2(425, 104 + j * 36));
                }
                else
                {
                    if (i == index)
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + Constants.SKILL_NAME[(int)skillStats[i]], false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + j * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + character.GetAdjustedStatLevel(skillStats[i]), true, glowColor, Color.Black, Global.AdjustedVector2(350, 104 + j * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + character.stats[(int)skillStats[i]].Next, true, glowColor, Color.Black, Global.AdjustedVector2(425, 104 + j * 36));
                    }
                    else
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + Constants.SKILL_NAME[(int)skillStats[i]], false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + j * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + character.GetAdjustedStatLevel(skillStats[i]), true, Color.White, Color.Black, Global.AdjustedVector2(350, 104 + j * 36));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + character.stats[(int)skillStats[i]].Next, true, Color.White, Color.Black, Global.AdjustedVector2(425, 104 + j * 36));
                    }
                }
            }
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Level", true, Color.White, Color.Black, Global.AdjustedVector2(350, 68));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Next", true, Color.White, Color.Black, Global.AdjustedVector2(425, 68));
            // The description follows the selected skill whether or not it is affordable.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, Constants.SKILL_DESCRIPTION[(int)skillStats[index]], false, Color.White, Color.Black, Global.AdjustedVector2(125, 382));

            // SP
            spriteBatch.Draw(sprites, Global.AdjustedVector2(485, 110), new Rectangle(AssetManager.TILE_SIZE * spSprite.X, AssetManager.TILE_SIZE * spSprite.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "SP", false, Color.White, Color.Black, Global.AdjustedVector2(525, 120));
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(484, 145), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1f, "" + character.SP, true, Color.White, Color.Black, Global.AdjustedVector2(545, 150));

            // Cursor
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (index - topIndex) + 96), Global.CURSOR_AREA, Color.White);
            // Arrows
            if (topIndex != 0)
            {
                // The up arrow appears whenever the list is scrolled away from the first skill.
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 50), new Rectangle(AssetManager.TILE_SIZE * Global.UP_ARROW.X, AssetManager.TILE_SIZE * Global.UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }
            // More skills lie below while the last visible row, topIndex + maxIndex, is before
            // index 24; at topIndex 18 the arrow disappears.
            if (topIndex + maxIndex < skillStats.Length - 1)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 106 + (maxIndex + 1) * 36), new Rectangle(AssetManager.TILE_SIZE * Global.DOWN_ARROW.X, AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            }

            // Uses the same test as Button_A_Pressed, Next <= SP, so the Level Up prompt shows
            // exactly when pressing A would succeed.
            if (character.stats[(int)skillStats[index]].Next <= character.SP)
            {
                spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 374), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.A].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.A].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Level Up", false, Color.White, Color.Black, Global.AdjustedVector2(515, 382));
            }
            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));

            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Skills", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));
            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        public override void Button_A_Pressed()
        {
            if (character.SP >= character.stats[(int)skillStats[index]].Next)
            {
                audio.PlaySound(Sound.LEVEL_UP);
                // SP is charged before LevelUp runs, using the cost as it stood before the
                // level-up; with SP 10 and Next 4, SP becomes 6.
                character.SP -= character.stats[(int)skillStats[index]].Next;
                character.stats[(int)skillStats[index]].LevelUp(character);
                // Per-skill side effects. The stats below are looked up in character.stats by
                // their StatType, not by their position in skillStats.
                switch (skillStats[index])
                {
                    // Courage through Agility each lower the Next cost of one of LEVEL to
                    // DEXTERITY by one, never below zero.
                    case StatType.COURAGE:
                        if (character.stats[(int)StatType.LEVEL].Next > 0)
                        {
                            character.stats[(int)StatType.LEVEL].Next--;
                        }
                        break;
                    case StatType.ANATOMY:
                        if (character.stats[(int)StatType.HEALTH].Next > 0)
                        {
                            character.stats[(int)StatType.HEALTH].Next--;
                        }
                        break;
                    case StatType.SORCERY:
                        if (character.stats[(int)StatType.MAGIC].Next > 0)
                        {
                            character.stats[(int)StatType.MAGIC].Next--;
                        }
                        break;
                    case StatType.ENDURANCE:
                        if (character.stats[(int)StatType.STAMINA].Next > 0)
                        {
                            character.stats[(int)StatType.STAMINA].Next--;
                        }
                        break;
                    case StatType.CONDITIONING:
                        if (character.stats[(int)StatType.STRENGTH].Next > 0)
                        {
                            character.stats[(int)StatType.STRENGTH].Next--;
                        }
                        break;
                    case StatType.STRATEGIST:
                        if (character.stats[(int)StatType.INTELLIGENCE].Next > 0)
                        {
                            character.stats[(int)StatType.INTELLIGENCE].Next--;
                        }
                        break;
                    case StatType.AGILITY:
                        if (character.stats[(int)StatType.DEXTERITY].Next > 0)
                        {
                            character.stats[(int)StatType.DEXTERITY].Next--;
                        }
                        break;
                    case StatType.ELEMENTALIST:
                        for (int i = 0; i < character.spells.Length; i++)
                        {
                            // Spell costs are floored at 1 instead of 0, unlike the stat costs
                            // above; a spell already at Next 1 is left unchanged.
                            if (character.spells[i].Next > 1)
                            {
                                character.spells[i].Next--;
                            }
                        }
                        break;
                    case StatType.OBSERVATION:
                        // Lowers Next by one, never below zero, for every stat whose type comes
                        // after DEXTERITY, which leaves out LEVEL to DEXTERITY handled above.
                        for (int i = 0; i < character.stats.Length; i++)
                        {
                            if (character.stats[i].Type > StatType.DEXTERITY)
                            {
                                if (character.stats[i].Next > 0)
                                {
                                    character.stats[i].Next--;
                                }
                            }
                        }
                        break;
                    case StatType.WHIMSY:
                        // The level is read after LevelUp, so UnlockAward is called on the
                        // level-up that reaches 50 and on every later Whimsy level-up.
                        if (character.stats[(int)StatType.WHIMSY].Level >= 50)
                        {
                            profile.UnlockAward(Awards.IMAGINATION);
                        }
                        break;
                    case StatType.ALCHEMY:
                        // Unlock a recipe
                        if (character.stats[(int)StatType.ALCHEMY].Level % 3 == 0)
                        {
                            // Every third Alchemy level maps to the next recipe: level 3 gives
                            // recipe 0, level 6 gives 1, level 9 gives 2. Levels beyond 3 *
                            // RecipeType.COUNT fail the bound check and unlock nothing.
                            int recipe = (int)character.stats[(int)StatType.ALCHEMY].Level / 3 - 1;
                            if (recipe < (int)RecipeType.COUNT)
                            {
                                profile.UnlockRecipe(recipe);
                            }
                        }
                        break;
                    case StatType.PRECOGNITION:
                        // Reveal a hidden award
                        if (character.stats[(int)StatType.PRECOGNITION].Level % 5 == 0)
                        {
                            // Every fifth Precognition level maps to one award: level 5 reveals
                            // award 0, level 10 award 1, and the bound check stops at Awards.COUNT
                            // - 1.
                            int awardIndex = (int)character.stats[(int)StatType.PRECOGNITION].Level / 5 - 1;
                            if (awardIndex < (int)Awards.COUNT)
                            {
                                // Only alert the user if the award was hidden and is now revealed.
                                if (profile.UnhideAward((Awards)awardIndex)) 
                                {
                                    award.UnhideAward((Awards)awardIndex);
                                }
                            }
                        }
                        break;
                }

                // Check for the Skillful award!
                bool allSkills = true;
                // Runs after every successful level-up: all 25 listed skills must have a Level
                // other than 0, and the scan stops at the first that is still 0.
                for (int i = 0; i < skillStats.Length; i++)
                {
                    if (character.stats[(int)skillStats[i]].Level == 0)
                    {
                        allSkills = false;
                        break;
                    }
                }
                if (allSkills)
                {
                    profile.UnlockAward(Awards.SKILLFUL);
                }
            }
            else {
                // An unaffordable skill only plays the error sound; SP and stats are left
                // untouched.
                audio.PlaySound(Sound.ERROR);
            }
            // The base handler runs on both the success and the error path.
            base.Button_A_Pressed();
        }

        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            // Unlike the main menu's B handler, this one leaves the music unchanged.
            parent.Pop();
            base.Button_B_Pressed();
        }

        public override void Button_Up_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Stops at the first skill instead of wrapping; the window scrolls only when index
            // moves above topIndex, e.g. topIndex 5 with index going from 5 to 4 sets topIndex to
            // 4.
            if (--index < 0)
            {
                index = 0;
            }
            else if (index < topIndex)
            {
                topIndex = index;
            }
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Stops at skill 24; when index passes the last visible row the window scrolls by one,
            // e.g. topIndex 0 with index going from 6 to 7 sets topIndex to 1.
            if (++index > skillStats.Length - 1)
            {
                index = skillStats.Length - 1;
            }
            else if (index > topIndex + maxIndex)
            {
                topIndex = index - maxIndex;
            }
            base.Button_Down_Pressed();
        }

        public override void Button_Left_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Pages up: from a row below the top it first jumps to the top visible row; from the
            // top row it moves maxIndex up and makes that the new top. For example, topIndex 10
            // with index 10 gives 4 for both, and topIndex 3 clamps to 0.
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
            base.Button_Left_Trigger_Pressed();
        }

        public override void Button_Right_Trigger_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Pages down the same way: first to the bottom visible row, then maxIndex further with
            // that row at the bottom. For example, topIndex 0 with index 6 gives index 12 and
            // topIndex 6; capping index at 24 keeps topIndex at most 18.
            if (index == topIndex + maxIndex)
            {
                index += maxIndex;
                if (index > skillStats.Length - 1)
                {
                    index = skillStats.Length - 1;
                }
                topIndex = index - maxIndex;
            }
            else
            {
                index = topIndex + maxIndex;
                if (index > skillStats.Length - 1)
                {
                    index = skillStats.Length - 1;
                }
            }
            base.Button_Right_Trigger_Pressed();
        }
    }
}
