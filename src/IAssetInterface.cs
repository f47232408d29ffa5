using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    public interface IAssetInterface
    {
        /// <summary>
        /// Asset ids are plain numbers; 0 is the sprite sheet and 4 the bar image drawn by the
        /// sound test screen.
        /// </summary>
        Texture2D LoadTexture(int assetID);
        void DrawBorder(SpriteBatch spriteBatch, int x, int y, int width, int height, Color color);
    }
}
