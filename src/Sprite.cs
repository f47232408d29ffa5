/*
 * Tile coordinates on the sprite sheet; the constructor takes the row before the column and stores
 * them as Y and X.
 */
namespace OCD
{
    public struct Sprite
    {
        #region Fields

        public int X;
        public int Y;
        #endregion
        #region Initialization
        public Sprite(int newRow, int newColumn)
        {
            X = newColumn;
            Y = newRow;
        }

        #endregion
    }
}
