/*
 * Shows a small Saving... box over the backdrop, saves the profile, and closes itself about a
 * second later.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Diagnostics;

namespace OCD
{
    public class SaveState : BaseState
    {
        #region Fields

        private Texture2D sprites;

        private Stopwatch timer;
        #endregion
        #region Initialization

        public SaveState(StateManager newParent)
            : base(newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            timer = new Stopwatch();
            SetPresence(GamerPresenceMode.Saving);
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

            // A box of 200 by 40 pixels at (216, 220); the icon sits 6 pixels inside it and the
            // text 40 pixels right of the icon.
            asset.DrawBorder(spriteBatch, 216, 220, 200, 40, Color.DarkOrange);

            spriteBatch.Draw(sprites, Global.AdjustedVector2(222, 226), new Rectangle(AssetManager.TILE_SIZE * Constants.SAVE_SPRITE.X,
                AssetManager.TILE_SIZE * Constants.SAVE_SPRITE.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Saving...", false, Color.White, Color.Black, Global.AdjustedVector2(262, 234));

            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            // The first Update starts the stopwatch before calling SaveProfile, so the time the
            // save takes counts toward the one-second wait.
            if (!timer.IsRunning)
            {
                timer.Start();
                profile.SaveProfile();
            }
            else if (timer.ElapsedMilliseconds >= 1000)
            {
                // Once at least 1000 ms have passed since that first Update, the save sound plays
                // and the state pops itself off its parent.
                audio.PlaySound(Sound.SAVE);
                this.parent.Pop();
            }

            base.Update(gameTime);
        }
        #endregion
    }
}
