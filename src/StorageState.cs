using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    /// <summary>
    /// Asks the gamer for a save device, then loads the profile from it and goes on to the main
    /// menu, or saves the profile to it and returns to the menu that asked. The work is done in
    /// Update, on the game's thread.
    /// </summary>
    public class StorageState : BaseState
    {
        private SignedInGamer gamer;
        private bool load;
        private IAsyncResult selector;

        public StorageState(StateManager newParent, SignedInGamer newGamer, bool newLoad)
            : base(newParent)
        {
            gamer = newGamer;
            load = newLoad;
            SetPresence(GamerPresenceMode.Saving);
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // The selector is a Guide dialog, so it is opened once, when the Guide is closed.
            if (selector == null)
            {
                if (!Guide.IsVisible)
                {
                    selector = StorageDevice.BeginShowSelector(gamer.PlayerIndex, null, null);
                }
                return;
            }
            if (!selector.IsCompleted)
            {
                return;
            }
            // A cancelled selector gives no device: loading goes on without one, and saving just
            // returns, so a later save asks again.
            StorageDevice device = StorageDevice.EndShowSelector(selector);
            if (load)
            {
                profile.LoadProfile(gamer, device);
                // The main menu reads the current gamer when it is built, so it comes after the
                // load.
                parent.Pop();
                parent.Push(new MainMenuState(parent));
            }
            else
            {
                if (device != null)
                {
                    profile.SetProfile(gamer, device);
                    audio.PlaySound(Sound.SAVE);
                }
                parent.Pop();
            }
        }
    }
}
