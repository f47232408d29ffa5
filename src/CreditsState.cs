/*
 * A menu screen that draws a fixed credits block inside a bordered window over the shared
 * backdrop, with a "Credits" header and a Back prompt. The constructor loads two textures, builds
 * the text once and sets the gamer presence; Draw repeats the same layout every frame, Update
 * calls the base update and then HandleInput, and Button_B_Pressed plays a cancel sound and calls
 * Pop on the parent StateManager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace OCD
{
	// Shows the game credits
	public class CreditsState : BaseState
	{
		private Texture2D sprites; // UI sprites
		/// <summary>
		/// Drawn as the header strip behind the "Credits" title at the top of the window.
		/// </summary>
		private Texture2D xpBar;
		private string creditsText;

		// Constructor
		public CreditsState(StateManager newParent) : base(newParent)
		{
			// Initialize state variables
			this.sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
			this.xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
			// The text is built once here rather than per frame; each "\n" ends a line of the
			// single block drawn in Draw, and the lines holding only "\n" leave a blank line
			// between sections.
			this.creditsText = "© 2012 SymeVan Games - All Rights Reserved\n";
			this.creditsText += "Visit http://www.symevan.example for more games\n";
			this.creditsText += "\n";
			this.creditsText += "Original artwork provided by Tomas Ferreira\n";
			this.creditsText += "(http://artwork.example) licensed under a Creative\n";
			this.creditsText += "Commons Attribution-Share Alike 3.0 License\n";
			this.creditsText += "\n";
			this.creditsText += "Original music provided by Marcus Hale\n";
			this.creditsText += "(http://music.example/) licensed under a Creative\n";
			this.creditsText += "Commons Attribution 3.0 License\n";

			SetPresence(GamerPresenceMode.WatchingCredits);
		}

		// Draw the world and overlay
		public override void Draw()
		{
			// With Immediate sorting, sprites draw in call order, so the backdrop must come first
			// and the text after the border and header bar.
			spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

			// Draw the bakground
			spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

			// Draw the window
			asset.DrawBorder(spriteBatch, 80, 90, 490, 309, Color.Blue);

			// Draw header
			spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
			text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Credits", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));

			// Draw the credits text
			text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, creditsText, false, Color.White, Color.Black, Global.AdjustedVector2(100, 104));

			// Draw back button
			spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
			text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));
		
			spriteBatch.End();
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			// Handle keyboard and controller input
			HandleInput(gameTime);
		}

		// Go back
		public override void Button_B_Pressed()
		{
			// Play sound
			audio.PlaySound(Sound.MENU_CANCEL);
			// Go back
			parent.Pop();
			// The cancel sound and Pop run before the base handler.
			base.Button_B_Pressed();
		}
	}
}
