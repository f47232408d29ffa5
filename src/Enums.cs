/*
 * Declares the game's enums. Several serve as array indexes or are cast from plain ints elsewhere,
 * so their order and member counts are part of how other code works. Awards, Affinity, Sound and
 * Music line up with tables and name lists by position, and EquipmentType and BorderType build
 * combined members with bitwise OR.
 */
using System;

namespace OCD
{
    /// <summary>
    /// Ten elements, in the same order as the affinity entries of SKILL_NAME and the first ten
    /// Awards.
    /// </summary>
    public enum Affinity
    {
        FIRE,
        DARK,
        EARTH,
        POISON,
        WATER,
        ICE,
        WIND,
        LIGHTNING,
        HOLY,
        STATUS
    }
    /// <summary>
    /// Order must match every AWARD_ table in Constants; FLAME_ON through HIGH_SOCIETY follow
    /// Affinity order, so e.g. (int)Affinity.ICE and (int)Awards.COLD_SHOULDER are both 5.
    /// </summary>
    public enum Awards
    {
        FLAME_ON,
        HEART_OF_DARKNESS,
        HARD_HEAD, SICK_MIND, WATERLOGGED, COLD_SHOULDER, EASY_BREEZY, THOR_THROAT, LIGHT_HEADED, HIGH_SOCIETY,
        SPELLING_BEE, CLEAR, CHAIN_GANG, SKILLFUL, BUTTERFLY, SHINY, FULL_HOUSE, CONSOLATION, MIXMASTER, IMAGINATION,
        OBSESSION, COMPULSION, DISORDER,
        /// <summary>
        /// Not an award; its value, 23, is the number of awards before it.
        /// </summary>
        COUNT
    }
    public enum BorderColor
    {
        RED, GREEN, BLUE, YELLOW, MAGENTA, CYAN, WHITE, BLACK, EMPTY
    }
    /// <summary>
    /// Combined members are bitwise ORs of the side bits, e.g. TOP_RIGHT is 1 | 2 = 3 and ALL is
    /// 15.
    /// </summary>
    public enum BorderType
    {
        NONE = 0,
        TOP = 0x1,
        RIGHT = 0x2,
        BOTTOM = 0x4,
        LEFT = 0x8,
        CORNER_TOP_LEFT = 0x16,
        CORNER_TOP_RIGHT = 0x32,
        CORNER_BOTTOM_RIGHT = 0x64,
        CORNER_BOTTOM_LEFT = 0x128,
        TOP_RIGHT = BorderType.TOP | BorderType.RIGHT,
        RIGHT_BOTTOM = BorderType.RIGHT | BorderType.BOTTOM,
        BOTTOM_LEFT = BorderType.BOTTOM | BorderType.LEFT,
        LEFT_TOP = BorderType.LEFT | BorderType.TOP,
        TOP_BOTTOM = BorderType.TOP | BorderType.BOTTOM,
        LEFT_RIGHT = BorderType.LEFT | BorderType.RIGHT,
        TOP_RIGHT_BOTTOM = BorderType.TOP | BorderType.RIGHT | BorderType.BOTTOM,
        RIGHT_BOTTOM_LEFT = BorderType.RIGHT | BorderType.BOTTOM | BorderType.LEFT,
        BOTTOM_LEFT_TOP = BorderType.BOTTOM | BorderType.LEFT | BorderType.TOP,
        LEFT_TOP_RIGHT = BorderType.LEFT | BorderType.TOP | BorderType.RIGHT,
        ALL = BorderType.TOP | BorderType.RIGHT | BorderType.BOTTOM | BorderType.LEFT
    }
    public enum ButtonType
    {
        A, B, X, Y, LT, RT, LB, RB
    }
    public enum CharacterClass
    {
        WARRIOR,
        MAGE,
        FIGHTER,
        TRADER,
        BLACKSMITH
    }
    /// <summary>
    /// NONE is 0, the default value of an unset Direction.
    /// </summary>
    public enum Direction
    {   
        NONE, UP, DOWN, LEFT, RIGHT
    }
    /// <summary>
    /// Same order as EQUIPMENT_NAME and EQUIPMENT_DESCRIPTION.
    /// </summary>
    public enum EquipmentPosition
    {
        HEAD,
        BODY,
        LEFT_ARM,
        RIGHT_ARM,
        FEET,
        ACCESSORY
    }
    /// <summary>
    /// Each basic type is its own bit, 0 to 22, so one value can hold several types and a mask
    /// tests membership with &amp;.
    /// </summary>
    [Flags]
    public enum EquipmentType
    {
        WEAPON_SWORD    = 1 << 0,
        WEAPON_KNIFE    = 1 << 1,
        WEAPON_PUSHKNIFE= 1 << 2,
        WEAPON_AXE      = 1 << 3,
        WEAPON_MACE     = 1 << 4,
        WEAPON_FLAIL    = 1 << 5,
        WEAPON_POLE     = 1 << 6,
        WEAPON_BOW      = 1 << 7,
        WEAPON_ARROW    = 1 << 8,
        WEAPON_GAUNTLET = 1 << 9,
        WEAPON_STAFF    = 1 << 10,
        WEAPON_THROWING = 1 << 11,
        ARMOR_CLOTH     = 1 << 12,
        ARMOR_BODY      = 1 << 13,
        ARMOR_HAT       = 1 << 14,
        ARMOR_HELMET    = 1 << 15,
        ARMOR_GLOVES    = 1 << 16,
        ARMOR_SHIELD    = 1 << 17,
        ARMOR_BOOTS     = 1 << 18,
        ACCESSORY_EARRING  = 1 << 19,
        ACCESSORY_MEDAL    = 1 << 20,
        ACCESSORY_RING     = 1 << 21,
        ACCESSORY_NECKLACE = 1 << 22,
        ANY_WEAPON      = WEAPON_SWORD | WEAPON_KNIFE | WEAPON_PUSHKNIFE | WEAPON_AXE | WEAPON_MACE | WEAPON_FLAIL | WEAPON_POLE | WEAPON_BOW | WEAPON_ARROW | WEAPON_GAUNTLET | WEAPON_STAFF | WEAPON_THROWING,
        ANY_ACCESSORY   = ACCESSORY_EARRING | ACCESSORY_MEDAL | ACCESSORY_RING | ACCESSORY_NECKLACE,
        /// <summary>
        /// ANY_ARMOR also includes every accessory bit, so an accessory passes both ANY_ARMOR and
        /// ANY_ACCESSORY tests; e.g. ACCESSORY_RING &amp; ANY_ARMOR is nonzero.
        /// </summary>
        ANY_ARMOR       = ARMOR_CLOTH | ARMOR_BODY | ARMOR_HAT | ARMOR_HELMET | ARMOR_GLOVES | ARMOR_SHIELD | ARMOR_BOOTS | ANY_ACCESSORY,
        /// <summary>
        /// Covers all 23 bits, 0 to 22; the accessory bits are already in ANY_ARMOR.
        /// </summary>
        ANY_EQUIPMENT   = ANY_WEAPON | ANY_ACCESSORY | ANY_ARMOR
    }
    /// <summary>
    /// Twenty subtypes, five per FarmType and in FarmType order, so (int)subtype / 5 gives the
    /// FarmType; e.g. FOOD_FISH is 11, and 11 / 5 = 2, FOOD. The order also matches
    /// FARM_DESCRIPTION.
    /// </summary>
    public enum FarmSubtype
    {
        MATERIAL_COPPER,
        MATERIAL_SILVER,
        MATERIAL_GOLD,
        MATERIAL_PLATINUM,
        MATERIAL_MYTHRIL,
        GEMSTONES_RUBY,
        GEMSTONES_DIAMOND,
        GEMSTONES_EMERALD,
        GEMSTONES_AMBER,
        GEMSTONES_AMETHYST,
        FOOD_MEAT,
        FOOD_FISH,
        FOOD_FRUIT,
        FOOD_VEGETABLE,
        FOOD_TREATS,
        LOOT_WEAPON,
        LOOT_ARMOR,
        LOOT_INGREDIENT,
        LOOT_ITEM,
        LOOT_ACCESSORY,
        /// <summary>
        /// -1 keeps NONE out of the 0 to 19 range, so it must be checked for before indexing
        /// FARM_DESCRIPTION.
        /// </summary>
        NONE = -1 
    }
    
