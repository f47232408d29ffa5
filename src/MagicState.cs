/*
 * Runs a magic menu where the current character spends SP to raise the selected element's affinity
 * stat and AP to level that element's spells. The constructor loads textures and icons and calls
 * SetStats, which picks the character and fills three parallel per-element arrays. Update passes
 * input to HandleInput, and the button handlers move three cursors that Draw reads every frame:
 * magicIndex picks the element, index the row and topIndex the first visible row. Row 0 is the
 * affinity stat and row i above zero is spell SpellManager.Order[element][i - 1], so the list has
 * one row more than the element has spells.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace OCD
{
    /// <summary>
    /// Draw, the button handlers and the character reference all share the three cursors; a handler
    /// changes them and the next Draw shows the result, and nothing else resets them except the
    /// bumpers.
    /// </summary>
    public class MagicState : BaseState
    {
        // Sprite Sheets
        Texture2D sprites;

        /// <summary>
        /// The AP icon marks the spell side of the info panel, and the SP icon marks the panel and
        /// row 0 of the list.
        /// </summary>
        private Sprite apSprite;
        private Sprite spSprite;

        /// <summary>
        /// Rows topIndex through topIndex + maxIndex are drawn, so 6 gives seven rows; the border
        /// height (6 + 1) * 36 + 6 = 258 and the down arrow's y 106 + 7 * 36 = 358 both follow from
        /// it, and the trigger handlers page by this many rows.
        /// </summary>
        private int maxIndex = 6;

        /// <summary>
        /// Selected element, used as the index into magicType, affinities and affinityStats. The
        /// bumpers keep it within 0..affinities.Length - 1 by wrapping.
        /// </summary>
        private int magicIndex;

        /// <summary>
        /// Selected row, 0 for the affinity stat and 1..Order[element].Length for spells; the Down
        /// and right-trigger handlers clamp it to that length and the Up and left-trigger handlers
        /// clamp it at 0.
        /// </summary>
        private int index;
        /// <summary>
        /// First row shown on screen; the Up and Down handlers move it just enough to keep index
        /// between topIndex and topIndex + maxIndex.
        /// </summary>
        private int topIndex;

        /// <summary>
        /// magicType, affinities and affinityStats are parallel arrays indexed by magicIndex, so
        /// their orders must match.
        /// </summary>
        private string[] magicType;
        /// <summary>
        /// Its Length sets the wrap point for both bumper handlers, so the other two arrays must
        /// have the same number of entries.
        /// </summary>
        private Affinity[] affinities;
        /// <summary>
        /// Each entry is cast to int to index character.stats, Constants.SKILL_NAME and
        /// Constants.SKILL_DESCRIPTION.
        /// </summary>
        private StatType[] affinityStats;

        /// <summary>
        /// The same strip texture sits behind the SP or AP balance and behind the element name at
        /// the top.
        /// </summary>
        private Texture2D xpBar;

        /// <summary>
        /// Captured once in SetStats; Draw and the handlers read and change this object directly,
        /// so a switch of the profile's current character after that is seen only if SetStats runs
        /// again.
        /// </summary>
        private Character character;

        public MagicState(StateManager newParent)
            : base(newParent)
        {
            // One sheet supplies every icon drawn here, including spell images, cursor, scroll
            // arrows and button glyphs, each cut out as a TILE_SIZE square at tile coordinates.
            this.sprites = this.asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            this.xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            // Both icons come from GrindMap.IconPool keyed by GrindType, SKILL for the SP side and
            // MAGIC for the AP side.
            this.spSprite = GrindMap.IconPool[GrindType.SKILL];
            this.apSprite = GrindMap.IconPool[GrindType.MAGIC];

            // All three cursors start at zero, so the menu opens on the first element with row 0,
            // the affinity stat, selected.
            this.magicIndex = 0;

            this.index = 0;
            this.topIndex = 0;

            // Draw and every handler index magicType, affinities, affinityStats and character, so
            // this call has to come before the first frame.
            this.SetStats();
            SetPresence((GamerPresenceMode)38);
        }

        /// <summary>
        /// Public so it can be called again to reload the current character and rebuild the arrays;
        /// it leaves magicIndex as it is, so the arrays must keep their length of ten.
        /// </summary>
        public void SetStats()
        {
            // The character is chosen by the profile's current index into its character list.
            character = profile.GetCharacters()[profile.GetCurrentCharacter()];
            // Display names, in the same order as affinities and affinityStats below.
            magicType = new string[] { "Fire", "Dark", "Earth", "Poison", "Water", "Ice", "Wind", "Lightning", "Holy", "Status" };
            // affinities[magicIndex] is the key into SpellManager.Order, which gives the spell
            // list shown in rows 1 onward.
            affinities = new Affinity[] {
                Affinity.FIRE, Affinity.DARK, Affinity.EARTH, Affinity.POISON, Affinity.WATER,
                Affinity.ICE, Affinity.WIND, Affinity.LIGHTNING, Affinity.HOLY, Affinity.STATUS
            };
            affinityStats = new StatType[] {
                StatType.AFFINITY_FIRE, StatType.AFFINITY_DARK, StatType.AFFINITY_EARTH,
                StatType.AFFINITY_POISON, StatType.AFFINITY_WATER, StatType.AFFINITY_ICE,
                StatType.AFFINITY_WIND, StatType.AFFINITY_LIGHTNING, StatType.AFFINITY_HOLY,
                StatType.AFFINITY_STATUS
            };
        }

        public override void Draw()
        {
            // Deferred sorting draws sprites in call order, so the backdrop drawn first stays
            // behind everything and the cursor and hints drawn later sit on top.
            this.spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            // Draw background first
            spriteBatch.Draw(
                backdrop,
                Vector2.Zero,
                Color.White
            );

            // The box starts at (80, 90), is 390 wide and 258 tall with maxIndex 6, which fits
            // seven 36-pixel rows plus a small margin.
            this.asset.DrawBorder(
                spriteBatch,
                80,
                90,
                390,
                (maxIndex + 1) * 36 + 6,
                Color.Blue
            );

            // Screen slot of the row being drawn, from 0 to maxIndex whatever the scroll position.
            int adjustedIndex = 0;
            // Walks the seven visible rows by list position; with topIndex 3 it draws rows 3
            // through 9.
            for (int i = topIndex; i <= topIndex + maxIndex; i++)
            {
                // Row 9 with topIndex 3 gives slot 6, so its icon goes at y 96 + 6 * 36 = 312 and
                // its text at 320.
                adjustedIndex = i - topIndex;

                // Row 0 is the affinity stat and every other row is spell Order[element][i - 1],
                // hence the minus one in every lookup below.
                if (i != 0)
                {
                    // The spell's Image holds tile coordinates, multiplied by TILE_SIZE to get the
                    // source rectangle on the sheet.
                    this.spriteBatch.Draw(
                        this.sprites,
                        Global.AdjustedVector2(86, 96 + adjustedIndex * 36),
                        new Rectangle(
                            AssetManager.TILE_SIZE * SpellManager.Spells[SpellManager.Order[affinities[magicIndex]][i - 1]].Image.X,
                            AssetManager.TILE_SIZE * SpellManager.Spells[SpellManager.Order[affinities[magicIndex]][i - 1]].Image.Y,
                            AssetManager.TILE_SIZE,
                            AssetManager.TILE_SIZE
                        ),
                        Color.White
                    );

                    // Colour rule for spell rows: gray when Next is more than the character's AP,
                    // whether or not the row is selected; otherwise the inherited glowColor on the
                    // selected row and white elsewhere. An unaffordable row under the cursor
                    // therefore shows gray, not glowing.
                    if (this.character.spells[(int)SpellManager.Order[affinities[magicIndex]][i - 1]].Next
                        > this.character.AP)
                    {
                        // Name at x 126; Level and Next go at x 350 and 425, the same x positions
                        // as the column headers drawn after the loop.
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            SpellManager.Spells[SpellManager.Order[affinities[magicIndex]][i - 1]].Name ?? "",
                            false,
                            Color.Gray,
                            Color.Black,
                            Global.AdjustedVector2(126, 104 + adjustedIndex * 36)
                        );

                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.spells[(int)SpellManager.Order[affinities[magicIndex]][i - 1]].Level.ToString(),
                            true,
                            Color.Gray,
                            Color.Black,
                            Global.AdjustedVector2(350, 104 + adjustedIndex * 36)
                        );
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.spells[(int)SpellManager.Order[affinities[magicIndex]][i - 1]].Next.ToString(),
                            true,
                            Color.Gray,
                            Color.Black,
                            Global.AdjustedVector2(425, 104 + adjustedIndex * 36)
                        );
                    }
                    else if (i == index)
                    {
                        // Affordable and under the cursor, so all three columns use glowColor.
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            SpellManager.Spells[SpellManager.Order[affinities[magicIndex]][i - 1]].Name ?? "",
                            false,
                            glowColor,
                            Color.Black,
                            Global.AdjustedVector2(126, 104 + adjustedIndex * 36)
                        );

                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.spells[(int)SpellManager.Order[affinities[magicIndex]][i - 1]].Level.ToString(),
                            true,
                            glowColor,
                            Color.Black,
                            Global.AdjustedVector2(350, 104 + adjustedIndex * 36)
                        );
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.spells[(int)SpellManager.Order[affinities[magicIndex]][i - 1]].Next.ToString(),
                            true,
                            glowColor,
                            Color.Black,
                            Global.AdjustedVector2(425, 104 + adjustedIndex * 36)
                        );
                    }
                    else
                    {
                        // Affordable and not selected: plain white.
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            SpellManager.Spells[SpellManager.Order[affinities[magicIndex]][i - 1]].Name ?? "",
                            false,
                            Color.White,
                            Color.Black,
                            Global.AdjustedVector2(126, 104 + adjustedIndex * 36)
                        );

                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.spells[(int)SpellManager.Order[affinities[magicIndex]][i - 1]].Level.ToString(),
                            true,
                            Color.White,
                            Color.Black,
                            Global.AdjustedVector2(350, 104 + adjustedIndex * 36)
                        );
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.spells[(int)SpellManager.Order[affinities[magicIndex]][i - 1]].Next.ToString(),
                            true,
                            Color.White,
                            Color.Black,
                            Global.AdjustedVector2(425, 104 + adjustedIndex * 36)
                        );
                    }
                }
                else
                {
                    // Row 0 shows the SP icon instead of a spell image.
                    this.spriteBatch.Draw(
                        this.sprites,
                        Global.AdjustedVector2(86, 96 + adjustedIndex * 36),
                        new Rectangle(
                            AssetManager.TILE_SIZE * this.spSprite.X,
                            AssetManager.TILE_SIZE * this.spSprite.Y,
                            AssetManager.TILE_SIZE,
                            AssetManager.TILE_SIZE
                        ),
                        Color.White
                    );

                    // Same gray, glow and white rule as the spell rows, but tested against SP and
                    // the cost of the element's affinity stat.
                    if (this.character.stats[(int)affinityStats[magicIndex]].Next
                        > this.character.SP)
                    {
                        // The row's name comes from Constants.SKILL_NAME, indexed by the stat's
                        // enum value rather than by magicIndex.
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            Constants.SKILL_NAME[(int)affinityStats[magicIndex]] ?? "",
                            false,
                            Color.Gray,
                            Color.Black,
                            Global.AdjustedVector2(126, 104 + adjustedIndex * 36)
                        );

                        // The Level column shows GetAdjustedStatLevel, while the Next column reads
                        // stats[...].Next directly.
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.GetAdjustedStatLevel(affinityStats[magicIndex]).ToString(),
                            true,
                            Color.Gray,
                            Color.Black,
                            Global.AdjustedVector2(350, 104 + adjustedIndex * 36)
                        );
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.stats[(int)affinityStats[magicIndex]].Next.ToString(),
                            true,
                            Color.Gray,
                            Color.Black,
                            Global.AdjustedVector2(425, 104 + adjustedIndex * 36)
                        );
                    }
                    else if (i == index)
                    {
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            Constants.SKILL_NAME[(int)affinityStats[magicIndex]] ?? "",
                            false,
                            glowColor,
                            Color.Black,
                            Global.AdjustedVector2(126, 104 + adjustedIndex * 36)
                        );

                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.GetAdjustedStatLevel(affinityStats[magicIndex]).ToString(),
                            true,
                            glowColor,
                            Color.Black,
                            Global.AdjustedVector2(350, 104 + adjustedIndex * 36)
                        );
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.stats[(int)affinityStats[magicIndex]].Next.ToString(),
                            true,
                            glowColor,
                            Color.Black,
                            Global.AdjustedVector2(425, 104 + adjustedIndex * 36)
                        );
                    }
                    else
                    {
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            Constants.SKILL_NAME[(int)affinityStats[magicIndex]] ?? "",
                            false,
                            Color.White,
                            Color.Black,
                            Global.AdjustedVector2(126, 104 + adjustedIndex * 36)
                        );

                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.GetAdjustedStatLevel(affinityStats[magicIndex]).ToString(),
                            true,
                            Color.White,
                            Color.Black,
                            Global.AdjustedVector2(350, 104 + adjustedIndex * 36)
                        );
                        this.text.DrawTextOutline(
                            this.spriteBatch,
                            FontType.MENU_12,
                            1.5f,
                            1,
                            this.character.stats[(int)affinityStats[magicIndex]].Next.ToString(),
                            true,
                            Color.White,
                            Color.Black,
                            Global.AdjustedVector2(425, 104 + adjustedIndex * 36)
                        );
                    }
                }
            }

            // Column headers at y 68, above the list box, share x 350 and 425 with the row values.
            this.text.DrawTextOutline(
                this.spriteBatch,
                FontType.MENU_12,
                1.5f,
                1,
                "Level",
                true,
                Color.White,
                Color.Black,
                Global.AdjustedVector2(350, 68)
            );

            this.text.DrawTextOutline(
                this.spriteBatch,
                FontType.MENU_12,
                1.5f,
                1,
                "Next",
                true,
                Color.White,
                Color.Black,
                Global.AdjustedVector2(425, 68)
            );

            // The description and the SP or AP panel follow the selected row: row 0 shows the
            // stat's description and SP balance, any spell row shows the element's description and
            // AP balance.
            if (index == 0)
            {
                // Indexed by the stat's enum value, the same key used for SKILL_NAME.
                this.text.DrawTextOutline(
                    this.spriteBatch,
                    FontType.MENU_12,
                    1.5f,
                    1,
                    Constants.SKILL_DESCRIPTION[(int)affinityStats[magicIndex]],
                    false,
                    Color.White,
                    Color.Black,
                    Global.AdjustedVector2(125, 382)
                );

                this.spriteBatch.Draw(
                    this.sprites,
                    Global.AdjustedVector2(485, 110),
                    new Rectangle(
                        AssetManager.TILE_SIZE * this.spSprite.X,
                        AssetManager.TILE_SIZE * this.spSprite.Y,
                        AssetManager.TILE_SIZE,
                        AssetManager.TILE_SIZE
                    ),
                    Color.White
                );

                this.text.DrawTextOutline(
                    this.spriteBatch,
                    FontType.MENU_12,
                    1.5f,
                    1,
                    "SP",
                    false,
                    Color.White,
                    Color.Black,
                    Global.AdjustedVector2(525, 120)
                );

                // Strip at (484, 145) behind the balance, which is drawn at (545, 150) in the
                // smaller MENU_10 font.
                this.spriteBatch.Draw(
                    this.xpBar,
                    Global.AdjustedVector2(484, 145),
                    Color.White
                );
                this.text.DrawTextOutline(
                    this.spriteBatch,
                    FontType.MENU_10,
                    1.5f,
                    1,
                    this.character.SP.ToString(),
                    true,
                    Color.White,
                    Color.Black,
                    Global.AdjustedVector2(545, 150)
                );
            }
            else
            {
                // Indexed by magicIndex, so one description covers every spell of the element and
                // SPELL_DESCRIPTION's order must follow affinities.
                this.text.DrawTextOutline(
                    this.spriteBatch,
                    FontType.MENU_12,
                    1.5f,
                    1,
                    Constants.SPELL_DESCRIPTION[magicIndex],
                    false,
                    Color.White,
                    Color.Black,
                    Global.AdjustedVector2(125, 382)
                );

                // Same layout as the SP branch, with the AP icon and AP balance swapped in.
                this.spriteBatch.Draw(
                    this.sprites,
                    Global.AdjustedVector2(485, 110),
                    new Rectangle(
                        AssetManager.TILE_SIZE * this.apSprite.X,
                        AssetManager.TILE_SIZE * this.apSprite.Y,
                        AssetManager.TILE_SIZE,
                        AssetManager.TILE_SIZE
                    ),
                    Color.White
                );

                this.text.DrawTextOutline(
                    this.spriteBatch,
                    FontType.MENU_12,
                    1.5f,
                    1,
                    "AP",
                    false,
                    Color.White,
                    Color.Black,
                    Global.AdjustedVector2(525, 120)
                );

                this.spriteBatch.Draw(
                    this.xpBar,
                    Global.AdjustedVector2(484, 145),
                    Color.White
                );
                this.text.DrawTextOutline(
                    this.spriteBatch,
                    FontType.MENU_10,
                    1.5f,
                    1,
                    this.character.AP.ToString(),
                    true,
                    Color.White,
                    Color.Black,
                    Global.AdjustedVector2(545, 150)
                );
            }

            // Cursor
            this.spriteBatch.Draw(
                this.sprites,
                Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (index - topIndex) + 96),
                new Rectangle(
                    Global.CURSOR_AREA.X,
                    Global.CURSOR_AREA.Y,
                    Global.CURSOR_AREA.Width,
                    Global.CURSOR_AREA.Height
                ),
                Color.White
            );

            // An up arrow appears once the list has scrolled, meaning rows above the window are
            // hidden.
            if (topIndex != 0)
            {
                this.spriteBatch.Draw(
                    this.sprites,
                    Global.AdjustedVector2(50, 50),
                    new Rectangle(
                        AssetManager.TILE_SIZE * Global.UP_ARROW.X,
                        AssetManager.TILE_SIZE * Global.UP_ARROW.Y,
                        AssetManager.TILE_SIZE,
                        AssetManager.TILE_SIZE
                    ),
                    Color.White
                );
            }
            // The last row's index equals Order length, so the arrow shows while it is below the
            // window; with 10 spells, topIndex 0 gives 6 < 10 and an arrow, and topIndex 4 gives
            // 10 < 10, no arrow.
            if ((topIndex + maxIndex) < SpellManager.Order[affinities[magicIndex]].Length)
            {
                // With maxIndex 6 the arrow sits at y 106 + 7 * 36 = 358, just below the box.
                this.spriteBatch.Draw(
                    this.sprites,
                    Global.AdjustedVector2(50, 106 + (maxIndex + 1) * 36),
                    new Rectangle(
                        AssetManager.TILE_SIZE * Global.DOWN_ARROW.X,
                        AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y,
                        AssetManager.TILE_SIZE,
                        AssetManager.TILE_SIZE
                    ),
                    Color.White
                );
            }
            // The Level Up hint uses the same cost comparisons as Button_A_Pressed, so it appears
            // exactly when pressing A would spend points rather than play the error sound.
            if ((index == 0 && this.character.stats[(int)affinityStats[magicIndex]].Next <= this.character.SP)
                || (index != 0 && this.character.spells[(int)SpellManager.Order[affinities[magicIndex]][index - 1]].Next
                                <= this.character.AP))
            {
                this.spriteBatch.Draw(
                    this.sprites,
                    Global.AdjustedVector2(480, 374),
                    new Rectangle(
                        AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.A].X,
                        AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.A].Y,
                        AssetManager.TILE_SIZE,
                        AssetManager.TILE_SIZE
                    ),
                    Color.White
                );

                this.text.DrawTextOutline(
                    this.spriteBatch,
                    FontType.MENU_12,
                    1.5f,
                    1,
                    "Level Up",
                    false,
                    Color.White,
                    Color.Black,
                    Global.AdjustedVector2(515, 382)
                );
            }

            // The Back hint is drawn whatever row is selected, since B always leaves the menu.
            this.spriteBatch.Draw(
                this.sprites,
                Global.AdjustedVector2(480, 402),
                new Rectangle(
                    AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X,
                    AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y,
                    AssetManager.TILE_SIZE,
                    AssetManager.TILE_SIZE
                ),
                Color.White
            );

            this.text.DrawTextOutline(
                this.spriteBatch,
                FontType.MENU_12,
                1.5f,
                1,
                "Back",
                false,
                Color.White,
                Color.Black,
                Global.AdjustedVector2(515, 410)
            );

            // Header strip at (80, 54) that holds the element name.
            this.spriteBatch.Draw(
                this.xpBar,
                Global.AdjustedVector2(80, 54),
                Color.White
            );
            // Name of the selected element, taken from magicType at magicIndex.
            this.text.DrawTextOutline(
                this.spriteBatch,
                FontType.MENU_12,
                1.5f,
                1,
                this.magicType[magicIndex],
                true,
                Color.White,
                Color.Black,
                Global.AdjustedVector2(141, 58)
            );

            // The LB and RB glyphs sit side by side before the Magic label, showing that the
            // bumpers switch element.
            this.spriteBatch.Draw(
                this.sprites,
                Global.AdjustedVector2(480, 50),
                new Rectangle(
                    AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.LB].X,
                    AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.LB].Y,
                    AssetManager.TILE_SIZE,
                    AssetManager.TILE_SIZE
                ),
                Color.White
            );
            this.spriteBatch.Draw(
                this.sprites,
                Global.AdjustedVector2(503, 50),
                new Rectangle(
                    AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.RB].X,
                    AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.RB].Y,
                    AssetManager.TILE_SIZE,
                    AssetManager.TILE_SIZE
                ),
                Color.White
            );

            this.text.DrawTextOutline(
                this.spriteBatch,
                FontType.MENU_12,
                1.5f,
                1,
                "Magic",
                false,
                Color.White,
                Color.Black,
                Global.AdjustedVector2(538, 58)
            );

            // Ends the single batch begun at the top of Draw; every sprite and text call above has
            // to stay between the two.
            this.spriteBatch.End();
        }

        /// <summary>
        /// Base update runs before input is handled each frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            this.HandleInput(gameTime);
        }

        #region Input Events
        /// <summary>
        /// Button press events for the Magic Menu
        /// </summary>
        public override void Button_A_Pressed()
        {
            // Row 0 spends SP on the element's affinity stat; any other row spends AP on the spell
            // in that row.
            if (index == 0)
            {
                // The stat's enum value doubles as its index into character.stats.
                int spType = (int)this.affinityStats[magicIndex];

                // An equal balance is enough: SP 50 against a Next of 50 levels up and leaves 0,
                // matching Draw, which grays a row only when Next is more than SP.
                if (this.character.SP >= this.character.stats[spType].Next)
                {
                    this.audio.PlaySound(Sound.LEVEL_UP);

                    // The cost is taken before LevelUp runs, so the charge is the Next value shown
                    // on screen, whatever LevelUp does to it afterward.
                    this.character.SP -= this.character.stats[spType].Next;
                    this.character.stats[spType].LevelUp(this.character);
                }
                else
                {
                    this.audio.PlaySound(Sound.ERROR);
                }
            }
            else
            {
                // Row index maps to spell Order[element][index - 1], the same lookup Draw uses.
                SpellProgress spell = this.character.spells[
                    (int)SpellManager.Order[affinities[magicIndex]][index - 1]
                ];

                if (this.character.AP >= spell.Next)
                {
                    this.audio.PlaySound(Sound.LEVEL_UP);

                    // As with SP, AP is reduced by the displayed cost before the spell is leveled.
                    this.character.AP -= spell.Next;
                    spell.LevelUp(this.character);

                    // Set only when every spell of the element has a level other than 0; the check
                    // runs after the level-up, so the spell just raised counts.
                    bool sweep = true;
                    // Stops at the first spell still at level 0, since one such spell rules out
                    // the award.
                    for (int i = 0; i < SpellManager.Order[affinities[magicIndex]].Length; ++i)
                    {
                        if (this.character.spells[(int)SpellManager.Order[affinities[magicIndex]][i]].Level == 0)
                        {
                            sweep = false;
                            break;
                        }
                    }

                    // The award is picked by magicIndex, so the Awards order must follow
                    // affinities.
                    if (sweep)
                        this.profile.UnlockAward((Awards)magicIndex);
                }
                else
                {
                    this.audio.PlaySound(Sound.ERROR);
                }
            }
            // The base handler runs after the menu's own work, whether or not points were spent.
            base.Button_A_Pressed();
        }

        /// <summary>
        /// Button B press events for the Magic Menu
        /// </summary>
        public override void Button_B_Pressed()
        {
            // The cancel sound plays before Pop removes this state from the manager's stack and
            // returns to the screen underneath.
            this.audio.PlaySound(Sound.MENU_CANCEL);

            parent.Pop();
            base.Button_B_Pressed();
        }

        /// <summary>
        /// Button D-Pad event for the Magic Menu
        /// </summary>
        public override void Button_Up_Pressed()
        {
            // Moves the cursor up one row, clamping at row 0; when the cursor passes above the
            // window, the window follows, so index 2 with topIndex 3 sets topIndex to 2.
            this.audio.PlaySound(Sound.MENU_CHANGE);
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
            // Moves the cursor down one row, up to Order length. With 10 spells, index 10 becomes
            // 11 and is clamped back to 10, and index 7 with topIndex 0 passes 0 + 6, so topIndex
            // becomes 1.
            this.audio.PlaySound(Sound.MENU_CHANGE);
            if (++index > SpellManager.Order[affinities[magicIndex]].Length)
            {
                index = SpellManager.Order[affinities[magicIndex]].Length;
            }
            else if (index > topIndex + maxIndex)
            {
                topIndex = index - maxIndex;
            }

            base.Button_Down_Pressed();
        }

        /// <summary>
        /// Pages up: from the top visible row it jumps back maxIndex rows, clamped at 0, and starts
        /// the window there, so index 8 and topIndex 8 become 2 and 2; from any other row it only
        /// moves the cursor to the top of the window.
        /// </summary>
        public override void Button_Left_Trigger_Pressed()
        {
            this.audio.PlaySound(Sound.MENU_CHANGE);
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

        /// <summary>
        /// Pages down: from the bottom visible row it jumps maxIndex rows, clamped to Order length,
        /// and places the window so that row is at the bottom, so with 10 spells index 6 becomes
        /// 12, then 10, with topIndex 4; otherwise it moves the cursor to the bottom of the window,
        /// clamped the same way.
        /// </summary>
        public override void Button_Right_Trigger_Pressed()
        {
            this.audio.PlaySound(Sound.MENU_CHANGE);
            if (index == topIndex + maxIndex)
            {
                index += maxIndex;
                if (index > SpellManager.Order[affinities[magicIndex]].Length)
                {
                    index = SpellManager.Order[affinities[magicIndex]].Length;
                }

                topIndex = index - maxIndex;
            }
            else
            {
                index = topIndex + maxIndex;
                if (index > SpellManager.Order[affinities[magicIndex]].Length)
                {
                    index = SpellManager.Order[affinities[magicIndex]].Length;
                }
            }

            base.Button_Right_Trigger_Pressed();
        }

        /// <summary>
        /// Switches to the previous element, wrapping from 0 to the last entry; index and topIndex
        /// return to 0 first because the new element's spell list may be shorter than the old row
        /// position.
        /// </summary>
        public override void Button_Left_Bumper_Pressed()
        {
            this.audio.PlaySound(Sound.PAGE_SWAP);

            index = 0;
            topIndex = 0;

            if (--magicIndex < 0)
            {
                magicIndex = this.affinities.Length - 1;
            }

            base.Button_Left_Bumper_Pressed();
        }

        /// <summary>
        /// Switches to the next element, wrapping from the last entry back to 0, with the same
        /// cursor reset as the left bumper.
        /// </summary>
        public override void Button_Right_Bumper_Pressed()
        {
            this.audio.PlaySound(Sound.PAGE_SWAP);

            index = 0;
            topIndex = 0;

            if (++magicIndex > this.affinities.Length - 1)
            {
                magicIndex = 0;
            }

            base.Button_Right_Bumper_Pressed();
        }
        #endregion
    }
}
