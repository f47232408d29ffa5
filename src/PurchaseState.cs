/*
 * Shows a trial-mode offer with two options, Buy Now and Cancel, next to a block of feature text.
 * Update removes the screen as soon as the game is no longer in trial mode. Buy Now opens the
 * marketplace when the gamer may purchase content; otherwise, or if opening fails, it shows an
 * error box when no Guide dialog is already up. Both A and B pop this state, and Up and Down move
 * a wrapping index over the two options.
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
    /// <summary>
    /// The PurchaseState offers players who haven't bought the game the full version, which gives an indefinite
    /// time to play along with access to all the features of the game. This includes crafting gear at the forge
    /// and mixing ingredients at the apothecary table.
    /// </summary>
    public class PurchaseState : BaseState
    {
        private int index;
        private String[] menuText;
        private String buyText;
        private Texture2D sprites;
        private Texture2D xpBar;
        
        public PurchaseState(StateManager newParent) : base(newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            index = 0;
            // Button_A_Pressed tests index 0 for buying, so Buy Now must stay first.
            menuText = new String[2] { "Buy Now", "Cancel" };

            buyText = "Purchase now to unlock the full O.C.D.\n";
            buyText += "experience, including item crafting:\n";
            buyText += "\n";
            buyText += "    * Forging - Craft over 800,000\n";
            buyText += "      uniquely named pieces of\n";
            buyText += "      equipment\n";
            buyText += "\n";
            buyText += "    * Mixing - Mix over 50 different\n";
            buyText += "      ingredients to make powerful\n";
            buyText += "      potions\n";
            buyText += "\n";
            buyText += "    * Saving\n";
            buyText += "\n";
            buyText += "    * No Time Limit\n";
           
            SetPresence(GamerPresenceMode.AtMenu);
        }
        
        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Want More?", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));
            asset.DrawBorder(spriteBatch, 80, 90, 113, (menuText.Length * 36) + 6, Color.Blue);
            // The right-hand border is 345 pixels tall (482 - 137) to hold the multi-line offer
            // text.
            asset.DrawBorder(spriteBatch, 210, 54, 360, (482 - 137), Color.Blue);

            for (int i = 0; i < menuText.Length; ++i)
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
            
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, buyText, false, Color.White, Color.Black, Global.AdjustedVector2(226, 65));
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * index + 96), Global.CURSOR_AREA, Color.White);
            spriteBatch.End();
        }
        
        public override void Update(GameTime gameTime)
        {
            // After the Pop, this frame still runs base.Update and HandleInput. Button handlers
            // can therefore still fire once in the frame where the purchase is detected.
            if (!Guide.IsTrialMode)
            {
                // The player has bought the game, no point in leaving this state up now.
                parent.Pop();
            }

            base.Update(gameTime);
            HandleInput(gameTime);
        }
        
        public override void Button_A_Pressed()
        {
            audio.PlaySound(Sound.MENU_SELECT);

            if (index == 0)
            {
                // Buy option
                try
                {
                    // Throwing here sends the no-permission case into the same catch as any
                    // exception from ShowMarketplace, so one error box covers both. If a Guide
                    // dialog is already visible, neither the marketplace nor an error box is
                    // opened.
                    if (!currentGamer.Privileges.AllowPurchaseContent)
                    {
                        throw new GamerPrivilegeException();
                    }
                    else if (!Guide.IsVisible)
                    {
                        Guide.ShowMarketplace(currentGamer.PlayerIndex);
                    }
                }
                catch (Exception)
                {
                    // The error box is shown only when no other Guide dialog is on screen.
                    if (!Guide.IsVisible)
                    {
                        try
                        {
                            String title = "Error";
                            String message = "Could not open marketplace: you may not have permission to purchase this game or may not be signed in.";
                            String[] options = new String[1] { "Ok" };
                            // Passing null for the callback and state means the chosen button is
                            // never read; the box only informs.
                            Guide.BeginShowMessageBox(title, message, options, 0, MessageBoxIcon.Error, null, null);
                        }
                        catch (Exception)
                        {
                            // Trying to show a dialog when one is already being shown. Catch the exception but don't do
                            // anything about it.
                        }
                    }
                }
            }

            // Runs for both options, so this screen closes after opening the marketplace, after an
            // error, or on Cancel alike.
            parent.Pop();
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

            // With two options, Up from 0 wraps to 1 and Up from 1 moves back to 0.
            if (--index < 0)
            {
                index = menuText.Length - 1;
            }

            base.Button_Up_Pressed();
        }
        
        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);

            // Down from 1 wraps to 0, so the cursor cycles between the two options.
            if (++index >= menuText.Length)
            {
                index = 0;
            }

            base.Button_Down_Pressed();
        }
    }
}
