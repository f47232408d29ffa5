/*
 * A screen for previewing every music theme and sound effect. Up and Down step through themes and
 * Left and Right through effects, both wrapping at the ends. Y plays the chosen theme, X stops the
 * music, A plays the chosen effect, and B restores the main theme and leaves. Draw shows the two
 * current names; each name's array position is cast straight to the Music or Sound enum, so the
 * arrays and enums must keep the same order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace OCD
{
    public class SoundTestState : BaseState
    {
        #region Variables
        // Graphics
        private Texture2D sprites;
        /// <summary>
        /// Drawn at (80, 54) as the strip behind the "Sound Test" title.
        /// </summary>
        private Texture2D xpBar;
        // Indeces
        private int index1;
        /// <summary>
        /// index2 picks the effect and is cast to Sound on A; index1 above picks the theme and is
        /// cast to Music on Y. The direction handlers wrap both, so they stay inside their name
        /// arrays.
        /// </summary>
        private int index2;
        private String[] effects;
        private String[] themes;
        #endregion

        /// <summary>
        /// Initializes a new instance of the SoundTestState class
        /// </summary>
        /// <param name="newParent">The state manager that handles the states</param>
        public SoundTestState(StateManager newParent)
            : base(newParent)
        {
            this.sprites = this.asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            this.xpBar = this.asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            this.index1 = 0;
            this.index2 = 0;
            // Stops any playing music so the previews are heard on their own.
            this.audio.StopMusic();
            // Position i names Sound value i; all 29 Sound members are listed in enum order, so a
            // new Sound needs a name here and a larger array.
            this.effects = new String[29];
            this.effects[0] = "Stamp";
            this.effects[1] = "MenuChange";
            this.effects[2] = "MenuSelect";
            this.effects[3] = "MenuCancel";
            this.effects[4] = "PageSwap";
            this.effects[5] = "Save";
            this.effects[6] = "LevelUp";
            this.effects[7] = "Error";
            this.effects[8] = "GrindMove";
            this.effects[9] = "GrindCancelChain";
            this.effects[10] = "GrindSelect";
            this.effects[11] = "GrindSwap";
            this.effects[12] = "GrindMatch";
            this.effects[13] = "GrindDone";
            this.effects[14] = "GrindClear";
            this.effects[15] = "FarmMove";
            this.effects[16] = "FarmPop";
            this.effects[17] = "FarmClear";
            this.effects[18] = "FarmDone";
            this.effects[19] = "TradePurchase";
            this.effects[20] = "ForgeRoll";
            this.effects[21] = "ForgeRollAll";
            this.effects[22] = "ForgeDone";
            this.effects[23] = "AwardUnhidden";
            this.effects[24] = "AwardUnlocked";
            this.effects[25] = "CharacterDelete";
            this.effects[26] = "Discard";
            this.effects[27] = "MixDone";
            this.effects[28] = "Unequip";
            // Likewise, position i names Music value i, seven in all.
            this.themes = new String[7];
            this.themes[0] = "Main";
            this.themes[1] = "Grind";
            this.themes[2] = "Farm";
            this.themes[3] = "Forge";
            this.themes[4] = "Mix";
            this.themes[5] = "Trade";
            this.themes[6] = "Title";

            this.SetPresence((GamerPresenceMode)46);
        }

        #region Inherited Methods
        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            this.asset.DrawBorder(this.spriteBatch, 80, 90, 490, 309, Color.Blue);
            this.spriteBatch.Draw(this.xpBar, Global.AdjustedVector2(80, 54), Color.White);

            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1f, "Sound Test", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));
            // The names are read with the same indexes the buttons play, so the screen always
            // shows what Y and A will play.
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1f, "Theme: " + this.themes[this.index1], false, Color.White, Color.Black, Global.AdjustedVector2(100, 104));
            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1f, "Sound: " + this.effects[this.index2], false, Color.White, Color.Black, Global.AdjustedVector2(100, 132));

            // Button hint for Back: BorderMap.Buttons gives the tile for ButtonType.B, turned into
            // a TILE_SIZE source square on the sheet.
            this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(480, 402),
                new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                Color.White);

            this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1f, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));

            spriteBatch.End();
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }
        public override void Button_A_Pressed()
        {
            // Plays the effect named on screen, since index2 and effects share positions.
            this.audio.PlaySound((Sound)this.index2);
            base.Button_A_Pressed();
        }
        public override void Button_Y_Pressed()
        {
            this.audio.PlayMusic((Music)this.index1);
            base.Button_Y_Pressed();
        }
        public override void Button_X_Pressed()
        {
            this.audio.StopMusic();
            base.Button_X_Pressed();
        }
        public override void Button_B_Pressed()
        {
            // Restarts the main theme before leaving, since the constructor stopped the music; Pop
            // on the state manager then leaves this screen.
            this.audio.PlayMusic(Music.MAIN);
            this.audio.PlaySound(Sound.MENU_CANCEL);
            this.parent.Pop();
            base.Button_B_Pressed();
        }
        public override void Button_Up_Pressed()
        {
            // Decrements first, then wraps: from 0, Up moves to the last theme, 6 (Title).
            if (--this.index1 < 0)
            {
                this.index1 = this.themes.Length - 1;
            }
            base.Button_Up_Pressed();
        }
        public override void Button_Down_Pressed()
        {
            // Wraps past the last theme back to 0 (Main).
            if (++this.index1 >= this.themes.Length)
            {
                this.index1 = 0;
            }
            base.Button_Down_Pressed();
        }
        public override void Button_Left_Pressed()
        {
            // From 0, Left wraps to 28, Unequip.
            if (--this.index2 < 0)
            {
                this.index2 = this.effects.Length - 1;
            }
            base.Button_Left_Pressed();
        }
        public override void Button_Right_Pressed()
        {
            // From 28, Right wraps to 0, Stamp.
            if (++this.index2 >= this.effects.Length)
            {
                this.index2 = 0;
            }
            base.Button_Right_Pressed();
        }
        #endregion
    }
}
