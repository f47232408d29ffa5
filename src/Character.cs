/*
 * Holds one character's state: a 42-entry stat table, six equipment slots, 85 spell-progress
 * entries and 20 farm buffers, plus a name, a class and three long counters. The parameterless
 * constructor fills each table slot with a zero-valued entry in a fixed order, and the class
 * constructor runs it first and then overwrites level and the six core stats with that class's
 * starting values. Every lookup indexes an array by casting a StatType, SpellType or
 * EquipmentPosition to int, so array positions must line up with enum values. Experience and stat
 * increases go through Stat.LevelUp or SpellProgress.LevelUp with this character, and LP grows
 * with each level gained.
 */
namespace OCD
{
    public class Character
    {
        /// <summary>
        /// Indexed by (int)StatType everywhere in this class; slot 0 is the level stat whose Next
        /// and Level drive IncreaseExperience and the LP bonus.
        /// </summary>
        public Stat[] stats;
        /// <summary>
        /// Indexed by (int)EquipmentPosition; a null slot means nothing is equipped there, and the
        /// attack, defense and adjusted-stat loops skip nulls rather than failing on them.
        /// </summary>
        public Equipment[] equippedItems;
        /// <summary>
        /// Indexed by (int)SpellType in IncreaseSpell, so the fill order in the parameterless
        /// constructor decides which entry a SpellType reaches.
        /// </summary>
        public SpellProgress[] spells;
        /// <summary>
        /// One entry per farm subtype, filled in the parameterless constructor; no method in this
        /// class reads or changes them after that.
        /// </summary>
        public FarmBuffer[] buffers;

        public string name;
        public CharacterClass characterClass;
        /// <summary>
        /// SP and AP are only ever set to zero here; LP is the only counter this class increases.
        /// </summary>
        public long SP;
        public long AP;
        /// <summary>
        /// Increased by 50 times the level reached, once for every level gained through
        /// IncreaseExperience or IncreaseStat(LEVEL).
        /// </summary>
        public long LP;

