/*
 * Static lookup tables for squares: each GrindSquareType maps to an array of candidate squares,
 * each with a sprite-sheet cell and a color from MapColors, and each GrindType maps to an icon
 * sprite. The static constructor fills both dictionaries once, before the class is first used. The
 * step, direction, movement and marked fields of a GrindSquare start at 0, NONE, NONE and false
 * and are left for other code to set. GrindSquare is a struct, so a square copied out of a pool
 * into a variable is a separate value, and changing it leaves the pool entry as it is.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace OCD
{
    /// <summary>
    /// Value type: assignment and reading from arrays into variables copy all seven fields.
    /// </summary>
    public struct GrindSquare
    {
        public GrindSquareType type;
        public Sprite sprite;
        public Color color;
        public int step;
        public Direction direction;
        public Movement movement;
        public bool marked;

        /// <summary>
        /// A struct constructor must assign every field, so the four fields not passed in are set
        /// to their starting values here.
        /// </summary>
        public GrindSquare(GrindSquareType newType, Sprite newSprite, Color newColor)
        {
            type = newType;
            sprite = newSprite;
            color = newColor;

            step = 0;
            direction = Direction.NONE;
            movement = Movement.NONE;
            marked = false;
        }
    }

    public static class GrindMap
    {
        /// <summary>
        /// Fifteen keys are added below; Dictionary.Add throws on a repeated key, which would make
        /// the static constructor fail.
        /// </summary>
        public static Dictionary<GrindSquareType, GrindSquare[]> SquarePool;
        /// <summary>
        /// Five colors; within each family of pools the index goes 0 to 4 in the order the pools
        /// are added. The array is public and writable, and pools copy the color when built.
        /// </summary>
        public static Color[] MapColors = { Color.Red, Color.CornflowerBlue, Color.Green, Color.Yellow, Color.Magenta };

        /// <summary>
        /// Only LEVEL, MAGIC and SKILL get entries, so indexing with any other GrindType throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<GrindType, Sprite> IconPool;

        /// <summary>
        /// Runs once, before the first access to any static member.
        /// </summary>
        static GrindMap ()
        {
            SquarePool = new Dictionary<GrindSquareType, GrindSquare[]>();
            IconPool = new Dictionary<GrindType, Sprite> ();

            // The five level pools each hold five variants and take MapColors 0 to 4 in order:
            // attack, defense, magic, skill, item.
            SquarePool.Add(GrindSquareType.LEVEL_ATTACK, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.LEVEL_ATTACK, new Sprite(0,0), MapColors[0]),
                new GrindSquare(GrindSquareType.LEVEL_ATTACK, new Sprite(0,29), MapColors[0]),
                new GrindSquare(GrindSquareType.LEVEL_ATTACK, new Sprite(1,22), MapColors[0]),
                new GrindSquare(GrindSquareType.LEVEL_ATTACK, new Sprite(3,4), MapColors[0]),
                new GrindSquare(GrindSquareType.LEVEL_ATTACK, new Sprite(2,20), MapColors[0]),
            });

            SquarePool.Add(GrindSquareType.LEVEL_DEFENSE, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.LEVEL_DEFENSE, new Sprite(5,0), MapColors[1]),
                new GrindSquare(GrindSquareType.LEVEL_DEFENSE, new Sprite(6,17), MapColors[1]),
                new GrindSquare(GrindSquareType.LEVEL_DEFENSE, new Sprite(7,20), MapColors[1]),
                new GrindSquare(GrindSquareType.LEVEL_DEFENSE, new Sprite(7,5), MapColors[1]),
                new GrindSquare(GrindSquareType.LEVEL_DEFENSE, new Sprite(8,8), MapColors[1]),
            });

            // Each cell here also appears in one magic pool: (18,2) in fire, (18,24) in water,
            // (18,10) in earth, (18,31) in wind and (19,30) in poison.
            SquarePool.Add(GrindSquareType.LEVEL_MAGIC, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.LEVEL_MAGIC, new Sprite(18,2), MapColors[2]),
                new GrindSquare(GrindSquareType.LEVEL_MAGIC, new Sprite(18,10), MapColors[2]),
                new GrindSquare(GrindSquareType.LEVEL_MAGIC, new Sprite(18,24), MapColors[2]),
                new GrindSquare(GrindSquareType.LEVEL_MAGIC, new Sprite(18,31), MapColors[2]),
                new GrindSquare(GrindSquareType.LEVEL_MAGIC, new Sprite(19,30), MapColors[2]),
            });

            // The cells (21,0) to (21,4) here are the same ones split one apiece across the five
            // SKILL_ pools below.
            SquarePool.Add(GrindSquareType.LEVEL_SKILL, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.LEVEL_SKILL, new Sprite(21,0), MapColors[3]),
                new GrindSquare(GrindSquareType.LEVEL_SKILL, new Sprite(21,1), MapColors[3]),
                new GrindSquare(GrindSquareType.LEVEL_SKILL, new Sprite(21,2), MapColors[3]),
                new GrindSquare(GrindSquareType.LEVEL_SKILL, new Sprite(21,3), MapColors[3]),
                new GrindSquare(GrindSquareType.LEVEL_SKILL, new Sprite(21,4), MapColors[3]),
            });

            SquarePool.Add(GrindSquareType.LEVEL_ITEM, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.LEVEL_ITEM, new Sprite(10,0), MapColors[4]),
                new GrindSquare(GrindSquareType.LEVEL_ITEM, new Sprite(10,1), MapColors[4]),
                new GrindSquare(GrindSquareType.LEVEL_ITEM, new Sprite(10,2), MapColors[4]),
                new GrindSquare(GrindSquareType.LEVEL_ITEM, new Sprite(10,3), MapColors[4]),
                new GrindSquare(GrindSquareType.LEVEL_ITEM, new Sprite(10,6), MapColors[4]),
            });

            // Skill pools hold a single square, so any pick returns the same sprite; colors run 0
            // to 4 over physical, mental, body, speed and other, while their cells do not follow
            // that order.
            SquarePool.Add(GrindSquareType.SKILL_PHYSICAL, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.SKILL_PHYSICAL, new Sprite(21,0), MapColors[0]),
            });

            SquarePool.Add(GrindSquareType.SKILL_MENTAL, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.SKILL_MENTAL, new Sprite(21,2), MapColors[1]),
            });

            SquarePool.Add(GrindSquareType.SKILL_BODY, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.SKILL_BODY, new Sprite(21,4), MapColors[2]),
            });

            SquarePool.Add(GrindSquareType.SKILL_SPEED, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.SKILL_SPEED, new Sprite(21,3), MapColors[3]),
            });

            SquarePool.Add(GrindSquareType.SKILL_OTHER, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.SKILL_OTHER, new Sprite(21,1), MapColors[4]),
            });

            // Magic pools hold five variants each and take MapColors 0 to 4 in the order fire,
            // water, earth, wind, poison.
            SquarePool.Add(GrindSquareType.MAGIC_FIRE, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.MAGIC_FIRE, new Sprite(18,0), MapColors[0]),
                new GrindSquare(GrindSquareType.MAGIC_FIRE, new Sprite(18,1), MapColors[0]),
                new GrindSquare(GrindSquareType.MAGIC_FIRE, new Sprite(18,2), MapColors[0]),
                new GrindSquare(GrindSquareType.MAGIC_FIRE, new Sprite(18,3), MapColors[0]),
                new GrindSquare(GrindSquareType.MAGIC_FIRE, new Sprite(18,6), MapColors[0]),
            });

            SquarePool.Add(GrindSquareType.MAGIC_WATER, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.MAGIC_WATER, new Sprite(18,23), MapColors[1]),
                new GrindSquare(GrindSquareType.MAGIC_WATER, new Sprite(18,24), MapColors[1]),
                new GrindSquare(GrindSquareType.MAGIC_WATER, new Sprite(18,25), MapColors[1]),
                new GrindSquare(GrindSquareType.MAGIC_WATER, new Sprite(20,5), MapColors[1]),
                new GrindSquare(GrindSquareType.MAGIC_WATER, new Sprite(18,27), MapColors[1]),
            });

            SquarePool.Add(GrindSquareType.MAGIC_EARTH, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.MAGIC_EARTH, new Sprite(18,8), MapColors[2]),
                new GrindSquare(GrindSquareType.MAGIC_EARTH, new Sprite(18,9), MapColors[2]),
                new GrindSquare(GrindSquareType.MAGIC_EARTH, new Sprite(18,10), MapColors[2]),
                new GrindSquare(GrindSquareType.MAGIC_EARTH, new Sprite(18,11), MapColors[2]),
                new GrindSquare(GrindSquareType.MAGIC_EARTH, new Sprite(18,12), MapColors[2]),
            });

            SquarePool.Add(GrindSquareType.MAGIC_WIND, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.MAGIC_WIND, new Sprite(18,29), MapColors[3]),
                new GrindSquare(GrindSquareType.MAGIC_WIND, new Sprite(18,30), MapColors[3]),
                new GrindSquare(GrindSquareType.MAGIC_WIND, new Sprite(18,31), MapColors[3]),
                new GrindSquare(GrindSquareType.MAGIC_WIND, new Sprite(19,0), MapColors[3]),
                new GrindSquare(GrindSquareType.MAGIC_WIND, new Sprite(19,3), MapColors[3]),
            });

            SquarePool.Add(GrindSquareType.MAGIC_POISON, new GrindSquare[] { 
                new GrindSquare(GrindSquareType.MAGIC_POISON, new Sprite(19,25), MapColors[4]),
                new GrindSquare(GrindSquareType.MAGIC_POISON, new Sprite(19,28), MapColors[4]),
                new GrindSquare(GrindSquareType.MAGIC_POISON, new Sprite(19,29), MapColors[4]),
                new GrindSquare(GrindSquareType.MAGIC_POISON, new Sprite(19,30), MapColors[4]),
                new GrindSquare(GrindSquareType.MAGIC_POISON, new Sprite(19,31), MapColors[4]),
            });

            // Icons reuse cells (21,0), (21,1) and (21,2), the same cells used by the skill
            // squares.
            IconPool.Add(GrindType.LEVEL, new Sprite(21, 0));
            IconPool.Add(GrindType.MAGIC, new Sprite(21, 1));
            IconPool.Add(GrindType.SKILL, new Sprite(21, 2));
        }
    }
}
