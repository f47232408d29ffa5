using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OCD
{
    public class AssetManager : GameComponent, IAssetInterface
    {

        #region Constants

        /// <summary>
        /// The tile grid is SHEET_WIDTH by SHEET_HEIGHT cells of TILE_SIZE pixels, so a sprite's
        /// source pixel origin is its column or row times 36, e.g. column 3 starts at x = 108.
        /// </summary>
        public static int SHEET_WIDTH = 32;
        public static int SHEET_HEIGHT = 22;
        public static int TILE_SIZE = 36;

        /// <summary>
        /// The back buffer's size in pixels.
        /// </summary>
        public const int RES_WIDTH = 640;
        public const int RES_HEIGHT = 480;

        /// <summary>
        /// These constants index the textures array loaded in Initialize; a new texture needs a
        /// slot here, a larger array and a matching Load call.
        /// </summary>
        public const int TEXTURE_GAME_SPRITES = 0;
        public const int TEXTURE_GAME_BACKGROUND = 1;
        public const int TEXTURE_GAME_BACKGROUND_2 = 2;
        public const int TEXTURE_VERTICAL_BAR = 3;
        public const int TEXTURE_XP_BAR = 4;
        public const int TEXTURE_BACKDROP = 5;
        public const int TEXTURE_LOGO = 6;
        public const int TEXTURE_TITLE = 7;

        #endregion

        #region Fields
        /// <summary>
        /// Collection of textures used by the game screens
        /// </summary>
        private Texture2D[] textures;

        /// <summary>
        /// Array of textures that serve as the border around the play field
        /// </summary>
        private Texture2D[] border;

        #endregion
        #region Initialization

        public AssetManager(Game game)
            : base(game)
        {

        }

        /// <summary>
        /// Method in charge of loading all asset files into memory
        /// </summary>
        public override void Initialize()
        {

            //load board textures
            textures = new Texture2D[8];
            // All textures load here rather than in the constructor, so LoadTexture returns null
            // slots or throws until Initialize has run.
            textures[TEXTURE_GAME_SPRITES] = Game.Content.Load<Texture2D>("Textures\\sheet");
            textures[TEXTURE_GAME_BACKGROUND] = Game.Content.Load<Texture2D>("Textures\\background");
            textures[TEXTURE_GAME_BACKGROUND_2] = Game.Content.Load<Texture2D>("Textures\\background-2");
            textures[TEXTURE_VERTICAL_BAR] = Game.Content.Load<Texture2D>("Textures\\bar");
            textures[TEXTURE_XP_BAR] = Game.Content.Load<Texture2D>("Textures\\xp");
            textures[TEXTURE_BACKDROP] = Game.Content.Load<Texture2D>("Textures\\backdrop");
            textures[TEXTURE_LOGO] = Game.Content.Load<Texture2D>("Textures\\logo");
            textures[TEXTURE_TITLE] = Game.Content.Load<Texture2D>("Textures\\title");

            //load border textures
            border = new Texture2D[9];
            // Border pieces load as border-1 to border-9 into indices 0 to 8, laid out as a 3x3
            // grid: corners 0, 2, 6, 8, edges 1, 3, 5, 7 and the centre 4.
            for (int i = 0; i < 9; i++)
            {
                border[i] = Game.Content.Load<Texture2D>("Textures\\border-" + (i + 1));
            }

            base.Initialize();
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Method that gets the texture that corresponds with the asset ID passed in.
        /// 
        /// Note: using global constants instead of string names in order to easily change textures
        /// </summary>
        /// <param name="assetID"></param>
        /// <returns></returns>
        public Texture2D LoadTexture(int assetID)
        {
            // Only the upper bound is checked, so an ID past the end yields null but a negative ID
            // throws IndexOutOfRangeException.
            if (assetID < textures.Length)
            {
                return textures[assetID];
            }

            return null;
        }

        /// <summary>
        /// Method that draws the board border that goes around play field.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawBorder(SpriteBatch spriteBatch, int x, int y, int width, int height, Color color)
        {
            //draw the corners
            spriteBatch.Draw(border[0], Global.AdjustedVector2(x, y), Color.White);
            // Edges are 4 pixels thick, so the outer box is width + 8 by height + 8 with the fill
            // inset at x + 4, y + 4; e.g. width 200 places the right corner at x + 204.
            spriteBatch.Draw(border[2], Global.AdjustedVector2(x + width + 4, y), Color.White);
            spriteBatch.Draw(border[6], Global.AdjustedVector2(x, y + height + 4), Color.White);
            spriteBatch.Draw(border[8], Global.AdjustedVector2(x + width + 4, y + height + 4), Color.White);

            //draw borders
            Vector2 location = Global.AdjustedVector2(x + 4, y);
            spriteBatch.Draw(border[1], new Rectangle((int)location.X, (int)location.Y, width, 4), Color.White);
            location = Global.AdjustedVector2(x + 4, y + height + 4);
            spriteBatch.Draw(border[7], new Rectangle((int)location.X, (int)location.Y, width, 4), Color.White);
            location = Global.AdjustedVector2(x, y + 4);
            spriteBatch.Draw(border[3], new Rectangle((int)location.X, (int)location.Y, 4, height), Color.White);
            location = Global.AdjustedVector2(x + width + 4, y + 4);
            spriteBatch.Draw(border[5], new Rectangle((int)location.X, (int)location.Y, 4, height), Color.White);

            //fill in
            location = Global.AdjustedVector2(x + 4, y + 4);
            // Only the centre fill takes the caller's color; corners and edges are always drawn
            // white.
            spriteBatch.Draw(border[4], new Rectangle((int)location.X, (int)location.Y, width, height), null, color);
        }

        #endregion
        #region Update and Draw

        /// <summary>
        /// Allows the game component to update itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }


        #endregion
    }
}