        /// <summary>
        /// Chaining to the parameterless constructor is what creates the arrays; without it the
        /// assignments below would dereference null arrays.
        /// </summary>
        public Character(CharacterClass newClass, string newName)
            : this()
        {
            characterClass = newClass;
            name = newName;
            // Replaces the level-0 entry from the parameterless constructor, so class-built
            // characters start at level 1.
            stats[0] = new Stat(StatType.LEVEL, 1);
            // Each class spreads the same total of 15 points over the six core stats, for example
            // Warrior 4+1+2+5+1+2 and Mage 2+5+2+1+4+1. A class value outside these five cases
            // keeps the zeroed core stats, and every class keeps the zeroed affinity and skill
            // stats.
            switch (characterClass)
            {
                case CharacterClass.WARRIOR:
                    stats[1] = new Stat(StatType.HEALTH, 4);
                    stats[2] = new Stat(StatType.MAGIC, 1);
                    stats[3] = new Stat(StatType.STAMINA, 2);
                    stats[4] = new Stat(StatType.STRENGTH, 5);
                    stats[5] = new Stat(StatType.INTELLIGENCE, 1);
                    stats[6] = new Stat(StatType.DEXTERITY, 2);
                    break;
                case CharacterClass.MAGE:
                    stats[1] = new Stat(StatType.HEALTH, 2);
                    stats[2] = new Stat(StatType.MAGIC, 5);
                    stats[3] = new Stat(StatType.STAMINA, 2);
                    stats[4] = new Stat(StatType.STRENGTH, 1);
                    stats[5] = new Stat(StatType.INTELLIGENCE, 4);
                    stats[6] = new Stat(StatType.DEXTERITY, 1);
                    break;
                case CharacterClass.FIGHTER:
                    stats[1] = new Stat(StatType.HEALTH, 3);
                    stats[2] = new Stat(StatType.MAGIC, 1);
                    stats[3] = new Stat(StatType.STAMINA, 4);
                    stats[4] = new Stat(StatType.STRENGTH, 3);
                    stats[5] = new Stat(StatType.INTELLIGENCE, 1);
                    stats[6] = new Stat(StatType.DEXTERITY, 3);
                    break;
                case CharacterClass.TRADER:
                    stats[1] = new Stat(StatType.HEALTH, 3);
                    stats[2] = new Stat(StatType.MAGIC, 2);
                    stats[3] = new Stat(StatType.STAMINA, 2);
                    stats[4] = new Stat(StatType.STRENGTH, 3);
                    stats[5] = new Stat(StatType.INTELLIGENCE, 3);
                    stats[6] = new Stat(StatType.DEXTERITY, 2);
                    break;
                case CharacterClass.BLACKSMITH:
                    stats[1] = new Stat(StatType.HEALTH, 3);
                    stats[2] = new Stat(StatType.MAGIC, 1);
                    stats[3] = new Stat(StatType.STAMINA, 3);
                    stats[4] = new Stat(StatType.STRENGTH, 4);
                    stats[5] = new Stat(StatType.INTELLIGENCE, 1);
                    stats[6] = new Stat(StatType.DEXTERITY, 3);
                    break;
            }
        }
        /// <summary>
        /// Gives every stat, buffer and spell slot a zero-valued entry so later indexed lookups
        /// find an object; equipment slots stay null and so start empty.
        /// </summary>
        public Character()
        {
            // These lengths must match the number of entries assigned below, or an index would
            // either fall outside the array or be left null.
            stats = new Stat[42];
            equippedItems = new Equipment[6];
            spells = new SpellProgress[85];
            buffers = new FarmBuffer[20];

            name = "Character";
            // Defaults used when no class is given; the class constructor overwrites both.
            characterClass = CharacterClass.WARRIOR;
            SP = 0;
            AP = 0;
            LP = 0;


            // The order of these assignments defines the index mapping: stats[(int)type] only
            // returns the entry of that type if this order matches the StatType enum order.
            stats[0] = new Stat(StatType.LEVEL, 0);
            stats[1] = new Stat(StatType.HEALTH, 0);
            stats[2] = new Stat(StatType.MAGIC, 0);
            stats[3] = new Stat(StatType.STAMINA, 0);
            stats[4] = new Stat(StatType.STRENGTH, 0);
            stats[5] = new Stat(StatType.INTELLIGENCE, 0);
            stats[6] = new Stat(StatType.DEXTERITY, 0);
            stats[7] = new Stat(StatType.AFFINITY_FIRE, 0);
            stats[8] = new Stat(StatType.AFFINITY_DARK, 0);
            stats[9] = new Stat(StatType.AFFINITY_EARTH, 0);
            stats[10] = new Stat(StatType.AFFINITY_POISON, 0);
            stats[11] = new Stat(StatType.AFFINITY_WATER, 0);
            stats[12] = new Stat(StatType.AFFINITY_ICE, 0);
            stats[13] = new Stat(StatType.AFFINITY_WIND, 0);
            stats[14] = new Stat(StatType.AFFINITY_LIGHTNING, 0);
            stats[15] = new Stat(StatType.AFFINITY_HOLY, 0);
            stats[16] = new Stat(StatType.AFFINITY_STATUS, 0);
            stats[17] = new Stat(StatType.CHARM, 0);
            stats[18] = new Stat(StatType.PATIENCE, 0);
            stats[19] = new Stat(StatType.CRAFTSMANSHIP, 0);
            stats[20] = new Stat(StatType.COURAGE, 0);
            stats[21] = new Stat(StatType.MULTITASKING, 0);
            stats[22] = new Stat(StatType.CONCENTRATION, 0);
            stats[23] = new Stat(StatType.ELEMENTALIST, 0);
            stats[24] = new Stat(StatType.OBSERVATION, 0);
            stats[25] = new Stat(StatType.SCHOLARSHIP, 0);
            stats[26] = new Stat(StatType.APPRAISAL, 0);
            stats[27] = new Stat(StatType.GEOLOGY, 0);
            stats[28] = new Stat(StatType.SURVIVALIST, 0);
            stats[29] = new Stat(StatType.SCAVENGER, 0);
            stats[30] = new Stat(StatType.COMPOSURE, 0);
            stats[31] = new Stat(StatType.FINESSE, 0);
            stats[32] = new Stat(StatType.MYSTICISM, 0);
            stats[33] = new Stat(StatType.WHIMSY, 0);
            stats[34] = new Stat(StatType.ALCHEMY, 0);
            stats[35] = new Stat(StatType.PRECOGNITION, 0);
            stats[36] = new Stat(StatType.ANATOMY, 0);
            stats[37] = new Stat(StatType.SORCERY, 0);
            stats[38] = new Stat(StatType.ENDURANCE, 0);
            stats[39] = new Stat(StatType.CONDITIONING, 0);
            stats[40] = new Stat(StatType.STRATEGIST, 0);
            stats[41] = new Stat(StatType.AGILITY, 0);


            // Buffers start at zero in subtype order: materials, then gemstones, food and loot.
            buffers[0] = new FarmBuffer(FarmSubtype.MATERIAL_COPPER, 0);
            buffers[1] = new FarmBuffer(FarmSubtype.MATERIAL_SILVER, 0);
            buffers[2] = new FarmBuffer(FarmSubtype.MATERIAL_GOLD, 0);
            buffers[3] = new FarmBuffer(FarmSubtype.MATERIAL_PLATINUM, 0);
            buffers[4] = new FarmBuffer(FarmSubtype.MATERIAL_MYTHRIL, 0);
            buffers[5] = new FarmBuffer(FarmSubtype.GEMSTONES_RUBY, 0);
            buffers[6] = new FarmBuffer(FarmSubtype.GEMSTONES_DIAMOND, 0);
            buffers[7] = new FarmBuffer(FarmSubtype.GEMSTONES_EMERALD, 0);
            buffers[8] = new FarmBuffer(FarmSubtype.GEMSTONES_AMBER, 0);
            buffers[9] = new FarmBuffer(FarmSubtype.GEMSTONES_AMETHYST, 0);
            buffers[10] = new FarmBuffer(FarmSubtype.FOOD_MEAT, 0);
            buffers[11] = new FarmBuffer(FarmSubtype.FOOD_FISH, 0);
            buffers[12] = new FarmBuffer(FarmSubtype.FOOD_FRUIT, 0);
            buffers[13] = new FarmBuffer(FarmSubtype.FOOD_VEGETABLE, 0);
            buffers[14] = new FarmBuffer(FarmSubtype.FOOD_TREATS, 0);
            buffers[15] = new FarmBuffer(FarmSubtype.LOOT_WEAPON, 0);
            buffers[16] = new FarmBuffer(FarmSubtype.LOOT_ARMOR, 0);
            buffers[17] = new FarmBuffer(FarmSubtype.LOOT_INGREDIENT, 0);
            buffers[18] = new FarmBuffer(FarmSubtype.LOOT_ITEM, 0);
            buffers[19] = new FarmBuffer(FarmSubtype.LOOT_ACCESSORY, 0);

            /*  FIRE SPELLS */
            spells[0] = new SpellProgress(SpellType.FIRE, 0);
            // Spells are grouped by element in blocks of eight or nine, and the comments mark
            // where each group starts.
            spells[1] = new SpellProgress(SpellType.FIRE_BURST, 0);
            spells[2] = new SpellProgress(SpellType.ETERNAL_FLAME, 0);
            spells[3] = new SpellProgress(SpellType.FLAME_PILLAR, 0);
            spells[4] = new SpellProgress(SpellType.BURNING_COMET, 0);
            spells[5] = new SpellProgress(SpellType.FLAME_ERUPTION, 0);
            spells[6] = new SpellProgress(SpellType.FLAMETHROWER, 0);
            spells[7] = new SpellProgress(SpellType.EXPLOSION, 0);
            spells[8] = new SpellProgress(SpellType.FISSION, 0);

            /*  DARK SPELLS */
            spells[9] = new SpellProgress(SpellType.ENVELOP, 0);
            spells[10] = new SpellProgress(SpellType.DARKNESS, 0);
            spells[11] = new SpellProgress(SpellType.VORTEX, 0);
            spells[12] = new SpellProgress(SpellType.DARK_AURA, 0);
            spells[13] = new SpellProgress(SpellType.OBLITERATE, 0);
            spells[14] = new SpellProgress(SpellType.POSSESSION, 0);
            spells[15] = new SpellProgress(SpellType.DEATH, 0);
            spells[16] = new SpellProgress(SpellType.CURSE, 0);
            spells[17] = new SpellProgress(SpellType.SHADOWSTRIKE, 0);

            /*  EARTH SPELLS */
            spells[18] = new SpellProgress(SpellType.UPHEAVAL, 0);
            spells[19] = new SpellProgress(SpellType.EARTHQUAKE, 0);
            spells[20] = new SpellProgress(SpellType.BOULDER, 0);
            spells[21] = new SpellProgress(SpellType.STONE_PALM, 0);
            spells[22] = new SpellProgress(SpellType.STONE_FIST, 0);
            spells[23] = new SpellProgress(SpellType.SUDDEN_IMPACT, 0);
            spells[24] = new SpellProgress(SpellType.ROCK_SLIDE, 0);
            spells[25] = new SpellProgress(SpellType.LUNAR_COLLAPSE, 0);

            /*  POISON SPELLS */
            spells[26] = new SpellProgress(SpellType.POISON_OAK, 0);
            spells[27] = new SpellProgress(SpellType.SLUDGE, 0);
            spells[28] = new SpellProgress(SpellType.BOILS, 0);
            spells[29] = new SpellProgress(SpellType.POISON_TIP, 0);
            spells[30] = new SpellProgress(SpellType.ACID_BALL, 0);
            spells[31] = new SpellProgress(SpellType.CONTAMINATE, 0);
            spells[32] = new SpellProgress(SpellType.INFECT, 0);
            spells[33] = new SpellProgress(SpellType.PLAGUE, 0);

            /*  WATER SPELLS */
            spells[34] = new SpellProgress(SpellType.HYDROSPHERE, 0);
            spells[35] = new SpellProgress(SpellType.SPLASH, 0);
            spells[36] = new SpellProgress(SpellType.TIDAL_WAVE, 0);
            spells[37] = new SpellProgress(SpellType.WATER_PLUME, 0);
            spells[38] = new SpellProgress(SpellType.WATER_SPOUT, 0);
            spells[39] = new SpellProgress(SpellType.SPRAY, 0);
            spells[40] = new SpellProgress(SpellType.DROPLET, 0);
            spells[41] = new SpellProgress(SpellType.EVAPORITION, 0);

            /*  ICE SPELLS */
            spells[42] = new SpellProgress(SpellType.ICE, 0);
            spells[43] = new SpellProgress(SpellType.ICE_CRYSTAL, 0);
            spells[44] = new SpellProgress(SpellType.ICE_SHARDS, 0);
            spells[45] = new SpellProgress(SpellType.SNOWSTORM, 0);
            spells[46] = new SpellProgress(SpellType.FLASH_FREEZE, 0);
            spells[47] = new SpellProgress(SpellType.SOLIDIFY, 0);
            spells[48] = new SpellProgress(SpellType.ICEQUAKE, 0);
            spells[49] = new SpellProgress(SpellType.ABSOLUTE_ZERO, 0);

            /*  WIND SPELLS */
            spells[50] = new SpellProgress(SpellType.SWIRL, 0);
            spells[51] = new SpellProgress(SpellType.FOG, 0);
            spells[52] = new SpellProgress(SpellType.TORNADO, 0);
            spells[53] = new SpellProgress(SpellType.TURBULANCE, 0);
            spells[54] = new SpellProgress(SpellType.WIND_SHEAR, 0);
            spells[55] = new SpellProgress(SpellType.FLIGHT, 0);
            spells[56] = new SpellProgress(SpellType.LAUNCH, 0);
            spells[57] = new SpellProgress(SpellType.SUPERSONIC, 0);

            /*  LIGHTNING SPELLS */
            spells[58] = new SpellProgress(SpellType.SPARK, 0);
            spells[59] = new SpellProgress(SpellType.ELECTROCUTE, 0);
            spells[60] = new SpellProgress(SpellType.LIGHTNING_BOLT, 0);
            spells[61] = new SpellProgress(SpellType.DOUBLE_STRIKE, 0);
            spells[62] = new SpellProgress(SpellType.TRIPLE_STRIKE, 0);
            spells[63] = new SpellProgress(SpellType.ELECTRON_CHARGE, 0);
            spells[64] = new SpellProgress(SpellType.BALL_LIGHTNING, 0);
            spells[65] = new SpellProgress(SpellType.STARBURST, 0);

            /*  HOLY SPELLS */
            spells[66] = new SpellProgress(SpellType.ASCENSION, 0);
            spells[67] = new SpellProgress(SpellType.HEAL, 0);
            spells[68] = new SpellProgress(SpellType.CURE, 0);
            spells[69] = new SpellProgress(SpellType.RESURRECTION, 0);
            spells[70] = new SpellProgress(SpellType.ANGELIC_CHORUS, 0);
            spells[71] = new SpellProgress(SpellType.ANGELIC_SPIRIT, 0);
            spells[72] = new SpellProgress(SpellType.SERAPHIM_PROTECTION, 0);
            spells[73] = new SpellProgress(SpellType.SERAPHIM_RETAILIATION, 0);
            spells[74] = new SpellProgress(SpellType.DIVINE_INTERVENTION, 0);

            /*  STATUS SPELLS */
            spells[75] = new SpellProgress(SpellType.ENFLAME, 0);
            spells[76] = new SpellProgress(SpellType.FROSTBITE, 0);
            spells[77] = new SpellProgress(SpellType.ENVIGORATE, 0);
            spells[78] = new SpellProgress(SpellType.CORRUPT, 0);
            spells[79] = new SpellProgress(SpellType.DECAY, 0);
            spells[80] = new SpellProgress(SpellType.RADIATE, 0);
            spells[81] = new SpellProgress(SpellType.BLOODLUST, 0);
            spells[82] = new SpellProgress(SpellType.ENCASE, 0);
            spells[83] = new SpellProgress(SpellType.SHARPEN, 0);
            spells[84] = new SpellProgress(SpellType.INFUSION, 0);
        }
        /// <summary>
        /// Stores the given arrays as they are, so the character and the caller share them, and
        /// nothing checks their lengths or entries. Name, class, SP, AP and LP keep their field
        /// defaults rather than the values set by the other constructors.
        /// </summary>
        public Character(Stat[] newStats, Equipment[] newEquipment, SpellProgress[] newSpells, FarmBuffer[] newBuffers)
        {
            stats = newStats;
            equippedItems = newEquipment;
            spells = newSpells;
            buffers = newBuffers;
        }

