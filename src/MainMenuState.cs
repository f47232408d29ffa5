/*
 * Runs the main menu as one state on the StateManager stack. The constructor starts the main music
 * and loads the sprite sheet and bar texture. Update hands input to the button handlers, and Draw
 * renders seven rows with the row at index highlighted. Up and Down move index with wraparound, A
 * pushes the state for the chosen row or exits, and B switches back to title music and pops this
 * state. The Save row leads to a purchase screen in trial mode, and to storage selection when the
 * profile has no save device yet.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    public class MainMenuState : BaseState
    {
        /// <summary>
        /// Selected row, kept within 0 to menuText.Length - 1 by the Up and Down handlers; Draw
        /// uses it for the highlight and cursor, and Button_A_Pressed uses it for dispatch.
        /// </summary>
        private int index;
        private String[] menuText;
        private Texture2D sprites, xpBar;

        public MainMenuState(StateManager newParent)
            : base(newParent)
        {
            audio.PlayMusic(Music.MAIN);

            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            index = 0;
            // Row order is what Button_A_Pressed switches on and what the trial checks in Draw
            // test: position 5 must stay Save and position 6 Quit, so adding or reordering rows
            // means updating those indexes too.
            menuText = new String[] { "Characters", "Inventory", "Awards", "Help", "Credits", "Save", "Quit" };

            SetPresence((GamerPresenceMode)46);
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            // Rows are spaced 36 pixels apart; row 2, for example, puts its bar at y 126 and its
            // label at y 130.
            for (int i = 0; i < menuText.Length; i++)
            {
                if (i == index)
                {
                    spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54 + i * 36), glowColor);
                    // On TRIAL MODE disable saving and display the key next to it!
                    if (Guide.IsTrialMode && i == 5)
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[i], true, Color.Gray, Color.Black, Global.AdjustedVector2(141, 58 + i * 36));
                        // The lock icon is one TILE_SIZE square cut from the sprite sheet at the
                        // tile coordinates in Constants.LOCK_SPRITE, drawn at the left end of the
                        // bar and 3 pixels above its top.
                        spriteBatch.Draw(sprites, Global.AdjustedVector2(84, 51 + i * 36), new Rectangle(AssetManager.TILE_SIZE * Constants.LOCK_SPRITE.X, AssetManager.TILE_SIZE * Constants.LOCK_SPRITE.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), glowColor);
                    }
                    else
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[i], true, glowColor, Color.Black, Global.AdjustedVector2(141, 58 + i * 36));
                    }
                }
                else
                {
                    spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54 + i * 36), Color.White);
                    // On TRIAL MODE disable saving and display the key next to it!
                    if (Guide.IsTrialMode && i == 5)
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[i], true, Color.Gray, Color.Black, Global.AdjustedVector2(141, 58 + i * 36));
                        spriteBatch.Draw(sprites, Global.AdjustedVector2(84, 51 + i * 36), new Rectangle(AssetManager.TILE_SIZE * Constants.LOCK_SPRITE.X, AssetManager.TILE_SIZE * Constants.LOCK_SPRITE.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
                    }
                    else
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, menuText[i], true, Color.White, Color.Black, Global.AdjustedVector2(141, 58 + i * 36));
                    }
                }
            }
            // The cursor sits at x 50, left of the bars, and its y is 50 plus
            // AssetManager.TILE_SIZE for each row above the selection.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * index + 50), Global.CURSOR_AREA, Color.White);
            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        public override void Button_A_Pressed()
        {
            audio.PlaySound(Sound.MENU_SELECT);
            switch (index)
            {
                case 0:
                    parent.Push(new CharacterState(parent));
                    break;
                case 1:
                    parent.Push(new InventoryState(parent, null));
                    break;
                case 2:
                    parent.Push(new AwardsState(parent));
                    break;
                case 3:
                    parent.Push(new HelpMenuState(parent));
                    break;
                case 4:
                    parent.Push(new CreditsState(parent));
                    break;
                // The checks run in order, so trial mode takes precedence even when a save device
                // is already set.
                case 5:
                    if (Guide.IsTrialMode)
                    {   // We'll start through the marketplace since that is all you can do
                        parent.Push(new PurchaseState(parent));
                    }
                    else if (!profile.HasSaveDevice())
                    {   // Let the player choose a save device they can save to
                        parent.Push(new StorageState(parent, currentGamer, false));
                    }
                    else
                    {   // Save to the last accessed device
                        parent.Push(new SaveState(parent));
                    }
                    break;
                case 6:
                    // Quit has no state of its own; StateManager.Exit is called directly.
                    parent.Exit();
                    break;
            }
            // The base handler runs after the push or exit, for every index.
            base.Button_A_Pressed();
        }

        public override void Button_Y_Pressed()
        {
            // Y opens the sound test, which stops and restarts the main theme itself.
            audio.PlaySound(Sound.MENU_SELECT);
            parent.Push(new SoundTestState(parent));
            base.Button_Y_Pressed();
        }

        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            // Title music is restarted before popping because the constructor switched to the main
            // theme.
            audio.PlayMusic(Music.TITLE);
            parent.Pop();
            base.Button_B_Pressed();
        }

        public override void Button_Up_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Wraps: from index 0, --index gives -1, so the cursor jumps to the last row, Quit
            // (6).
            if (--index < 0)
            {
                index = menuText.Length - 1;
            }
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Wraps: from Quit (6), ++index gives 7, which equals menuText.Length, so index
            // returns to 0.
            if (++index >= menuText.Length)
            {
                index = 0;
            }
            base.Button_Down_Pressed();
        }
    }
}
