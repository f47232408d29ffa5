/*
 * Runs the title screen: it draws the backdrop, the title image and a "Press Start" prompt, and
 * each update polls every gamepad index below Global.MAX_PLAYERS for a fresh A or Start press.
 * When the pad that pressed has a signed-in gamer, the profile is cleared and a StorageState for
 * that gamer is pushed. Otherwise the sign-in guide is opened.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OCD
{
    public class SelectState : BaseState
    {
        private Texture2D title;

        public SelectState(StateManager newParent)
            : base(newParent)
        {
            title = asset.LoadTexture(AssetManager.TEXTURE_TITLE);
            SetPresence(GamerPresenceMode.AtTitle);
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            spriteBatch.Draw(title, Global.AdjustedVector2(0, 0), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Press Start",
                true, glowColor, Color.Black, Global.AdjustedVector2(AssetManager.RES_WIDTH / 2, AssetManager.RES_HEIGHT - 80));
            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        public override void HandleInput(GameTime gameTime)
        {
            // Presses made while the game is not active are dropped entirely, so no pad is polled
            // on that frame.
            if (!parent.Game.IsActive)
            {
                return;
            }

            for (int i = 0; i < Global.MAX_PLAYERS; i++)
            {
                currentGamepadState = input.GetCurrentGamePadState((PlayerIndex)i);
                lastGamepadState = input.GetLastGamePadState((PlayerIndex)i);

                // A press counts only on the frame the button goes down (down now, up last frame),
                // so holding A or Start does not fire again every update.
                if ((currentGamepadState.IsButtonDown(Buttons.A) && lastGamepadState.IsButtonUp(Buttons.A))
                    || (currentGamepadState.IsButtonDown(Buttons.Start) && lastGamepadState.IsButtonUp(Buttons.Start)))
                {
                    if (Gamer.SignedInGamers[(PlayerIndex)i] != null)
                    {
                        // The profile is emptied before StorageState is pushed, so that state
                        // starts from a cleared profile for the chosen gamer.
                        profile.ClearProfile();

                        audio.PlaySound(Sound.MENU_SELECT);
                        parent.Push(new StorageState(parent, Gamer.SignedInGamers[(PlayerIndex)i], true));
                    }
                    else
                    {
                        // The sign-in pane is requested only while the Guide is closed, since XNA
                        // raises an exception when ShowSignIn is called with the Guide already
                        // visible.
                        if (Guide.IsVisible == false)
                        {
                            Guide.ShowSignIn(1, false);
                        }
                    }
                    // The loop stops at the first pad that pressed, so when several pads press on
                    // the same frame the lowest player index wins.
                    break;
                }
            }
        }
    }
}