        /// <summary>
        /// Treats stats[0].Next as the experience still needed for the next level. Each pass either
        /// spends all of Next and levels up, or takes the remainder off Next and stops. For
        /// example, with Next at 100, an amount of 30 leaves Next at 70 and no level is gained. A
        /// zero or negative amount changes nothing.
        /// </summary>
        public void IncreaseExperience(long amount)
        {
            while(amount > 0)
            {
                if (amount >= stats[0].Next)
                {
                    // Subtracting before LevelUp keeps the overflow: with Next at 100 and 250
                    // earned, 150 carries into the next pass against whatever Next LevelUp leaves.
                    amount -= stats[0].Next;
                    stats[0].LevelUp(this);
                    // Level is read after LevelUp, so the bonus uses the level just reached;
                    // reaching level 3 in this way adds 150 LP.
                    LP += stats[0].Level * 50;
                }
                else
                {
                    stats[0].Next -= amount;
                    amount = 0;
                }
            }
        }

        /// <summary>
        /// Starts from the stored level and adds the Change of each equipped item whose Effect
        /// targets this stat; empty slots and items without an Effect add nothing. For example, a
        /// base of 5 with items giving +2 and -1 returns 6. The stored level itself is never
        /// changed.
        /// </summary>
        public long GetAdjustedStatLevel(StatType type)
        {
            long adjusted = stats[(int)type].Level;
            for(int x = 0; x < equippedItems.Length; x++)
            {
                // Checking for null before reading Effect keeps empty slots and effect-less items
                // from throwing.
                if (equippedItems[x] != null && equippedItems[x].Effect != null && equippedItems[x].Effect.Stat == type)
                {
                    adjusted += equippedItems[x].Effect.Change;
                }
            }
            return adjusted;
        }
        /// <summary>
        /// Runs LevelUp once per unit of change, so zero or negative change does nothing. Raising
        /// LEVEL here grants the same 50-times-level LP bonus on each step as IncreaseExperience,
        /// but it neither spends nor reads any experience amount.
        /// </summary>
        public void IncreaseStat(StatType name, long change)
        {
            Stat stat = stats[(int)name];
            for (int x = 0; x < change; x++)
            {
                stat.LevelUp(this);
                if (name == StatType.LEVEL)
                {
                    LP += stat.Level * 50;
                }
            }
        }

