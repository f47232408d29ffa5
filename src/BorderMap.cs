/*
 * Builds fixed lookup tables that map border shapes and controller buttons to Sprite tiles, plus
 * three standalone sprites, all inside the static constructor. Draw code reads a Sprite's X and Y,
 * multiplies each by AssetManager.TILE_SIZE and cuts that tile out of the game sprite sheet, as
 * ForgeSelectState and MixState do for button icons. The tables are filled once before the class
 * is first used. They are public mutable fields, so any caller can replace or extend entries.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace OCD
{
	public static class BorderMap
	{
        public static Dictionary<BorderType, Sprite> Borders;
        public static Dictionary<ButtonType, Sprite> Buttons;
        public static Sprite Cursor, GrindBorder, Plus;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so adding a duplicate BorderType or ButtonType
        /// here makes the type initializer fail, and every later access to BorderMap then throws
        /// TypeInitializationException.
        /// </summary>
        static BorderMap()
		{
            Plus = new Sprite(10, 28);
            Cursor = new Sprite(20, 30);

            Borders = new Dictionary<BorderType, Sprite>();

            Borders.Add(BorderType.NONE, new Sprite(21, 15));
            Borders.Add(BorderType.TOP, new Sprite(21, 16));
            Borders.Add(BorderType.RIGHT, new Sprite(21, 17));
            Borders.Add(BorderType.BOTTOM, new Sprite(21, 18));
            Borders.Add(BorderType.LEFT, new Sprite(21, 19));
            Borders.Add(BorderType.TOP_RIGHT, new Sprite(21, 20));
            Borders.Add(BorderType.RIGHT_BOTTOM, new Sprite(21, 21));
            Borders.Add(BorderType.BOTTOM_LEFT, new Sprite(21, 22));
            Borders.Add(BorderType.LEFT_TOP, new Sprite(21, 23));
            Borders.Add(BorderType.TOP_BOTTOM, new Sprite(21, 24));
            Borders.Add(BorderType.LEFT_RIGHT, new Sprite(21, 25));
            Borders.Add(BorderType.TOP_RIGHT_BOTTOM, new Sprite(21, 26));
            Borders.Add(BorderType.RIGHT_BOTTOM_LEFT, new Sprite(21, 27));
            Borders.Add(BorderType.BOTTOM_LEFT_TOP, new Sprite(21, 28));
            Borders.Add(BorderType.LEFT_TOP_RIGHT, new Sprite(21, 29));
            Borders.Add(BorderType.ALL, new Sprite(21, 30));
            
            Borders.Add(BorderType.CORNER_TOP_LEFT, new Sprite(20, 26));
            Borders.Add(BorderType.CORNER_TOP_RIGHT, new Sprite(20, 23));
            Borders.Add(BorderType.CORNER_BOTTOM_RIGHT, new Sprite(20, 24));
            Borders.Add(BorderType.CORNER_BOTTOM_LEFT, new Sprite(20, 25));

            GrindBorder = new Sprite(20, 29);

            // Only the eight buttons added below have entries, so indexing Buttons with any other
            // ButtonType throws KeyNotFoundException.
            Buttons = new Dictionary<ButtonType, Sprite>();
            Buttons.Add(ButtonType.A, new Sprite(17, 29));
            Buttons.Add(ButtonType.B, new Sprite(17, 28));
            Buttons.Add(ButtonType.X, new Sprite(17, 30));
            Buttons.Add(ButtonType.Y, new Sprite(17, 31));
            Buttons.Add(ButtonType.LT, new Sprite(17, 26));
            Buttons.Add(ButtonType.RT, new Sprite(17, 27));
            Buttons.Add(ButtonType.LB, new Sprite(17, 24));
            Buttons.Add(ButtonType.RB, new Sprite(17, 25));
		}
	}
}
