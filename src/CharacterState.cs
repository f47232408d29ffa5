using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace OCD
{
    /// <summary>
    /// A built-in state to show the characters currently created
    /// </summary>
    public class CharacterState : BaseState
    {
        /// <summary>
        /// Array of all player characters, even null values
        /// </summary>
        Character[] characters;
        
        /// <summary>
        /// The currently selected player character
        /// </summary>
        int index;

        /// <summary>
        /// The default name for all the characters depending on their slot
        /// </summary>
        string[] menuText;

        /// <summary>
        /// Basic texture for the menu
        /// Contains buttons and stat icons
        /// </summary>
        Texture2D sprites;

        /// <summary>
        /// Texture that appears in the middle of the screen
        /// This is basically static art
        /// </summary>
        Texture2D xpBar;

        /// <summary>
        /// Array containing the stat sprites
        /// </summary>
        Sprite[] statSprites;

        #region Default Text
        /// <summary>
        /// Heading for the name column
        /// </summary>
        string nameText = "Name:";

        /// <summary>
        /// Heading for the class column
        /// </summary>
        string classText = "Class:";

        /// <summary>
        /// Heading for the level column
        /// </summary>
        string levelText = "Level:";

        /// <summary>
        /// Heading for the xp column
        /// </summary>
        string nextText = "Next:";

        /// <summary>
        /// Text for the HP stat
        /// </summary>
        string hpText = "HP";

        /// <summary>
        /// Text for the MP stat
        /// </summary>
        string mpText = "MP";

        /// <summary>
        /// Text for the Stamina stat
        /// </summary>
        string staminaText = "ST";

        /// <summary>
        /// Text for the Strength stat
        /// </summary>
        string strengthText = "STR";

        /// <summary>
        /// Text for the Intelligence stat
        /// </summary>
        string intelligenceText = "INT";

        /// <summary>
        /// Text for the Dexterity stat
        /// </summary>
        string dexterityText = "DEX";

        /// <summary>
        /// Text for the LP stat
        /// </summary>
        string lpText = "LP";

        /// <summary>
        /// Text for the SP stat
        /// </summary>
        string spText = "SP";

        /// <summary>
        /// Text for the AP stat
        /// </summary>
        string apText = "AP";

        /// <summary>
        /// Text for the Attack stat
        /// </summary>
        string attackText = "ATK";

        /// <summary>
        /// Text for the Defense stat
        /// </summary>
        string defenseText = "DEF";
        #endregion

        /// <summary>
        /// Constructor for a CharacterState object
        /// </summary>
        /// <param name="newParent">Parent StateManager that controls the State</param>
        public CharacterState(StateManager newParent)
            :base(newParent)
        {
            //Load the textures needed for the menu
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            // The stat icons below index into the sprites texture by tile. xpBar is only drawn
            // whole as background art.
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            //Set the index to the first character
            index = 0;

            //Reset the menu and make the array of strings
            ResetMenu();

            #region Stat Sprite Assignment
            // There are eleven entries: six left-column stats, three grind icons, attack and
            // defense. The Draw code reads indices 0 to 10 directly, so the size and order must
            // stay in step with it.
            statSprites = new Sprite[11];

            //These sprites are meant to look like bubbles
            statSprites[0] = new Sprite(21, 11);    //Health sprite
            // The first number is the tile column and the second the tile row. Draw multiplies
            // both by AssetManager.TILE_SIZE to cut the source rectangle.
            statSprites[1] = new Sprite(21, 12);    //Magic sprite
            statSprites[2] = new Sprite(21, 10);    //Stamina sprite
            statSprites[3] = new Sprite(21, 7);     //Strength sprite
            statSprites[4] = new Sprite(21, 9);     //Intelligence sprite
            statSprites[5] = new Sprite(21, 8);     //Dexterity sprite

            // These three entries are shared with GrindMap.IconPool, not newly created.
            statSprites[6] = GrindMap.IconPool[GrindType.LEVEL];  //LP sprite
            statSprites[7] = GrindMap.IconPool[GrindType.SKILL];  //SP sprite
            statSprites[8] = GrindMap.IconPool[GrindType.MAGIC];  //AP sprite

            //Attack sprite
            statSprites[9] = new Sprite(0, 0);

            //Defense sprite
            //A shield
            statSprites[10] = new Sprite(7, 21);
            #endregion

            //Enable rich presence
            SetPresence(GamerPresenceMode.CustomizingPlayer);
        }

        /// <summary>
        /// Resets the menu from the profile object
        /// </summary>
        public void ResetMenu()
        {
            //Get the characters from the profile object
            characters = profile.GetCharacters();
            // menuText is rebuilt to the same length as characters. Draw and the cursor wrap both
            // depend on the two arrays having equal length.
            menuText = new string[characters.Length];
            for (int n = 0; n < characters.Length; n++)
            {
                // Null marks an empty slot. The label then reads as empty, and selecting it leads
                // to character creation instead of the game menu.
                if (characters[n] == null)
                    menuText[n] = "< Empty >";
                else
                    menuText[n] = "Slot " + (n + 1);
            }
        }

        /// <summary>
        /// Draws the state to the screen
        /// </summary>
        public override void Draw()
        {
            // Immediate mode draws each call in order, so anything drawn later, such as the
            // cursor, appears on top.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

            //This state is ALWAYS fullscreen
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            //The left hand side contains the character slots
            //The right hand side contains the currently selected character

            //Draw the xp bar
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);

            //Draw the title
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Characters", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));

            //Draw inside border
            asset.DrawBorder(spriteBatch, 80, 90, 113, (menuText.Length * 36) + 6, Color.Blue);

            //Show default menu
            for (int n = 0; n < menuText.Length; n++)
            {
                // Only the selected slot uses glowColor. Every slot sits 36 units below the one
                // before it, so slot 2 is at y = 104 + 72 = 176.
                if (n == index)
                {
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[n], false, glowColor, Color.Black, Global.AdjustedVector2(100, 104 + (n * 36)));
                }
                else
                {
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[n], false, Color.White, Color.Black, Global.AdjustedVector2(100, 104 + (n * 36)));
                }
            }

            //Show border for name column
            asset.DrawBorder(spriteBatch, 210, 54, 360, 108, Color.Blue);

            //Show border for primary stats
            asset.DrawBorder(spriteBatch, 210, 178, 360, 221, Color.Blue);

            //Show heading
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, nameText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 65));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, classText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 90));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, levelText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 115));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, nextText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 140));

            #region Stat Icons and Text
            //Show icons
            //Draw left hand icons
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 184), new Rectangle(AssetManager.TILE_SIZE * statSprites[0].X, AssetManager.TILE_SIZE * statSprites[0].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            // Rows in both icon columns step by 36 units, from 184 to 364. Each label below sits 8
            // units lower than its icon.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 220), new Rectangle(AssetManager.TILE_SIZE * statSprites[1].X, AssetManager.TILE_SIZE * statSprites[1].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 256), new Rectangle(AssetManager.TILE_SIZE * statSprites[2].X, AssetManager.TILE_SIZE * statSprites[2].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 292), new Rectangle(AssetManager.TILE_SIZE * statSprites[3].X, AssetManager.TILE_SIZE * statSprites[3].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 328), new Rectangle(AssetManager.TILE_SIZE * statSprites[4].X, AssetManager.TILE_SIZE * statSprites[4].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(216, 364), new Rectangle(AssetManager.TILE_SIZE * statSprites[5].X, AssetManager.TILE_SIZE * statSprites[5].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

            //Draw left hand text
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, hpText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 192));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, mpText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 228));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, staminaText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 264));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, strengthText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 300));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, intelligenceText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 336));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, dexterityText, false, Color.White, Color.Black, Global.AdjustedVector2(254, 372));

            //Draw right hand icons            
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 184), new Rectangle(AssetManager.TILE_SIZE * statSprites[6].X, AssetManager.TILE_SIZE * statSprites[6].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            // The icons at 256 and 328 are 72 units apart, leaving an empty row at 292 in the
            // right column.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 220), new Rectangle(AssetManager.TILE_SIZE * statSprites[7].X, AssetManager.TILE_SIZE * statSprites[7].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 256), new Rectangle(AssetManager.TILE_SIZE * statSprites[8].X, AssetManager.TILE_SIZE * statSprites[8].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            //Skip a spot for # CHAR
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 328), new Rectangle(AssetManager.TILE_SIZE * statSprites[9].X, AssetManager.TILE_SIZE * statSprites[9].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            spriteBatch.Draw(sprites, Global.AdjustedVector2(385, 364), new Rectangle(AssetManager.TILE_SIZE * statSprites[10].X, AssetManager.TILE_SIZE * statSprites[10].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

            //Draw right hand text
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, lpText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 192));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, spText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 228));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, apText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 264));
            //Skip spot for # CHAR
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, attackText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 336));
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, defenseText, false, Color.White, Color.Black, Global.AdjustedVector2(425, 372));
            #endregion
            #region Delete Button Text
            //Draw the delete text if applicable
            if (characters[index] != null)
            {
                //Draw delete button icon
                spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.X].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.X].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);

                //Draw delete text
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Delete", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));
            }
            #endregion
            #region Character Info

            // Every stat read below dereferences characters[index], so an empty slot shows only
            // the headings.
            if (characters[index] != null)
            {
                #region Left column text

                //Show name
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].name, true, Color.White, Color.Black, Global.AdjustedVector2(415, 65));

                //Show class
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, Constants.CLASS_DESCRIPTION[(int)characters[index].characterClass], true, Color.White, Color.Black, Global.AdjustedVector2(415, 90));

                //Show level
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].stats[(int)StatType.LEVEL].Level, true, Color.White, Color.Black, Global.AdjustedVector2(415, 115));

                //Show xp
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].stats[(int)StatType.LEVEL].Next, true, Color.White, Color.Black, Global.AdjustedVector2(415, 140));
                #endregion

                #region Right column text

                //Show hp
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].GetAdjustedStatLevel(StatType.HEALTH), true, Color.White, Color.Black, Global.AdjustedVector2(336, 192));
                
                //Show mp
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].GetAdjustedStatLevel(StatType.MAGIC), true, Color.White, Color.Black, Global.AdjustedVector2(336, 228));

                //Show st
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].GetAdjustedStatLevel(StatType.STAMINA), true, Color.White, Color.Black, Global.AdjustedVector2(336, 264));

                //Show str
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].GetAdjustedStatLevel(StatType.STRENGTH), true, Color.White, Color.Black, Global.AdjustedVector2(336, 300));
                
                //Show int
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].GetAdjustedStatLevel(StatType.INTELLIGENCE), true, Color.White, Color.Black, Global.AdjustedVector2(336, 336));

                //Show dex
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].GetAdjustedStatLevel(StatType.DEXTERITY), true, Color.White, Color.Black, Global.AdjustedVector2(336, 372));

                //Show lp
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].LP, true, Color.White, Color.Black, Global.AdjustedVector2(505, 192));

                //Show sp
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].SP, true, Color.White, Color.Black, Global.AdjustedVector2(505, 228));

                //Show ap
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].AP, true, Color.White, Color.Black, Global.AdjustedVector2(505, 264));
                
                //Skip spot for # CHAR

                //Show atk
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].GetAttack(), true, Color.White, Color.Black, Global.AdjustedVector2(505, 336));

                //Show def
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "" + characters[index].GetDefense(), true, Color.White, Color.Black, Global.AdjustedVector2(505, 372));

                #endregion
            }

            #endregion

            //Draw cursor last
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, (AssetManager.TILE_SIZE * index) + 96), Global.CURSOR_AREA, Color.White);

            // The cursor y is TILE_SIZE * index + 96, while menu rows step by 36. It only lines up
            // with a row when TILE_SIZE equals 36.
            spriteBatch.End();
        }

        /// <summary>
        /// Updates the state every frame
        /// </summary>
        /// <param name="gameTime">Time elapased since last draw</param>
        public override void Update(GameTime gameTime)
        {
            // The base update runs before the input handlers, so one frame may push or pop states
            // before this state reacts.
            base.Update(gameTime);

            HandleInput(gameTime);
        }

        #region Input Methods

        /// <summary>
        /// Performs for Button_A_Pressed input
        /// Plays a sound
        /// Sets the current character of the profile
        /// Goes to the GameMenuState or the CreateCharacterState
        /// </summary>
        public override void Button_A_Pressed()
        {
            //Play cursor sound
            audio.PlaySound(Sound.MENU_SELECT);

            //Set profile character
            profile.SetCurrentCharacter(index);

            //Go to the Game Menu State
            if (characters[index] != null)
            {
                // The current character is already set on the profile before the push, whichever
                // of the two states is entered.
                parent.Push(new GameMenuState(parent));
            }
            else //No character go to the CreateCharacterState
                parent.Push(new CreateCharacterState(parent, this, index));

            // The base handler runs after the new state has been pushed.
            base.Button_A_Pressed();
        }

        /// <summary>
        /// Performs for Button_B_Pressed input
        /// Plays a sound
        /// Goes to the previous state
        /// </summary>
        public override void Button_B_Pressed()
        {
            //Play cancel sound
            audio.PlaySound(Sound.MENU_CANCEL);

            // Popping removes this state, and the base handler still runs afterwards.
            parent.Pop();
            
            base.Button_B_Pressed();
        }

        /// <summary>
        /// Performs for Button_X_Pressed input
        /// Plays a sound
        /// Goes to the DeleteCharacterState
        /// </summary>
        public override void Button_X_Pressed()
        {
            //Play cursor sound
            audio.PlaySound(Sound.MENU_SELECT);

            //Only delete a character if there is one there
            if (characters[index] != null)
            {
                //Delete currently selected character
                parent.Push(new DeleteCharacterState(parent, this, index));
            }

            // The select sound plays even when the slot is empty and nothing is pushed.
            base.Button_X_Pressed();
        }

        /// <summary>
        /// Performs for Button_Up_Pressed input
        /// Plays a sound
        /// Moves the cursor up
        /// </summary>
        public override void Button_Up_Pressed()
        {
            //Play change sound
            audio.PlaySound(Sound.MENU_CHANGE);

            //Select new character slot
            index--;
            // Moving up from slot 0 wraps to the last slot. With three slots, 0 goes to 2.
            if (index < 0)
                index = menuText.Length - 1;

            // The base handler runs after the index has already wrapped.
            base.Button_Up_Pressed();
        }

        /// <summary>
        /// Performs for Button_Down_Pressed input
        /// Plays a sound
        /// Moves the cursor down
        /// </summary>
        public override void Button_Down_Pressed()
        {
            //Play change sound
            audio.PlaySound(Sound.MENU_CHANGE);

            //Select new character slot
            index++;
            // Moving down from the last slot wraps to 0. If menuText is empty, index returns to 0
            // and characters[0] would be read out of range.
            if (index >= menuText.Length)
                index = 0;

            base.Button_Down_Pressed();
        }

        #endregion
    }
}