        /// <summary>
        /// Levels the spell once per unit of change through SpellProgress.LevelUp; unlike
        /// IncreaseStat, no LP is granted here.
        /// </summary>
        public void IncreaseSpell(SpellType name, long change)
        {
            SpellProgress spell = spells[(int)name];
            for (int x = 0; x < change; x++)
            {
                spell.LevelUp(this);
            }
        }

        /// <summary>
        /// Swaps the item in one slot and returns the item that was there, which is null when the
        /// slot was empty. Passing null just empties the slot, so the caller owns the returned item
        /// from then on.
        /// </summary>
        public Equipment ChangeEquipment(EquipmentPosition position, Equipment newEquipment)
        {
            Equipment unequippedArm = equippedItems[(int)position];
            // Clearing first means a null newEquipment leaves the slot empty instead of keeping
            // the old item.
            equippedItems[(int)position] = null;
            if (newEquipment != null)
                equippedItems[(int)position] = newEquipment;
            return unequippedArm;
        }

        /// <summary>
        /// Sums Attack over all six slots, with empty slots counting as zero, so a character with
        /// nothing equipped has attack 0; stats do not take part.
        /// </summary>
        public long GetAttack()
        {
            long attack = 0;
            for (int x = 0; x < equippedItems.Length; x++)
            {
                attack += equippedItems[x] != null ? equippedItems[x].Attack : 0;
            }
            return attack;
        }

        /// <summary>
        /// Same as GetAttack but sums Defense, so for example items with defense 3 and 4 plus four
        /// empty slots give 7.
        /// </summary>
        public long GetDefense()
        {
            long defense = 0;
            for (int x = 0; x < equippedItems.Length; x++)
            {
                defense += equippedItems[x] != null ? equippedItems[x].Defense : 0;
            }
            return defense;
        }

    }
}
