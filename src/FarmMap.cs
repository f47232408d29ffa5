using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace OCD
{
    /// <summary>
    /// One farm tile: its subtype, sprite and colour, plus its border and per-square movement
    /// state that start cleared.
    /// </summary>
    public struct FarmSquare
    {
        public FarmSubtype type;
        public Sprite sprite;
        public Color color;
        public BorderType border;
        public bool marked;
        public int stepX;
        public int stepY;

        public FarmSquare(FarmSubtype newType, Sprite newSprite, Color newColor)
        {
            type = newType;
            sprite = newSprite;
            color = newColor;

            // Border and movement fields start empty; FarmState works the borders out once the
            // board is filled.
            border = BorderType.NONE;
            marked = false;
            stepX = 0;
            stepY = 0;
        }
    }

    /// <summary>
    /// Static lookup tables of squares per farm subtype and of icons per farm type, built once on
    /// first use.
    /// </summary>
    public static class FarmMap
    {
        public static Dictionary<FarmSubtype, FarmSquare[]> SquarePool;

        /// <summary>
        /// Five icons a farm type, in FarmSubtype order.
        /// </summary>
        public static Dictionary<FarmType, Sprite[]> IconPool;

        static FarmMap()
        {
            SquarePool = new Dictionary<FarmSubtype, FarmSquare[]>();
            IconPool = new Dictionary<FarmType, Sprite[]>();

            // Sheet cells that no other table uses: row 12 from column 21 and row 17 from column
            // 10, one cell a subtype.
            IconPool.Add(FarmType.MATERIAL, new Sprite[] { new Sprite(12, 21), new Sprite(12, 22), new Sprite(12, 23), new Sprite(12, 24), new Sprite(12, 25) });
            IconPool.Add(FarmType.GEMS, new Sprite[] { new Sprite(12, 26), new Sprite(12, 27), new Sprite(12, 28), new Sprite(12, 29), new Sprite(12, 30) });
            IconPool.Add(FarmType.FOOD, new Sprite[] { new Sprite(12, 31), new Sprite(17, 10), new Sprite(17, 11), new Sprite(17, 12), new Sprite(17, 13) });
            IconPool.Add(FarmType.LOOT, new Sprite[] { new Sprite(17, 14), new Sprite(17, 15), new Sprite(17, 16), new Sprite(17, 17), new Sprite(17, 18) });

            // Each subtype has a single square, drawn with its icon. The five kinds of one farm
            // type take the grind colours 0 to 4 in FarmSubtype order, so the same kind always
            // shows the same colour.
            for (int i = 0; i < 20; i++)
            {
                FarmSubtype type = (FarmSubtype)i;
                SquarePool.Add(type, new FarmSquare[] {
                    new FarmSquare(type, IconPool[(FarmType)(i / 5)][i % 5], GrindMap.MapColors[i % 5]),
                });
            }
        }
    }
}
