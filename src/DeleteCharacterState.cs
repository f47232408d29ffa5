/*
 * Shows a confirmation screen for removing one saved character, with a two-item menu beside a
 * read-only summary of that character's name, class, level and stats. The constructor loads
 * textures, builds the icon table and reads the character from the profile slot it was given. Draw
 * paints everything each frame in call order. Up and Down move the highlight with wraparound and B
 * backs out. A either clears the profile slot and calls ResetMenu on the calling screen, or just
 * backs out, and in both cases the screen pops itself off the StateManager stack.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace OCD
{
    public class DeleteCharacterState : BaseState
    {
        /// <summary>
        /// Static and shared by every instance. Its order gives index its meaning, with 0 deleting
        /// and 1 cancelling, and its length sets the menu border height and the wraparound in the
        /// Up and Down handlers.
        /// </summary>
        private static string[] menuText = { "Delete", "Cancel" };

        private Character character;
        /// <summary>
        /// Highlighted menu row, starting at 0 so the highlight opens on Delete; the Up and Down
        /// handlers keep it between 0 and menuText.Length - 1.
        /// </summary>
        private int index;

        private Texture2D sprites;

        private Texture2D xpBar;

        /// <summary>
        /// Position of the character in the array returned by profile.GetCharacters(); it is read
        /// in the constructor and written to null when A confirms deletion.
        /// </summary>
        private int characterIndex;
        private CharacterState lastState;

        /// <summary>
        /// Icon table read by Draw at fixed indexes: entries 0 to 5 run down the left column of the
        /// lower panel, and 6 to 10 run down the right column.
        /// </summary>
        private Sprite[] statSprites;

        /// <summary>
        /// Labels for the upper panel, drawn at x 226 and y 65, 90, 115 and 140, which places them
        /// 25 pixels apart.
        /// </summary>
        private string nameText = "Name:", classText = "Class:", levelText = "Level:", nextText = "Next:";

        private string hpText = "HP", mpText = "MP", staminaText = "ST", strengthText = "STR", intelligenceText = "INT", dexterityText = "DEX", lpText = "LP", spText = "SP", apText = "AP", attackText = "ATK", defenseText = "DEF";

        public DeleteCharacterState(StateManager newParent, CharacterState newState, int newIndex)
            : base(newParent)
        {
            this.sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            this.xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            this.index = 0;

            // Draw multiplies each entry's X and Y by AssetManager.TILE_SIZE to cut one square out
            // of the sprites sheet, so the GrindMap.IconPool entries are read as positions in that
            // same sheet.
            this.statSprites = new Sprite[11];
            this.statSprites[0] = new Sprite(21, 11);
            this.statSprites[1] = new Sprite(21, 12);
            this.statSprites[2] = new Sprite(21, 10);
            this.statSprites[3] = new Sprite(21, 7);
            this.statSprites[4] = new Sprite(21, 9);
            this.statSprites[5] = new Sprite(21, 8);
            this.statSprites[6] = GrindMap.IconPool[GrindType.LEVEL];
            this.statSprites[7] = GrindMap.IconPool[GrindType.SKILL];
            this.statSprites[8] = GrindMap.IconPool[GrindType.MAGIC];
            this.statSprites[9] = new Sprite(0, 0);
            this.statSprites[10] = new Sprite(7, 21);

            this.lastState = newState;

            this.characterIndex = newIndex;
            // The character is read only once here. Draw checks it for null, so an empty slot
            // gives a screen with labels and icons but no values.
            this.character = profile.GetCharacters()[this.characterIndex];

            SetPresence((GamerPresenceMode)46);
        }

        public override void Draw()
        {
            // Immediate sort mode draws each call as it is made, so later calls, such as the
            // cursor at the end, paint over earlier ones.
            this.spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            this.spriteBatch.Draw(this.backdrop, Vector2.Zero, Color.White);

            this.spriteBatch.Draw(this.xpBar, Global.AdjustedVector2(80, 54), Color.White);
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "Delete?", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));

            // The menu box height grows with the item count: 2 items give 2 * 36 + 6 = 78 pixels
            // from y 90. Item i's text sits at 104 + i * 36, so Delete is at 104 and Cancel at
            // 140, and the highlighted one uses glowColor.
            this.asset.DrawBorder(this.spriteBatch, 80, 90, 113, menuText.Length * 36 + 6, Color.Blue);
            for (int i = 0; i < menuText.Length; i++)
            {
                if (i == this.index)
                {
                    this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, menuText[i], false, BaseState.glowColor, Color.Black, Global.AdjustedVector2(100f, 104 + i * 36));
                }
                else
                {
                    this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, menuText[i], false, Color.White, Color.Black, Global.AdjustedVector2(100, 104 + i * 36));
                }
            }

            // Both panels are 650 - 290 = 360 wide from x 210. The upper one spans y 54 to 162
            // (height 108) and the lower one y 178 to 399 (height 221).
            this.asset.DrawBorder(this.spriteBatch, 210, 54, 650 - 290, 162 - 54, Color.Blue);
            this.asset.DrawBorder(this.spriteBatch, 210, 178, 650 - 290, 399 - 178, Color.Blue);

            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, nameText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 65));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, classText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 90));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, levelText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 115));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, nextText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 140));

            // Left column rows step 36 pixels: row k has its icon at y 184 + 36k and its label at
            // x 254, y 192 + 36k, which is 8 pixels lower.
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(216, 184), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[0].X, AssetManager.TILE_SIZE * this.statSprites[0].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(216, 220), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[1].X, AssetManager.TILE_SIZE * this.statSprites[1].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(216, 256), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[2].X, AssetManager.TILE_SIZE * this.statSprites[2].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(216, 292), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[3].X, AssetManager.TILE_SIZE * this.statSprites[3].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(216, 328), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[4].X, AssetManager.TILE_SIZE * this.statSprites[4].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(216, 364), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[5].X, AssetManager.TILE_SIZE * this.statSprites[5].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, hpText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 192));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, mpText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 228));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, staminaText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 264));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, strengthText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 300));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, intelligenceText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 336));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, dexterityText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 372));

            // The right column uses the same rows but leaves one out: icons 6 to 8 fill y 184, 220
            // and 256, y 292 stays empty, and icons 9 and 10 fill 328 and 364. Labels follow at
            // the matching y plus 8.
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(385, 184), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[6].X, AssetManager.TILE_SIZE * this.statSprites[6].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(385, 220), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[7].X, AssetManager.TILE_SIZE * this.statSprites[7].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(385, 256), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[8].X, AssetManager.TILE_SIZE * this.statSprites[8].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(385, 328), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[9].X, AssetManager.TILE_SIZE * this.statSprites[9].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(385, 364), new Rectangle(AssetManager.TILE_SIZE * this.statSprites[10].X, AssetManager.TILE_SIZE * this.statSprites[10].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, lpText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 192));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, spText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 228));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, apText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 264));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, attackText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 336));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, defenseText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 372));

            // Values and the B-button Cancel prompt are drawn only when the slot held a character;
            // the labels and icons above are drawn either way.
            if (this.character != null)
            {
                // The B glyph comes from BorderMap.Buttons and is cut from the same sheet with the
                // same TILE_SIZE arithmetic, and its "Cancel" text sits 35 pixels to its right.
                this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "Cancel", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));

                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, this.character.name ?? "", true, Color.White, Color.Black, Global.AdjustedVector2(415, 65));
                // The class enum's integer value indexes CLASS_DESCRIPTION directly, so the
                // array's order has to follow the enum's.
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.CLASS_DESCRIPTION[(int)this.character.characterClass], true, Color.White, Color.Black, Global.AdjustedVector2(415, 90));
                // The LEVEL stat supplies the overall level and the "Next" value shown in the
                // upper panel.
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.stats[(int)StatType.LEVEL].Level, true, Color.White, Color.Black, Global.AdjustedVector2(415, 115));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.stats[(int)StatType.LEVEL].Next, true, Color.White, Color.Black, Global.AdjustedVector2(415, 140));

                // Left-column values go at x 336, on the same y as their labels, and are computed
                // anew on every Draw through GetAdjustedStatLevel.
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.GetAdjustedStatLevel(StatType.HEALTH), true, Color.White, Color.Black, Global.AdjustedVector2(336, 192));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.GetAdjustedStatLevel(StatType.MAGIC), true, Color.White, Color.Black, Global.AdjustedVector2(336, 228));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.GetAdjustedStatLevel(StatType.STAMINA), true, Color.White, Color.Black, Global.AdjustedVector2(336, 264));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.GetAdjustedStatLevel(StatType.STRENGTH), true, Color.White, Color.Black, Global.AdjustedVector2(336, 300));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.GetAdjustedStatLevel(StatType.INTELLIGENCE), true, Color.White, Color.Black, Global.AdjustedVector2(336, 336));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.GetAdjustedStatLevel(StatType.DEXTERITY), true, Color.White, Color.Black, Global.AdjustedVector2(336, 372));

                // Right-column values go at x 505 on their labels' rows; attack and defense are
                // recomputed through GetAttack and GetDefense each frame.
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.LP, true, Color.White, Color.Black, Global.AdjustedVector2(505, 192));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.SP, true, Color.White, Color.Black, Global.AdjustedVector2(505, 228));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.AP, true, Color.White, Color.Black, Global.AdjustedVector2(505, 264));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.GetAttack(), true, Color.White, Color.Black, Global.AdjustedVector2(505, 336));
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1, "" + this.character.GetDefense(), true, Color.White, Color.Black, Global.AdjustedVector2(505, 372));
            }
            // The cursor sits at x 50, left of the menu box at 80, and moves down
            // AssetManager.TILE_SIZE pixels per step of index from y 96.
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * this.index + 96), Global.CURSOR_AREA, Color.White);
            this.spriteBatch.End();
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            base.Update(gameTime);
            // StateManager updates only the top state, so this input handling runs only while the
            // confirmation screen is on top.
            this.HandleInput(gameTime);
        }

        public override void Button_A_Pressed()
        {
            // In the delete branch the slot is set to null before ResetMenu is called, so the
            // calling screen resets after the character is already gone from the array.
            if (this.index == 0)
            {
                this.audio.PlaySound(Sound.CHARACTER_DELETE);
                this.profile.GetCharacters()[this.characterIndex] = null;
                this.lastState.ResetMenu();
            }
            else
            {
                this.audio.PlaySound(Sound.MENU_SELECT);
            }
            // Pop runs for both choices. It removes and disposes this state and then calls
            // EnterState on the state below it.
            this.parent.Pop();
            base.Button_A_Pressed();
        }

        public override void Button_B_Pressed()
        {
            // B always backs out without touching the profile, whichever row is highlighted.
            this.audio.PlaySound(Sound.MENU_CANCEL);
            this.parent.Pop();
            base.Button_B_Pressed();
        }

        public override void Button_Up_Pressed()
        {
            this.audio.PlaySound(Sound.MENU_CHANGE);
            // Pre-decrement, then wrap: from 0, index becomes -1 and is reset to menuText.Length -
            // 1, which is 1.
            if (--this.index < 0)
            {
                this.index = menuText.Length - 1;
            }
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            this.audio.PlaySound(Sound.MENU_CHANGE);
            // From the last row, 1 + 1 = 2 reaches menuText.Length and wraps to 0.
            if (++this.index >= menuText.Length)
            {
                this.index = 0;
            }
            base.Button_Down_Pressed();
        }
    }
}
