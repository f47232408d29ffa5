/*
 ***********************************************************************************
 * TitleState.cs                                                                   *
 *                                                                                 *
 * Game state for displaying the loading and title splash screen.                  *
 ***********************************************************************************
 */

using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    /// <summary>
    /// Plays a timed splash sequence: a logo fades in, holds and fades out, then the title image is
    /// revealed in three stamped steps before the selection screen is pushed.
    /// </summary>
    public class TitleState : BaseState
    {
        Stopwatch timer;
        /// <summary>
        /// Step of the sequence, advanced by one each second in Update: 0 blank, 1 logo fading in,
        /// 2 logo held, 3 logo fading out, 4 blank, 5 to 7 title growing, then 8 with nothing
        /// further.
        /// </summary>
        int fadeState;
        Texture2D logo, title;

        public TitleState(StateManager newParent)
            : base(newParent)
        {
            audio.PlayMusic(Music.TITLE);
            fadeState = 0;
            // The timer measures time within the current step, and it starts here so step 0 lasts
            // one second from construction.
            timer = new Stopwatch();
            timer.Start();
            logo = asset.LoadTexture(AssetManager.TEXTURE_LOGO);
            title = asset.LoadTexture(AssetManager.TEXTURE_TITLE);
            SetPresence((GamerPresenceMode)47);
        }

        public override void Draw()
        {
            // The logo steps set their alpha through new Color(1, 1, 1, a); NonPremultiplied
            // blending applies that alpha to the texture, whereas AlphaBlend expects colors whose
            // alpha is already multiplied in.
            if (fadeState < 4)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);
            }
            else
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            }
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            switch (fadeState)
            {
                case 1:
                    // Alpha is elapsed ms / 1000, so 250 ms into step 1 the logo is drawn at 0.25
                    // opacity, rising to 1 by the end of the step.
                    spriteBatch.Draw(logo, Global.AdjustedVector2(0, 0), new Color(1.0f, 1.0f, 1.0f, timer.ElapsedMilliseconds/1000.0f));
                    break;

                case 2:
                    spriteBatch.Draw(logo, Global.AdjustedVector2(0, 0), Color.White);
                    break;

                case 3:
                    // This mirrors step 1: 250 ms into step 3 the alpha is 0.75.
                    spriteBatch.Draw(logo, Global.AdjustedVector2(0, 0), new Color(1, 1, 1, 1.0f - timer.ElapsedMilliseconds / 1000.0f));
                    break;

                case 5:
                    // The source rectangles show the top 150 rows and then the top 250 rows of the
                    // 640-wide title, and step 7 shows the whole texture.
                    spriteBatch.Draw(title, Global.AdjustedVector2(0, 0), new Rectangle(0, 0, 640, 150), Color.White);
                    break;

                case 6:
                    spriteBatch.Draw(title, Global.AdjustedVector2(0, 0), new Rectangle(0, 0, 640, 250), Color.White);
                    break;

                case 7:
                    spriteBatch.Draw(title, Global.AdjustedVector2(0, 0), Color.White);
                    break;

                default:
                    break;
            }
            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            // Steps change only after a full second, and the timer is restarted before acting so
            // the new step times from zero.
            if (timer.ElapsedMilliseconds >= 1000)
            {
                timer.Reset();
                timer.Start();
                switch (fadeState)
                {
                    // A stamp sound plays as each of steps 5, 6 and 7 begins, in time with each
                    // larger part of the title appearing.
                    case 4:
                        audio.PlaySound(Sound.STAMP);
                        break;

                    case 5:
                        audio.PlaySound(Sound.STAMP);
                        break;

                    case 6:
                        audio.PlaySound(Sound.STAMP);
                        break;

                    case 7:
                        // After step 7 the stopped timer stays near zero, so this branch never
                        // runs again and SelectState is pushed only once; fadeState ends at 8,
                        // which Draw shows as the backdrop alone.
                        timer.Stop();
                        parent.Push(new SelectState(parent));
                        break;

                    default:
                        break;
                }
                fadeState++;
            }
        }
    }
}
