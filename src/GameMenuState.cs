/*
 * Runs the in-game main menu for the current character: a ten-entry list on the left and a
 * read-only summary of the character's name, class, level and stats on the right. Pressing A on an
 * entry either pushes another state onto the parent StateManager or, for Grind, Farm and Craft,
 * opens a submenu in place by setting gameSelected. While a submenu is open, Up and Down move
 * typeIndex instead of index. B closes an open submenu or pops this state. The button handlers
 * only change index, typeIndex and gameSelected, and Draw reads those fields to lay out the
 * screen. In trial mode Craft and Save are drawn locked and lead to the purchase state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace OCD {
    /// <summary>
    /// Keeps two cursor levels: index into menuText for the main list and typeIndex into the
    /// submenu that index points at, with gameSelected choosing which of the two the Up and Down
    /// handlers move.
    /// </summary>
    public class GameMenuState : BaseState {
        /// <summary>
        /// Sheet for all tile-sized icons; every icon draw cuts a TILE_SIZE square from it,
        /// starting at the Sprite's X and Y multiplied by TILE_SIZE.
        /// </summary>
        Texture2D sprites;
        /// <summary>
        /// Drawn behind each main menu entry and tinted white, glowColor or gray to show plain,
        /// highlighted or locked.
        /// </summary>
        Texture2D xpBar;
        /// <summary>
        /// Position in menuText, kept within 0 to menuText.Length - 1 by wrapping in the Up and
        /// Down handlers; the case numbers in Draw and Button_A_Pressed refer to positions in
        /// menuText, so reordering that array means changing those cases too.
        /// </summary>
        int index;
        int typeIndex;
        /// <summary>
        /// Only Button_A_Pressed sets this to true, and only for index 0, 1 or 3, which are the
        /// entries that have submenu text, so the submenu switches in Draw and the handlers need no
        /// other cases.
        /// </summary>
        bool gameSelected;
        string[] menuText;
        /// <summary>
        /// Order must match GrindType numbering, because Button_A_Pressed casts typeIndex straight
        /// to GrindType, and it must match the order of grindSprites.
        /// </summary>
        string[] grindMenuText;
        /// <summary>
        /// Order must match FarmType numbering for the same cast in Button_A_Pressed, and must
        /// match the order of farmSprites.
        /// </summary>
        string[] farmMenuText;
        /// <summary>
        /// Positions 0, 1 and 2 map to the forge, mix and recipe states in the nested switch of
        /// Button_A_Pressed.
        /// </summary>
        string[] craftMenuText;
        /// <summary>
        /// Each sprite array is parallel to the text array of the same submenu, so Draw uses one
        /// loop index for both the icon and its label.
        /// </summary>
        Sprite[] grindSprites;
        Sprite[] farmSprites;
        Sprite[] craftSprites;
        /// <summary>
        /// Looked up once in the constructor and not re-read, so Draw keeps showing this character
        /// for as long as the state exists.
        /// </summary>
        Character character;
        /// <summary>
        /// Fixed labels for the character summary; the values drawn next to them come from
        /// character in Draw.
        /// </summary>
        string nameText = "Name:";
        string classText = "Class:";
        string levelText = "Level:";
        string nextText = "Next:";
        string hpText = "HP";
        string mpText = "MP";
        string staminaText = "ST";
        string strengthText = "STR";
        string intelligenceText = "INT";
        string dexterityText = "DEX";
        string lpText = "LP";
        string spText = "SP";
        string apText = "AP";
        string attackText = "ATK";
        string defenseText = "DEF";

        /// <summary>
        /// Eleven icons for the summary grid: slots 0 to 5 go beside HP through DEX in the left
        /// column, and slots 6 to 10 go beside LP, SP, AP, ATK and DEF in the right column.
        /// </summary>
        Sprite[] statSprites;

        public GameMenuState(StateManager newParent) : base(newParent) {
            // Both textures are loaded once here and reused by every Draw call.
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            index = 0;
            typeIndex = 0;
            gameSelected = false;
            menuText = new string[] { "Grind", "Farm", "Trade", "Craft", "Stats",
                "Skills", "Magic", "Equipment", "Inventory", "Save" };
            grindMenuText = new string[] { "Level", "Skill", "Magic" };
            farmMenuText = new string[] { "Material", "Gems", "Food", "Loot" };
            craftMenuText = new string[] { "Forge", "Mix", "Recipes" };
            // The profile's current-character number indexes the list returned by GetCharacters.
            character = profile.GetCharacters()[profile.GetCurrentCharacter()];
            // The grind icons are reused from the map's icon pool, so the submenu shows the same
            // icons as the grind maps.
            grindSprites = new Sprite[] { GrindMap.IconPool[GrindType.LEVEL],
                GrindMap.IconPool[GrindType.SKILL], GrindMap.IconPool[GrindType.MAGIC] };
            // Each FarmMap pool entry holds several icons; one element from each is taken as that
            // farm type's submenu icon.
            farmSprites = new Sprite[] { FarmMap.IconPool[FarmType.MATERIAL][0],
                FarmMap.IconPool[FarmType.GEMS][2], FarmMap.IconPool[FarmType.FOOD][0],
                FarmMap.IconPool[FarmType.LOOT][3] };
            craftSprites = new Sprite[] { new Sprite(0, 4), new Sprite(16, 30), new Sprite(12, 3) };
            // The array is sized to eleven because Draw reads slots 0 through 10 directly.
            statSprites = new Sprite[11];
            statSprites[0] = new Sprite(21, 11);
            statSprites[1] = new Sprite(21, 12);
            statSprites[2] = new Sprite(21, 10);
            statSprites[3] = new Sprite(21, 7);
            statSprites[4] = new Sprite(21, 9);
            statSprites[5] = new Sprite(21, 8);
            statSprites[6] = GrindMap.IconPool[GrindType.LEVEL];
            statSprites[7] = GrindMap.IconPool[GrindType.SKILL];
            statSprites[8] = GrindMap.IconPool[GrindType.MAGIC];
            statSprites[9] = new Sprite(0, 0);
            statSprites[10] = new Sprite(7, 21);
            // Sets the player's presence mode when this menu is constructed.
            SetPresence(GamerPresenceMode.CharacterSelect);
        }

        public override void Draw() {
            // With Immediate sort mode, sprites are drawn in the order they are issued, so the
            // backdrop must come first and everything after it is layered on top.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            // Entries are spaced 36 pixels apart: bars at y = 54 + i * 36 and labels at 58 + i *
            // 36, so entry 9 (Save) is at 378.
            for (int i = 0; i < menuText.Length; i++) {
                // Locking applies only while the full list is shown; once a submenu is open, the
                // normal path below handles the single selected entry.
                if ((Guide.IsTrialMode) && (!gameSelected)) {
                    // Entries 3 (Craft) and 9 (Save) are the ones Button_A_Pressed sends to
                    // PurchaseState in trial mode.
                    if (i == 3 || i == 9) {
                        spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54 + i * 36), Color.Gray);
                        // The cursor can still rest on a locked entry; only its lock icon takes
                        // glowColor to show the highlight.
                        if (i == index) {
                            spriteBatch.Draw(sprites, Global.AdjustedVector2(84, 51 + i * 36), new Rectangle(AssetManager.TILE_SIZE * Constants.LOCK_SPRITE.X, AssetManager.TILE_SIZE * Constants.LOCK_SPRITE.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), glowColor);
                        }
                        else {
                            spriteBatch.Draw(sprites, Global.AdjustedVector2(84, 51 + i * 36), new Rectangle(AssetManager.TILE_SIZE * Constants.LOCK_SPRITE.X, AssetManager.TILE_SIZE * Constants.LOCK_SPRITE.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                        }
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[i], true, Color.Gray, Color.Black, Global.AdjustedVector2(141, 58 + i * 36));
                        // Skips the normal drawing below so that a locked entry is not drawn
                        // twice.
                        continue;
                    }
                }
                if (i == index) {
                    if (!gameSelected) {
                        spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54 + i * 36), glowColor);
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[i], true, glowColor, Color.Black, Global.AdjustedVector2(141, 58 + i * 36));
                    }
                    else {  // Selected
                        // With a submenu open, the chosen entry is moved to the top slot (y 54
                        // instead of 54 + index * 36), for example Craft moves up from 162,
                        // leaving room for the submenu box that starts at y 90.
                        spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[i], true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));
                    }
                }
                else if (!gameSelected) {
                    spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54 + i * 36), Color.White);
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[i], true, Color.White, Color.Black, Global.AdjustedVector2(141, 58 + i * 36));
                }
            }
            if (gameSelected) {
                // Only cases 0, 1 and 3 can occur here, since gameSelected is set only for those
                // entries.
                switch (index) {
                    case 0:
                        // The box height grows with the entry count: 3 * 36 + 6 = 114 for Grind,
                        // and 4 * 36 + 6 = 150 for Farm below.
                        asset.DrawBorder(spriteBatch, 80, 90, 113, grindMenuText.Length * 36 + 6, Color.Blue);
                        for (int i = 0; i < grindMenuText.Length; i++) {
                            spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + i * 36), new Rectangle(AssetManager.TILE_SIZE * grindSprites[i].X, AssetManager.TILE_SIZE * grindSprites[i].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                            // The row equal to typeIndex gets glowColor; all other rows are white.
                            if (i == typeIndex) {
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, grindMenuText[i], false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + i * 36));
                            }
                            else {
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, grindMenuText[i], false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + i * 36));
                            }
                        }
                        break;
                    case 1:
                        asset.DrawBorder(spriteBatch, 80, 90, 113, farmMenuText.Length * 36 + 6, Color.Blue);
                        for (int i = 0; i < farmMenuText.Length; i++) {
                            spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + i * 36), new Rectangle(AssetManager.TILE_SIZE * farmSprites[i].X, AssetManager.TILE_SIZE * farmSprites[i].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                            if (i == typeIndex) {
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, farmMenuText[i], false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + i * 36));
                            }
                            else {
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, farmMenuText[i], false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + i * 36));
                            }
                        }
                        break;
                    case 3:
                        asset.DrawBorder(spriteBatch, 80, 90, 113, craftMenuText.Length * 36 + 6, Color.Blue);
                        for (int i = 0; i < craftMenuText.Length; i++) {
                            spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + i * 36), new Rectangle(AssetManager.TILE_SIZE * craftSprites[i].X, AssetManager.TILE_SIZE * craftSprites[i].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                            if (i == typeIndex) {
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, craftMenuText[i], false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + i * 36));
                            }
                            else {
                                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, craftMenuText[i], false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + i * 36));
                            }
                        }
                        break;
                }
                // The submenu cursor starts at y 96, the same as the first submenu row, and moves
                // down by TILE_SIZE for each step of typeIndex.
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * typeIndex + 96), Global.CURSOR_AREA, Color.White);
            }
            else {
                // The main cursor starts at y 50 and moves down by TILE_SIZE for each step of
                // index.
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * index + 50), Global.CURSOR_AREA, Color.White);
            }
            // Two framed panels: the upper one, 108 high, holds the Name, Class, Level and Next
            // rows 25 pixels apart; the lower one, 221 high, holds the stat grid on 36-pixel rows.
            asset.DrawBorder(spriteBatch, 210, 54, 360, 108, Color.Blue);
            asset.DrawBorder(spriteBatch, 210, 178, 360, 221, Color.Blue);
            // Labels sit at x 226, and their values are drawn later at x 415 on the same y.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, nameText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 65f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, classText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 90f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, levelText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 115f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, nextText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 140f));
            // Left column icons at x 216, one per 36-pixel row from 184 to 364, match the HP
            // through DEX labels placed 8 pixels lower at x 254.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 184f), new Rectangle(AssetManager.TILE_SIZE * statSprites[0].X, AssetManager.TILE_SIZE * statSprites[0].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 220f), new Rectangle(AssetManager.TILE_SIZE * statSprites[1].X, AssetManager.TILE_SIZE * statSprites[1].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 256f), new Rectangle(AssetManager.TILE_SIZE * statSprites[2].X, AssetManager.TILE_SIZE * statSprites[2].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 292f), new Rectangle(AssetManager.TILE_SIZE * statSprites[3].X, AssetManager.TILE_SIZE * statSprites[3].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 328f), new Rectangle(AssetManager.TILE_SIZE * statSprites[4].X, AssetManager.TILE_SIZE * statSprites[4].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 364f), new Rectangle(AssetManager.TILE_SIZE * statSprites[5].X, AssetManager.TILE_SIZE * statSprites[5].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, hpText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 192f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, mpText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 228f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, staminaText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 264f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, strengthText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 300f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, intelligenceText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 336f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, dexterityText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 372f));
            // The right column has no icon or label on the 292/300 row, so ATK and DEF line up
            // with INT and DEX on the left.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 184f), new Rectangle(AssetManager.TILE_SIZE * statSprites[6].X, AssetManager.TILE_SIZE * statSprites[6].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 220f), new Rectangle(AssetManager.TILE_SIZE * statSprites[7].X, AssetManager.TILE_SIZE * statSprites[7].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 256f), new Rectangle(AssetManager.TILE_SIZE * statSprites[8].X, AssetManager.TILE_SIZE * statSprites[8].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 328f), new Rectangle(AssetManager.TILE_SIZE * statSprites[9].X, AssetManager.TILE_SIZE * statSprites[9].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 364f), new Rectangle(AssetManager.TILE_SIZE * statSprites[10].X, AssetManager.TILE_SIZE * statSprites[10].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            // Right-column labels at x 425, and their values follow at x 505.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, lpText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 192f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, spText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 228f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, apText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 264f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, attackText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 336f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, defenseText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 372f));
            // A null name is drawn as an empty string.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.name ?? "", true, Color.White, Color.Black, Global.AdjustedVector2(415, 65f));
            // characterClass is cast to int to index CLASS_DESCRIPTION, so the table needs one
            // entry per class value.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, Constants.CLASS_DESCRIPTION[(int) character.characterClass], true, Color.White, Color.Black, Global.AdjustedVector2(415, 90f));
            // Level and Next come from the LEVEL stat.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.stats[(int)StatType.LEVEL].Level.ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(415, 115f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.stats[(int)StatType.LEVEL].Next.ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(415, 140f));
            // Left-column values at x 336 use GetAdjustedStatLevel, so they can differ from the
            // stored stat level.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.GetAdjustedStatLevel(StatType.HEALTH).ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(336, 192f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.GetAdjustedStatLevel(StatType.MAGIC).ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(336, 228f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.GetAdjustedStatLevel(StatType.STAMINA).ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(336, 264f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.GetAdjustedStatLevel(StatType.STRENGTH).ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(336, 300f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.GetAdjustedStatLevel(StatType.INTELLIGENCE).ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(336, 336f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.GetAdjustedStatLevel(StatType.DEXTERITY).ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(336, 372f));
            // LP, SP and AP are read straight from character fields, while attack and defense come
            // from method calls.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.LP.ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(505, 192f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.SP.ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(505, 228f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.AP.ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(505, 264f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.GetAttack().ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(505, 336f));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, character.GetDefense().ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(505, 372f));
            // Hint in the lower right that B changes screens, matching Button_B_Pressed, which
            // pops this state when no submenu is open.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402f), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Change", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410f));
            // Every Begin must be paired with End before the next frame starts drawing.
            spriteBatch.End();
        }

        public override void Update(GameTime gameTime) {
            // The base update runs first, then the inherited HandleInput.
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        public override void Button_A_Pressed() {
            // The select sound plays for every A press, including ones that only open a submenu or
            // do nothing.
            audio.PlaySound(Sound.MENU_SELECT);
            if (!gameSelected) {
                switch (index) {
                    case 0:     // Grind
                        // Grind and Farm only open their submenu; a second A press launches the
                        // chosen type.
                        gameSelected = true;
                        break;
                    case 1:     // Farm
                        gameSelected = true;
                        break;
                    case 2:     // Trade
                        // Entries without a submenu push their state right away and leave
                        // gameSelected false, so returning to this state shows the full list
                        // again.
                        parent.Push(new TradeState(parent));
                        break;
                    case 3:     // Craft
                        // Matches the lock drawn in Draw: in trial mode Craft goes to the purchase
                        // state instead of opening its submenu.
                        if (Guide.IsTrialMode) {
                            parent.Push(new PurchaseState(parent));
                        }
                        else {
                            gameSelected = true;
                        }
                        break;
                    case 4:     // Stats
                        parent.Push(new StatState(parent));
                        break;
                    case 5:     // Skills
                        parent.Push(new SkillState(parent));
                        break;
                    case 6:     // Magic
                        parent.Push(new MagicState(parent));
                        break;
                    case 7:     // Equipment
                        parent.Push(new EquipmentState(parent));
                        break;
                    case 8:     // Inventory
                        // InventoryState is the only state here that is passed the character
                        // directly.
                        parent.Push(new InventoryState(parent, character));
                        break;
                    case 9:     // Save
                        // Save checks in order: trial mode goes to purchase, then a missing save
                        // device goes to the storage state, and only otherwise does SaveState
                        // open.
                        if (Guide.IsTrialMode) {
                            parent.Push(new PurchaseState(parent));
                        }
                        else if (!profile.HasSaveDevice()) {
                            parent.Push(new StorageState(parent, currentGamer, false));
                        }
                        else {
                            parent.Push(new SaveState(parent));
                        }
                        break;
                }
            }
            else {
                // index still identifies the main entry, and typeIndex picks the entry inside its
                // submenu.
                switch (index) {
                    case 0:     // Grind
                        // Music changes before the map state is pushed; the menu screens do not
                        // change music.
                        audio.PlayMusic(Music.GRIND);
                        // For example, typeIndex 1 becomes the GrindType with value 1, which is
                        // valid only while GrindType numbering follows grindMenuText.
                        parent.Push(new GrindState(parent, (GrindType) typeIndex));
                        break;
                    case 1:     // Farm
                        audio.PlayMusic(Music.FARM);
                        parent.Push(new FarmState(parent, (FarmType) typeIndex));
                        break;
                    case 3:     // Craft
                        // typeIndex can only be 0 to 2 here, because the Up and Down handlers wrap
                        // it within craftMenuText.
                        switch (typeIndex) {
                            case 0:         // Forge
                                parent.Push(new ForgeSelectState(parent));
                                break;
                            case 1:         // Mix
                                parent.Push(new MixSelectState(parent));
                                break;
                            case 2:         // Recipes
                                parent.Push(new RecipeState(parent));
                                break;
                        }
                        break;
                }
            }
            // The base handler runs after this state's own handling, so any pushes above have
            // already happened.
            base.Button_A_Pressed();
        }

        public override void Button_B_Pressed() {
            audio.PlaySound(Sound.MENU_CANCEL);
            if (!gameSelected) {
                // At the top level, B leaves the menu by popping this state.
                parent.Pop();
            }
            else {
                // Closing a submenu keeps typeIndex, so reopening the same submenu without moving
                // the main cursor puts the cursor back on the same row.
                gameSelected = false;
            }
            base.Button_B_Pressed();
        }

        public override void Button_Up_Pressed() {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (gameSelected) {
                // Decrement first, then wrap to the last row of the open submenu; for Craft, 0
                // becomes -1 and wraps to 2.
                if (--typeIndex < 0) {
                    switch (index) {
                        case 0:
                            typeIndex = grindMenuText.Length - 1;
                            break;
                        case 1:
                            typeIndex = farmMenuText.Length - 1;
                            break;
                        case 3:
                            typeIndex = craftMenuText.Length - 1;
                            break;
                    }
                }
            }
            else {
                // Moving the main cursor resets typeIndex, so a newly opened submenu always starts
                // at its first row and never carries over an index too large for it.
                typeIndex = 0;
                if (--index < 0) {
                    // Wraps from the first entry to the last: index 0 becomes 9.
                    index = menuText.Length - 1;
                }
            }
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed() {
            audio.PlaySound(Sound.MENU_CHANGE);
            if (gameSelected) {
                // Increment first, then wrap past the last row; for Farm, typeIndex 3 becomes 4,
                // which is above 3, so it goes back to 0.
                switch (index) {
                    case 0:
                        if (++typeIndex > grindMenuText.Length - 1) {
                            typeIndex = 0;
                        }
                        break;
                    case 1:
                        if (++typeIndex > farmMenuText.Length - 1) {
                            typeIndex = 0;
                        }
                        break;
                    case 3:
                        if (++typeIndex > craftMenuText.Length - 1) {
                            typeIndex = 0;
                        }
                        break;
                }
            }
            else {
                // Resets typeIndex here too, for the same reason as in Button_Up_Pressed.
                typeIndex = 0;
                if (++index > menuText.Length - 1) {
                    // Wraps from entry 9 (Save) back to entry 0 (Grind).
                    index = 0;
                }
            }
            base.Button_Down_Pressed();
        }
    }
}