    public enum FarmType
    {
        MATERIAL,
        GEMS,
        FOOD,
        LOOT
    }
    public enum FontType
    {
        MENU_10,
        MENU_12
    }
    public enum GrindSquareType
    {
        NONE,
        LEVEL_ATTACK,
        LEVEL_DEFENSE,
        LEVEL_MAGIC,
        LEVEL_SKILL,
        LEVEL_ITEM,
        SKILL_PHYSICAL,
        SKILL_MENTAL,
        SKILL_BODY,
        SKILL_SPEED,
        SKILL_OTHER,
        MAGIC_FIRE,
        MAGIC_EARTH,
        MAGIC_WATER,
        MAGIC_WIND,
        MAGIC_POISON
    }
    public enum GrindType
    {
        LEVEL,
        SKILL,
        MAGIC        
    }
    public enum ItemType
    {
        ITEM,
        EQUIPMENT,
        COMPONENT,
        INGREDIENT
    }
    public enum Movement
    {
        NONE,
        SWAPPING,
        BAD_SWAP,
        SWAP_BACK,
        FALLING
    }
    /// <summary>
    /// SoundTestState casts its theme index to Music, so its seven names follow this order.
    /// </summary>
    public enum Music
    {
        MAIN, GRIND, FARM, FORGE, MIX, TRADE, TITLE
    }
    /// <summary>
    /// 29 members; SoundTestState casts its index straight to Sound, so its name list follows this
    /// order.
    /// </summary>
    public enum Sound
    {
        STAMP, MENU_CHANGE, MENU_SELECT, MENU_CANCEL, PAGE_SWAP, SAVE, LEVEL_UP, ERROR,
        GRIND_MOVE, GRIND_CANCEL_CHAIN, GRIND_SELECT, GRIND_SWAP, GRIND_MATCH, GRIND_DONE, GRIND_CLEAR,
        FARM_MOVE, FARM_POP, FARM_CLEAR, FARM_DONE,
        TRADE_PURCHASE, FORGE_ROLL, FORGE_ROLL_ALL, FORGE_DONE,
        AWARD_UNHIDDEN, AWARD_UNLOCKED, CHARACTER_DELETE,
        DISCARD, MIX_DONE, UNEQUIP
    }
    /// <summary>
    /// Recipes are items 189 to 230, indexed from 0 (MixMap.INDEX_OFFSET).
    /// </summary>
    public enum RecipeType
    {
        COUNT = 42
    }
    /// <summary>
    /// NONE is -1, so FIRE starts the spell values at 0.
    /// </summary>
    public enum SpellType
    {
        NONE = -1,
        FIRE = 0, FIRE_BURST, ETERNAL_FLAME, FLAME_PILLAR, BURNING_COMET, FLAME_ERUPTION, FLAMETHROWER, EXPLOSION, FISSION, ENVELOP,
        DARKNESS, VORTEX, DARK_AURA, OBLITERATE, POSSESSION, DEATH, CURSE, SHADOWSTRIKE,
        UPHEAVAL, EARTHQUAKE, BOULDER, STONE_PALM, STONE_FIST, SUDDEN_IMPACT, ROCK_SLIDE, LUNAR_COLLAPSE,
        POISON_OAK, SLUDGE, BOILS, POISON_TIP, ACID_BALL, CONTAMINATE, INFECT, PLAGUE,
        HYDROSPHERE, SPLASH, TIDAL_WAVE, WATER_PLUME, WATER_SPOUT, SPRAY, DROPLET, EVAPORITION,
        ICE, ICE_CRYSTAL, ICE_SHARDS, SNOWSTORM, FLASH_FREEZE, SOLIDIFY, ICEQUAKE, ABSOLUTE_ZERO,
        SWIRL, FOG, TORNADO, TURBULANCE, WIND_SHEAR, FLIGHT, LAUNCH, SUPERSONIC,
        SPARK, ELECTROCUTE, LIGHTNING_BOLT, DOUBLE_STRIKE, TRIPLE_STRIKE, ELECTRON_CHARGE, BALL_LIGHTNING, STARBURST,
        ASCENSION, HEAL, CURE, RESURRECTION, ANGELIC_CHORUS, ANGELIC_SPIRIT, SERAPHIM_PROTECTION, SERAPHIM_RETAILIATION, DIVINE_INTERVENTION,
        ENFLAME, FROSTBITE, ENVIGORATE, CORRUPT, DECAY, RADIATE, BLOODLUST, ENCASE, SHARPEN, INFUSION
    }
}
