/*
 * Runs the new-character screen. On its first Update it opens the system keyboard for a name, and
 * NameSelected receives the text when the keyboard closes. Up and Down cycle through five class
 * descriptions, and Draw shows the highlighted class beside its six starting stats. A with a
 * non-empty name stores a new Character of the chosen class in the profile, checks the full-house
 * award, resets the calling screen's menu and replaces this state with the game menu. B, or an
 * empty or cancelled name, pops this state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace OCD
{
    public class CreateCharacterState : BaseState
    {
        /// <summary>
        /// Names longer than this are cut to their first 15 characters in NameSelected.
        /// </summary>
        private static int MAX_NAME = 15;
        
        private int index;
        private String[] menuText;
        private Texture2D sprites;
        private bool namePrompt;
        private String name;
        /// <summary>
        /// The screen that pushed this one; its menu is reset once a character is created.
        /// </summary>
        private CharacterState lastState;
        private Texture2D xpBar;
        private String nameText = "Name:";
        private String hpText = "HP";
        private String mpText = "MP";
        private String staminaText = "ST";
        private String strengthText = "STR";
        private String intelligenceText = "INT";
        private String dexterityText = "DEX";
        private Sprite[] statSprites;
        private int[][] stats;
        /// <summary>
        /// Becomes the profile's current character after a character is created.
        /// </summary>
        private int characterIndex;
        
        public CreateCharacterState(StateManager newParent, CharacterState newState, int newCharacterIndex) : base(newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            index = 0;
            menuText = new String[5] 
            { 
                Constants.CLASS_DESCRIPTION[0],
                Constants.CLASS_DESCRIPTION[1],
                Constants.CLASS_DESCRIPTION[2],
                Constants.CLASS_DESCRIPTION[3],
                Constants.CLASS_DESCRIPTION[4]
            };
            namePrompt = true;
            lastState = newState;

            characterIndex = newCharacterIndex;

            // Each Sprite gives a column and row in the sprite sheet, and Draw multiplies both by
            // TILE_SIZE to get the source rectangle. All six icons sit in column 21, drawn in
            // order beside HP, MP, ST, STR, INT and DEX.
            statSprites = new Sprite[6];
            statSprites[0] = new Sprite(21, 11);
            statSprites[1] = new Sprite(21, 12);
            statSprites[2] = new Sprite(21, 10);
            statSprites[3] = new Sprite(21, 7);
            statSprites[4] = new Sprite(21, 9);
            statSprites[5] = new Sprite(21, 8);
            
            // One row per class, in the same order as menuText, so the menu index selects both the
            // description and the row. The columns follow Draw's rows: HP, MP, ST, STR, INT, DEX.
            // With index 1 highlighted, for example, the screen shows HP 2, MP 5, ST 2, STR 1, INT
            // 4 and DEX 1.
            stats = new int[5][];
            stats[0] = new int[6] { 4, 1, 2, 5, 1, 2 };
            stats[1] = new int[6] { 2, 5, 2, 1, 4, 1 };
            stats[2] = new int[6] { 3, 1, 4, 3, 1, 3 };
            stats[3] = new int[6] { 3, 2, 2, 3, 3, 2 };
            stats[4] = new int[6] { 3, 1, 3, 4, 1, 3 };

            SetPresence(GamerPresenceMode.AtMenu);
        }
        
        /// <summary>
        /// Callback for the keyboard opened in Update. A null or empty result removes this screen
        /// through parent.Pop. Any other name is shortened and has its angle brackets replaced, and
        /// the result is kept for Draw and Button_A_Pressed.
        /// </summary>
        protected void NameSelected(IAsyncResult result) 
        {
            name = Guide.EndShowKeyboardInput(result);

            if (name == null || name == "")
            {
                parent.Pop();
            }
            else
            {
                // For example, a 17-character entry keeps only its first 15 characters.
                if (name.Length > MAX_NAME)
                {
                    name = name.Substring(0, MAX_NAME);
                }

                // Both brackets become '?', so "<Bob>" is stored as "?Bob?".
                name = name.Replace('<', '?');
                name = name.Replace('>', '?');
            }
        }
        
        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "New Class", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));
            // The height fits the menu rows: five entries at 36 pixels each plus 6 gives 186, and
            // the rows start at 104 and step 36 down to 248.
            asset.DrawBorder(spriteBatch, 80, 90, 113, (menuText.Length * 36) + 6, Color.Blue);

            for (int i = 0; i < menuText.Length; i++)
            {
                if (i == index)
                {
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, menuText[i], false, BaseState.glowColor, Color.Black, Global.AdjustedVector2(100, 104 + (i * 36)));
                }
                else
                {
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, menuText[i], false, Color.White, Color.Black, Global.AdjustedVector2(100, 104 + (i * 36)));
                }
            }
            
            asset.DrawBorder(spriteBatch, 210, 54, 360, 108, Color.Blue);
            asset.DrawBorder(spriteBatch, 210, 178, 360, 221, Color.Blue);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, nameText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 65));
            // Before the keyboard callback has run, the name is null and an empty string is drawn
            // instead.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, name == null ? "" : name, true, Color.White, Color.Black, Global.AdjustedVector2(415, 65));

            // The six icons are drawn 36 pixels apart, from y 184 to 364, each 8 pixels above its
            // label and value.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 184), new Rectangle(AssetManager.TILE_SIZE * statSprites[0].X, AssetManager.TILE_SIZE * statSprites[0].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 220), new Rectangle(AssetManager.TILE_SIZE * statSprites[1].X, AssetManager.TILE_SIZE * statSprites[1].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 256), new Rectangle(AssetManager.TILE_SIZE * statSprites[2].X, AssetManager.TILE_SIZE * statSprites[2].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 292), new Rectangle(AssetManager.TILE_SIZE * statSprites[3].X, AssetManager.TILE_SIZE * statSprites[3].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 328), new Rectangle(AssetManager.TILE_SIZE * statSprites[4].X, AssetManager.TILE_SIZE * statSprites[4].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 364), new Rectangle(AssetManager.TILE_SIZE * statSprites[5].X, AssetManager.TILE_SIZE * statSprites[5].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, hpText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 192));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, mpText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 228));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, staminaText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 264));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, strengthText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 300));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, intelligenceText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 336));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, dexterityText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 372));

            // Values come from the stats row of the highlighted class, so they change as soon as
            // Up or Down moves the index.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, stats[index][0] + "", true, Color.White, Color.Black, Global.AdjustedVector2(336, 192));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, stats[index][1] + "", true, Color.White, Color.Black, Global.AdjustedVector2(336, 228));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, stats[index][2] + "", true, Color.White, Color.Black, Global.AdjustedVector2(336, 264));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, stats[index][3] + "", true, Color.White, Color.Black, Global.AdjustedVector2(336, 300));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, stats[index][4] + "", true, Color.White, Color.Black, Global.AdjustedVector2(336, 336));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, stats[index][5] + "", true, Color.White, Color.Black, Global.AdjustedVector2(336, 372));
            
            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y,
                     AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Cancel", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));

            // The cursor's y position follows the highlighted index in steps of TILE_SIZE from 96.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * index + 96), Global.CURSOR_AREA, Color.White);
            
            spriteBatch.End();
        }
        
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            try
            {
                // The flag is cleared before the keyboard is requested, so the prompt is asked for
                // at most once. It also waits until no Guide dialog is visible, because
                // BeginShowKeyboardInput throws while another is open.
                if (namePrompt && !Guide.IsVisible)
                {
                    namePrompt = false;
                    Guide.BeginShowKeyboardInput(currentGamer.PlayerIndex, "New Character", "Enter a character name", "", NameSelected, null);
                }
            }
            catch (Exception)
            {
                // Trying to show a dialog when one is already being shown. Catch the exception but don't do
                // anything about it.
            }

            HandleInput(gameTime);
        }
        
        public override void Button_A_Pressed()
        {
            audio.PlaySound(Sound.MENU_SELECT);

            // A does nothing but play the sound until a name has been entered. When it succeeds,
            // the order is: write the new character into the profile's current slot, check the
            // award against the updated array, reset the previous screen's menu, set the current
            // character to characterIndex, then pop this state and push the game menu.
            if (name != null && name != "")
            {                
                // The class is taken by casting the menu index, so the description order must
                // match the CharacterClass values.
                profile.GetCharacters()[profile.GetCurrentCharacter()] = new Character((CharacterClass)index, name);
                CheckAward();
                lastState.ResetMenu();
                profile.SetCurrentCharacter(characterIndex);

                parent.Pop();
                parent.Push(new GameMenuState(parent));
            }
            
            base.Button_A_Pressed();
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

            // The index wraps: Up from 0 gives -1, which becomes 4, the last class.
            if (--index < 0)
            {
                index = menuText.Length - 1;
            }

            base.Button_Up_Pressed();
        }
        
        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);

            // Down from 4 gives 5, which wraps back to 0.
            if (++index >= menuText.Length)
            {
                index = 0;
            }

            base.Button_Down_Pressed();
        }
        
        /// <summary>
        /// Unlocks the full-house award only when no character slot is null; the loop stops at the
        /// first empty slot. An empty array leaves the flag true and unlocks the award.
        /// </summary>
        public void CheckAward()
        {
            Character[] characters = profile.GetCharacters();
            bool fullHouse = true;
                
            for (int i = 0; i < characters.Length; ++i)
            {
                if (characters[i] == null)
                {
                    fullHouse = false;
                    break;
                }
            }
                        
            if (fullHouse)
            {
                profile.UnlockAward(Awards.FULL_HOUSE);
            }
        }
    }
}
