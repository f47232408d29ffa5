using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    public interface IAssetInterface
    {
        /// <summary>
        /// Asset ids are the AssetManager.TEXTURE_ constants, e.g. TEXTURE_GAME_SPRITES for the
        /// sprite sheet.
        /// </summary>
        Texture2D LoadTexture(int assetID);
        void DrawBorder(SpriteBatch spriteBatch, int x, int y, int width, int height, Color color);
    }
}
