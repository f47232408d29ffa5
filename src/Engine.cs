/*
 * Holds game-wide static values: a shared random generator, sprite positions for borders, the
 * cursor and arrows, a display offset for screen placement, and tables of names, descriptions,
 * items and sprites. Several tables line up by position with enums in Enums.cs, so their lengths
 * and order must follow those enums.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    /// <summary>
    /// Immutable pair of ints; both fields are set only by the constructor.
    /// </summary>
    public struct IntPair
    {
        public readonly int X;
        public readonly int Y;
        public  IntPair(int newX, int newY)
        {
            this.X = newX;
            this.Y = newY;
        }
    }
    public static class Global
    {
        /// <summary>
        /// One player a gamepad.
        /// </summary>
        public const int MAX_PLAYERS = 4;
        /// <summary>
        /// Seeded once from the clock; the cast keeps the low 32 bits of the tick count, so runs
        /// started at different moments get different sequences.
        /// </summary>
        public static Random RANDOM = new Random((int)DateTime.Now.Ticks);
        /// <summary>
        /// Nine sprites, (21, 23) through (21, 31).
        /// </summary>
        public static Sprite[] BORDER_SPRITES = new Sprite[]
        {
            new Sprite(21, 23), new Sprite(21, 24), new Sprite(21, 25),
            new Sprite(21, 26), new Sprite(21, 27), new Sprite(21, 28),
            new Sprite(21, 29), new Sprite(21, 30), new Sprite(21, 31)
        };
        public static Sprite CURSOR = new Sprite(20, 28);
        public static Sprite UP_ARROW = new Sprite(10, 30);
        public static Sprite DOWN_ARROW = new Sprite(10, 31);
        public static Sprite SWAP_UP_ARROW = new Sprite(17, 19);
        public static Sprite SWAP_DOWN_ARROW = new Sprite(17, 20);
        public static Sprite SWAP_LEFT_ARROW = new Sprite(17, 21);
        public static Sprite SWAP_RIGHT_ARROW = new Sprite(17, 22);
        /// <summary>
        /// Source rectangle for the cursor tile, worked out once; static initializers run in
        /// declaration order, so CURSOR must stay above this line or it would be read before it is
        /// set.
        /// </summary>
        public static Rectangle CURSOR_AREA = new Rectangle(AssetManager.TILE_SIZE * Global.CURSOR.X, AssetManager.TILE_SIZE * Global.CURSOR.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE);
        /// <summary>
        /// Added to every position passed through AdjustedVector2; at its default of zero,
        /// positions come out unchanged.
        /// </summary>
        public static Vector2 DISPLAY_OFFSET = Vector2.Zero;

        /// <summary>
        /// E.g. with DISPLAY_OFFSET at (10, 5), AdjustedVector2(222, 396) gives (232, 401).
        /// </summary>
        public static Vector2 AdjustedVector2(float X, float Y) { return new Vector2(X, Y) + Global.DISPLAY_OFFSET; }
    }
    public static class Constants
    {
        public static float MENU_GLOW_INCREMENT = 0.015f;
        public static float MENU_GLOW_RESET = 1f;
        public static float MENU_GLOW_MIN = 0.25f;

        /// <summary>
        /// Six names in EquipmentPosition order, so a cast EquipmentPosition can index them.
        /// </summary>
        public static string[] EQUIPMENT_NAME = new string[] { "Head", "Body", "Left Arm", "Right Arm", "Feet", "Accessory" };

        /// <summary>
        /// 42 entries, the same count as SKILL_DESCRIPTION; the ten affinity names follow the order
        /// of the Affinity enum.
        /// </summary>
        public static string[] SKILL_NAME = new string[] 
        {
            "Level", "HP", "MP", "ST", "STR", "INT", "DEX", 
            "Affinity: Fire", "Affinity: Dark", "Affinity: Earth", "Affinity: Poison", "Affinity: Water", "Affinity: Ice", "Affinity: Wind", "Affinity: Lightning", "Affinity: Holy", "Affinity: Status",
            "Charm", "Patience", "Craftsmanship", "Courage", "Multitasking", "Concentration",
            "Elementalist", "Observation", "Scholarship", "Appraisal", "Geology", "Survivalist", "Scavenger", "Composure", "Finesse", "Mysticism", "Whimsy", "Alchemy", "Precognition", "Anatomy", "Sorcery", "Endurance", "Conditioning", "Strategist", "Agility",
        };
        /// <summary>
        /// Must keep the same length and order as SKILL_NAME for each description to sit at its
        /// skill's index.
        /// </summary>
        public static string[] SKILL_DESCRIPTION = new string[]
        {
            "Character level", "Character health", "Character magic", "Character stamina", "Character strength", "Character intelligence", "Character dexterity", 
            "Fire magic affinity", "Dark magic affinity", "Earth magic affinity", "Poison magic affinity", "Water magic affinity", "Ice magic affinity", "Wind magic affinity", "Lightning magic affinity", "Holy magic affinity", "Status magic affinity",
            "Lowers trade costs", "Improves forging rolls", "Improves forging score", 
            "Improves leveling", "Improves leveling while farming", "Improves leveling while forging", 
            "Improves spell leveling", "Improves skill leveling",
            "Increases earned SP", "Improves gemstone farming", "Improves material farming", "Improves food farming", "Improves loot farming", "Improves level chain bonus", "Improves skill chain bonus", "Improves magic chain bonus", "Improves imagination", "Improves knowledge of recipes", "Improves knowledge of awards", "Improves health leveling", "Improves magic leveling", "Improves stamina leveling", "Improves strength leveling", "Improves intelligence leveling", "Improves dexterity leveling"
        };
        public static string[] SPELL_DESCRIPTION = new string[]
        {
            "Increases earned AP while forging", "Increases earned AP while forging",
            "Increases earned AP while material farming", "Increases earned AP while material farming",
            "Increases earned AP while food farming", "Increases earned AP while food farming",
            "Increases earned AP while loot farming", "Increases earned AP while loot farming",
            "Increases earned AP while gem farming", "Increases earned AP while gem farming"
        };
        /// <summary>
        /// Five entries in CharacterClass order.
        /// </summary>
        public static string[] CLASS_DESCRIPTION = new string[]
        {
            "Warrior", "Mage", "Fighter", "Trader", "Blacksmith"
        };
        /// <summary>
        /// 20 entries in FarmSubtype order, five per FarmType; FarmSubtype.NONE is -1 and has no
        /// entry here.
        /// </summary>
        public static string[] FARM_DESCRIPTION = new string[]
        {
            "Copper", "Silver", "Gold", "Platinum", "Mythril",
            "Ruby", "Diamond", "Emerald", "Amber", "Amethyst",
            "Meat", "Fish", "Fruit", "Vegetable", "Treats",
            "Weapon", "Armor", "Ingredient", "Item", "Accessory"
        };
        /// <summary>
        /// The same six values as EQUIPMENT_NAME, in EquipmentPosition order.
        /// </summary>
        public static string[] EQUIPMENT_DESCRIPTION = new string[]
        {
            "Head", "Body", "Left Arm", "Right Arm", "Feet", "Accessory"
        };
        /// <summary>
        /// Every AWARD_ table holds 23 entries, one per Awards value below COUNT and in the same
        /// order, since AwardManager indexes them all with (int)Awards.
        /// </summary>
        public static string[] AWARD_NAME = new string[]
        {
            "Flame On", "Heart of Darkness", 
            "Hard Head", "Sick Mind", "Waterlogged", "Cold Shoulder", "Easy Breezy", "Thor Throat", "Light Headed", "High Society", 
            "Spelling Bee", "Clear!", "Chain Gang", "Skillful", "Butterfly Effect", "Ooh, Shiny", "Full House", "Consolation Prize", "Mixmaster", "Pure Imagination",
            "Obsession", "Compulsion", "Disorder"
        };
        public static string[] AWARD_DESCRIPTION = new string[]
        {
            "Learned all fire spells", "Learned all dark spells", 
            "Learned all earth spells", "Learned all poison spells", "Learned all water spells", "Learned all ice spells", "Learned all wind spells", "Learned all lightning spells", "Learned all holy spells", "Learned all status spells", 
            "Learned all spells", "Completely farmed a board", "Completed a chain of 6", "Learned all skills", "Cause a series of 8 cascade matches", "Forge an item with an extra effect", "Have five characters at once", "Mix something useless", "Unlock all recipes", "Invest heavily in whimsy",
            "Reach level 10", "Reach level 50", "Accomplish everything, for now..."
        };
        /// <summary>
        /// Indexes into ItemMap.Items, looked up once when Constants is initialized; UnlockAward
        /// adds the chosen item to the inventory.
        /// </summary>
        public static Item[] AWARD_ITEM = new Item[]
        {
            ItemMap.Items[41], ItemMap.Items[39],
            ItemMap.Items[40], ItemMap.Items[44], ItemMap.Items[42], ItemMap.Items[37], ItemMap.Items[38], ItemMap.Items[43], ItemMap.Items[3], ItemMap.Items[5],
            ItemMap.Items[1], ItemMap.Items[30], ItemMap.Items[31], ItemMap.Items[4], ItemMap.Items[34], ItemMap.Items[33], ItemMap.Items[32], ItemMap.Items[197], ItemMap.Items[6], ItemMap.Items[36],
            ItemMap.Items[35], ItemMap.Items[7], ItemMap.Items[2]
        };
        /// <summary>
        /// Shown as "&lt;text&gt; Earned" when the award unlocks; e.g. index 11, CLEAR, gives "Key
        /// Earned".
        /// </summary>
        public static string[] AWARD_ITEM_TEXT = new string[]
        {
            "Cannon", "Gun",
            "Cannon", "Cannon", "Cannon", "Gun", "Gun", "Cannon", "Book", "Book",
            "Book", "Key", "Key", "Book", "Key", "Key", "Key", "Tube", "Book", "Key",
            "Key", "Book", "Book",
        };
        /// <summary>
        /// Icon used both for the "Award Revealed" notice and for the unlock notice.
        /// </summary>
        public static Sprite[] AWARD_SPRITE = new Sprite[]
        {
            new Sprite(15, 27), new Sprite(15, 27), 
            new Sprite(15, 27), new Sprite(15, 27), new Sprite(15, 27), new Sprite(15, 27), new Sprite(15, 27), new Sprite(15, 27), new Sprite(15, 27), new Sprite(15, 27),
            new Sprite(15, 28), new Sprite(15, 28), new Sprite(15, 29), new Sprite(15, 28), new Sprite(15, 28), new Sprite(15, 27), new Sprite(15, 27), new Sprite(15, 27), new Sprite(15, 29), new Sprite(15, 29),
            new Sprite(15, 30), new Sprite(15, 30), new Sprite(15, 30),

        };

        public static Sprite SAVE_SPRITE = new Sprite(15, 31);
        public static Sprite LOCK_SPRITE = new Sprite(17, 23);
    }
}
