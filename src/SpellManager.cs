/*
 * Builds a static catalogue of spells once per program run. One table maps each SpellType to its
 * Spell record, which holds the type, its affinity, a display name and a Sprite built from two
 * sheet coordinates. A second table maps each affinity to an array that lists that affinity's
 * spells in a set sequence. Both tables are filled inside a static constructor, so the runtime
 * fills them before the first access to either field, and other code reads them as shared global
 * state. The sequence arrays are written apart from the Add calls and follow their own order, so
 * both tables must be edited together whenever a spell is added, removed or moved.
 */
using System;
using System.Collections.Generic;

namespace OCD
{
    /// <summary>
    /// All work happens in the type initializer below, and any exception thrown there makes every
    /// later use of SpellManager fail with TypeInitializationException.
    /// </summary>
    public static class SpellManager
    {
        /// <summary>
        /// In every entry below, the key passed to Add is the same SpellType given to the Spell
        /// constructor, so a spell found here reports its own key. Reading a missing key with the
        /// indexer throws KeyNotFoundException, so TryGetValue suits values that may be absent. The
        /// field is public and writable, so any caller can replace or change the shared table.
        /// </summary>
        public static Dictionary<SpellType, Spell> Spells;
        /// <summary>
        /// Each array filled below lists every spell of its affinity exactly once, except the
        /// HOLY-tagged NONE entry, which no array lists. Array order differs from Add order, so
        /// these arrays, not enumeration of Spells, give the sequence.
        /// </summary>
        public static Dictionary<Affinity, SpellType[]> Order;

        /// <summary>
        /// Runs once, before the first use of either field. Entries are added one affinity at a
        /// time: the group's Spells entries first, then its Order array.
        /// </summary>
        static SpellManager()
        {
            // Both dictionaries must exist before the Adds below. Dictionary.Add throws
            // ArgumentException on a duplicate key, so listing a SpellType or an affinity twice
            // stops the initializer instead of overwriting the earlier entry.
            Spells = new Dictionary<SpellType,Spell>();
            // Affinities never given an array below have no key here, so Order[affinity] throws
            // for them. The NONE entry that follows takes the sprite cell at SHEET_HEIGHT - 1,
            // SHEET_WIDTH - 1, pairing the first coordinate with height and the second with width.
            // It is filed under HOLY yet kept out of the HOLY order array.
            Order = new Dictionary<Affinity, SpellType[]>();

            // PLACEHOLDER
            Spells.Add(SpellType.NONE, new Spell(SpellType.NONE, Affinity.HOLY, "Mystery Spell", new Sprite(AssetManager.SHEET_HEIGHT - 1, AssetManager.SHEET_WIDTH - 1)));

            // FIRE
            Spells.Add(SpellType.FIRE, new Spell(SpellType.FIRE, Affinity.FIRE, "Fire", new Sprite(18, 0)));
            // Sprite coordinates in this group step the second value by one per spell, from 18,0
            // through 18,7. Fission, the last FIRE spell, moves to a first coordinate of 20.
            Spells.Add(SpellType.FIRE_BURST, new Spell(SpellType.FIRE_BURST, Affinity.FIRE, "Fire Burst", new Sprite(18, 1)));
            Spells.Add(SpellType.ETERNAL_FLAME, new Spell(SpellType.ETERNAL_FLAME, Affinity.FIRE, "Eternal Flame", new Sprite(18, 2)));
            Spells.Add(SpellType.FLAME_PILLAR, new Spell(SpellType.FLAME_PILLAR, Affinity.FIRE, "Flame Pillar", new Sprite(18, 3)));
            Spells.Add(SpellType.BURNING_COMET, new Spell(SpellType.BURNING_COMET, Affinity.FIRE, "Burning Comet", new Sprite(18, 4)));
            Spells.Add(SpellType.FLAME_ERUPTION, new Spell(SpellType.FLAME_ERUPTION, Affinity.FIRE, "Flame Eruption", new Sprite(18, 5)));
            Spells.Add(SpellType.FLAMETHROWER, new Spell(SpellType.FLAMETHROWER, Affinity.FIRE, "Flamethrower", new Sprite(18, 6)));
            Spells.Add(SpellType.EXPLOSION, new Spell(SpellType.EXPLOSION, Affinity.FIRE, "Explosion", new Sprite(18, 7)));
            Spells.Add(SpellType.FISSION, new Spell(SpellType.FISSION, Affinity.FIRE, "Fission", new Sprite(20, 1)));
            // Flamethrower, added seventh, sits fourth here, after Eternal Flame and before Flame
            // Pillar. All nine FIRE spells appear once, and Fission closes the array.
            Order.Add(Affinity.FIRE, new SpellType[] { SpellType.FIRE, SpellType.FIRE_BURST, SpellType.ETERNAL_FLAME, SpellType.FLAMETHROWER, SpellType.FLAME_PILLAR, SpellType.BURNING_COMET, SpellType.FLAME_ERUPTION, SpellType.EXPLOSION, SpellType.FISSION });

            // DARK
            Spells.Add(SpellType.ENVELOP, new Spell(SpellType.ENVELOP, Affinity.DARK, "Envelop", new Sprite(18, 15)));
            Spells.Add(SpellType.DARKNESS, new Spell(SpellType.DARKNESS, Affinity.DARK, "Darkness", new Sprite(18, 16)));
            Spells.Add(SpellType.VORTEX, new Spell(SpellType.VORTEX, Affinity.DARK, "Vortex", new Sprite(18, 17)));
            Spells.Add(SpellType.DARK_AURA, new Spell(SpellType.DARK_AURA, Affinity.DARK, "Dark Aura", new Sprite(18, 18)));
            Spells.Add(SpellType.OBLITERATE, new Spell(SpellType.OBLITERATE, Affinity.DARK, "Obliterate", new Sprite(18, 19)));
            Spells.Add(SpellType.POSSESSION, new Spell(SpellType.POSSESSION, Affinity.DARK, "Possession", new Sprite(18, 20)));
            Spells.Add(SpellType.DEATH, new Spell(SpellType.DEATH, Affinity.DARK, "Death", new Sprite(20, 20)));
            Spells.Add(SpellType.CURSE, new Spell(SpellType.CURSE, Affinity.DARK, "Curse", new Sprite(20, 17)));
            Spells.Add(SpellType.SHADOWSTRIKE, new Spell(SpellType.SHADOWSTRIKE, Affinity.DARK, "Shadowstrike", new Sprite(20, 18)));
            // Nine DARK spells. Darkness, added second, leads the array ahead of Envelop, and
            // Death, with its sprite at 20,20, is last.
            Order.Add(Affinity.DARK, new SpellType[] { SpellType.DARKNESS, SpellType.ENVELOP, SpellType.DARK_AURA, SpellType.VORTEX, SpellType.SHADOWSTRIKE, SpellType.CURSE, SpellType.POSSESSION, SpellType.OBLITERATE, SpellType.DEATH });

            // EARTH
            Spells.Add(SpellType.UPHEAVAL, new Spell(SpellType.UPHEAVAL, Affinity.EARTH, "Upheaval", new Sprite(18, 8)));
            Spells.Add(SpellType.EARTHQUAKE, new Spell(SpellType.EARTHQUAKE, Affinity.EARTH, "Earthquake", new Sprite(18, 9)));
            Spells.Add(SpellType.BOULDER, new Spell(SpellType.BOULDER, Affinity.EARTH, "Boulder", new Sprite(18, 10)));
            Spells.Add(SpellType.STONE_PALM, new Spell(SpellType.STONE_PALM, Affinity.EARTH, "Stone Palm", new Sprite(18, 11)));
            Spells.Add(SpellType.STONE_FIST, new Spell(SpellType.STONE_FIST, Affinity.EARTH, "Stone Fist", new Sprite(18, 12)));
            Spells.Add(SpellType.SUDDEN_IMPACT, new Spell(SpellType.SUDDEN_IMPACT, Affinity.EARTH, "Sudden Impact", new Sprite(18, 13)));
            Spells.Add(SpellType.ROCK_SLIDE, new Spell(SpellType.ROCK_SLIDE, Affinity.EARTH, "Rock Slide", new Sprite(18, 14)));
            Spells.Add(SpellType.LUNAR_COLLAPSE, new Spell(SpellType.LUNAR_COLLAPSE, Affinity.EARTH, "Lunar Collapse", new Sprite(20, 2)));
            // Eight EARTH spells. Earthquake, added second, moves to seventh, just before Lunar
            // Collapse.
            Order.Add(Affinity.EARTH, new SpellType[] { SpellType.UPHEAVAL, SpellType.BOULDER, SpellType.STONE_FIST, SpellType.ROCK_SLIDE, SpellType.STONE_PALM, SpellType.SUDDEN_IMPACT, SpellType.EARTHQUAKE, SpellType.LUNAR_COLLAPSE });

            // POISON
            Spells.Add(SpellType.POISON_OAK, new Spell(SpellType.POISON_OAK, Affinity.POISON, "Poison Oak", new Sprite(19, 25)));
            Spells.Add(SpellType.SLUDGE, new Spell(SpellType.SLUDGE, Affinity.POISON, "Sludge", new Sprite(19, 26)));
            Spells.Add(SpellType.BOILS, new Spell(SpellType.BOILS, Affinity.POISON, "Boils", new Sprite(19, 27)));
            Spells.Add(SpellType.POISON_TIP, new Spell(SpellType.POISON_TIP, Affinity.POISON, "Poison Tip", new Sprite(19, 28)));
            Spells.Add(SpellType.ACID_BALL, new Spell(SpellType.ACID_BALL, Affinity.POISON, "Acid Ball", new Sprite(19, 29)));
            Spells.Add(SpellType.CONTAMINATE, new Spell(SpellType.CONTAMINATE, Affinity.POISON, "Contaminate", new Sprite(19, 30)));
            Spells.Add(SpellType.INFECT, new Spell(SpellType.INFECT, Affinity.POISON, "Infect", new Sprite(19, 31)));
            Spells.Add(SpellType.PLAGUE, new Spell(SpellType.PLAGUE, Affinity.POISON, "Plague", new Sprite(20, 19)));
            // Eight POISON spells. Sludge, added second, is fourth here, Boils moves up to second,
            // and Plague closes the array.
            Order.Add(Affinity.POISON, new SpellType[] { SpellType.POISON_OAK, SpellType.BOILS, SpellType.POISON_TIP, SpellType.SLUDGE, SpellType.INFECT, SpellType.ACID_BALL, SpellType.CONTAMINATE, SpellType.PLAGUE });

            // WATER
            Spells.Add(SpellType.HYDROSPHERE, new Spell(SpellType.HYDROSPHERE, Affinity.WATER, "Hydrosphere", new Sprite(18, 22)));
            Spells.Add(SpellType.SPLASH, new Spell(SpellType.SPLASH, Affinity.WATER, "Splash", new Sprite(18, 23)));
            Spells.Add(SpellType.TIDAL_WAVE, new Spell(SpellType.TIDAL_WAVE, Affinity.WATER, "Tidal Wave", new Sprite(18, 24)));
            Spells.Add(SpellType.WATER_PLUME, new Spell(SpellType.WATER_PLUME, Affinity.WATER, "Water Plume", new Sprite(18, 25)));
            Spells.Add(SpellType.WATER_SPOUT, new Spell(SpellType.WATER_SPOUT, Affinity.WATER, "Water Spout", new Sprite(18, 26)));
            Spells.Add(SpellType.SPRAY, new Spell(SpellType.SPRAY, Affinity.WATER, "Spray", new Sprite(18, 27)));
            Spells.Add(SpellType.DROPLET, new Spell(SpellType.DROPLET, Affinity.WATER, "Droplet", new Sprite(18, 28)));
            Spells.Add(SpellType.EVAPORITION, new Spell(SpellType.EVAPORITION, Affinity.WATER, "Evaporition", new Sprite(20, 5)));
            // Splash and Hydrosphere swap places relative to their Add order. Tidal Wave, added
            // third, is seventh, just before Evaporition.
            Order.Add(Affinity.WATER, new SpellType[] { SpellType.SPLASH, SpellType.HYDROSPHERE, SpellType.WATER_PLUME, SpellType.SPRAY, SpellType.DROPLET, SpellType.WATER_SPOUT, SpellType.TIDAL_WAVE, SpellType.EVAPORITION });

            // ICE
            Spells.Add(SpellType.ICE, new Spell(SpellType.ICE, Affinity.ICE, "Ice", new Sprite(19, 18)));
            Spells.Add(SpellType.ICE_CRYSTAL, new Spell(SpellType.ICE_CRYSTAL, Affinity.ICE, "Ice Crystal", new Sprite(19, 19)));
            Spells.Add(SpellType.ICE_SHARDS, new Spell(SpellType.ICE_SHARDS, Affinity.ICE, "Ice Shards", new Sprite(19, 20)));
            Spells.Add(SpellType.SNOWSTORM, new Spell(SpellType.SNOWSTORM, Affinity.ICE, "Snowstorm", new Sprite(19, 21)));
            Spells.Add(SpellType.FLASH_FREEZE, new Spell(SpellType.FLASH_FREEZE, Affinity.ICE, "Flash Freeze", new Sprite(19, 22)));
            Spells.Add(SpellType.SOLIDIFY, new Spell(SpellType.SOLIDIFY, Affinity.ICE, "Solidify", new Sprite(19, 23)));
            Spells.Add(SpellType.ICEQUAKE, new Spell(SpellType.ICEQUAKE, Affinity.ICE, "Icequake", new Sprite(19, 24)));
            Spells.Add(SpellType.ABSOLUTE_ZERO, new Spell(SpellType.ABSOLUTE_ZERO, Affinity.ICE, "Absolute Zero", new Sprite(20, 4)));
            // Solidify and Flash Freeze come right after Ice Crystal here, ahead of Ice Shards and
            // Snowstorm, which were added before them.
            Order.Add(Affinity.ICE, new SpellType[] { SpellType.ICE, SpellType.ICE_CRYSTAL, SpellType.SOLIDIFY, SpellType.FLASH_FREEZE, SpellType.ICE_SHARDS, SpellType.SNOWSTORM, SpellType.ICEQUAKE, SpellType.ABSOLUTE_ZERO });

            // WIND
            Spells.Add(SpellType.SWIRL, new Spell(SpellType.SWIRL, Affinity.WIND, "Swirl", new Sprite(18, 29)));
            Spells.Add(SpellType.FOG, new Spell(SpellType.FOG, Affinity.WIND, "Fog", new Sprite(18, 30)));
            Spells.Add(SpellType.TORNADO, new Spell(SpellType.TORNADO, Affinity.WIND, "Tornado", new Sprite(18, 31)));
            Spells.Add(SpellType.TURBULANCE, new Spell(SpellType.TURBULANCE, Affinity.WIND, "Turbulance", new Sprite(19, 0)));
            Spells.Add(SpellType.WIND_SHEAR, new Spell(SpellType.WIND_SHEAR, Affinity.WIND, "Wind Shear", new Sprite(19, 1)));
            Spells.Add(SpellType.FLIGHT, new Spell(SpellType.FLIGHT, Affinity.WIND, "Flight", new Sprite(19, 2)));
            Spells.Add(SpellType.LAUNCH, new Spell(SpellType.LAUNCH, Affinity.WIND, "Launch", new Sprite(19, 3)));
            Spells.Add(SpellType.SUPERSONIC, new Spell(SpellType.SUPERSONIC, Affinity.WIND, "Supersonic", new Sprite(20, 6)));
            // Fog, added second, is fourth, and Tornado, added third, is seventh, just before
            // Supersonic.
            Order.Add(Affinity.WIND, new SpellType[] { SpellType.SWIRL, SpellType.WIND_SHEAR, SpellType.FLIGHT, SpellType.FOG, SpellType.TURBULANCE, SpellType.LAUNCH, SpellType.TORNADO, SpellType.SUPERSONIC });

            // LIGHTNING
            Spells.Add(SpellType.SPARK, new Spell(SpellType.SPARK, Affinity.LIGHTNING, "Spark", new Sprite(19, 11)));
            Spells.Add(SpellType.ELECTROCUTE, new Spell(SpellType.ELECTROCUTE, Affinity.LIGHTNING, "Electrocute", new Sprite(19, 12)));
            Spells.Add(SpellType.LIGHTNING_BOLT, new Spell(SpellType.LIGHTNING_BOLT, Affinity.LIGHTNING, "Lightning Bolt", new Sprite(19, 13)));
            Spells.Add(SpellType.DOUBLE_STRIKE, new Spell(SpellType.DOUBLE_STRIKE, Affinity.LIGHTNING, "Double Strike", new Sprite(19, 14)));
            Spells.Add(SpellType.TRIPLE_STRIKE, new Spell(SpellType.TRIPLE_STRIKE, Affinity.LIGHTNING, "Triple Strike", new Sprite(19, 15)));
            Spells.Add(SpellType.ELECTRON_CHARGE, new Spell(SpellType.ELECTRON_CHARGE, Affinity.LIGHTNING, "Electron Charge", new Sprite(19, 16)));
            Spells.Add(SpellType.BALL_LIGHTNING, new Spell(SpellType.BALL_LIGHTNING, Affinity.LIGHTNING, "Ball Lightning", new Sprite(19, 17)));
            Spells.Add(SpellType.STARBURST, new Spell(SpellType.STARBURST, Affinity.LIGHTNING, "Starburst", new Sprite(20, 0)));
            // Electrocute, added second, is fourth here, after Lightning Bolt and Double Strike.
            // Triple Strike follows Electron Charge.
            Order.Add(Affinity.LIGHTNING, new SpellType[] { SpellType.SPARK, SpellType.LIGHTNING_BOLT, SpellType.DOUBLE_STRIKE, SpellType.ELECTROCUTE, SpellType.ELECTRON_CHARGE, SpellType.TRIPLE_STRIKE, SpellType.BALL_LIGHTNING, SpellType.STARBURST });

            // HOLY
            Spells.Add(SpellType.ASCENSION, new Spell(SpellType.ASCENSION, Affinity.HOLY, "Ascension", new Sprite(18, 21)));
            Spells.Add(SpellType.HEAL, new Spell(SpellType.HEAL, Affinity.HOLY, "Heal", new Sprite(19, 4)));
            Spells.Add(SpellType.CURE, new Spell(SpellType.CURE, Affinity.HOLY, "Cure", new Sprite(19, 5)));
            Spells.Add(SpellType.RESURRECTION, new Spell(SpellType.RESURRECTION, Affinity.HOLY, "Resurrection", new Sprite(19, 6)));
            Spells.Add(SpellType.ANGELIC_CHORUS, new Spell(SpellType.ANGELIC_CHORUS, Affinity.HOLY, "Angelic Chorus", new Sprite(19, 7)));
            Spells.Add(SpellType.ANGELIC_SPIRIT, new Spell(SpellType.ANGELIC_SPIRIT, Affinity.HOLY, "Angelic Spirit", new Sprite(19, 8)));
            Spells.Add(SpellType.SERAPHIM_PROTECTION, new Spell(SpellType.SERAPHIM_PROTECTION, Affinity.HOLY, "Seraphim Protection", new Sprite(19, 9)));
            Spells.Add(SpellType.SERAPHIM_RETAILIATION, new Spell(SpellType.SERAPHIM_RETAILIATION, Affinity.HOLY, "Seraphim Retaliation", new Sprite(19, 10)));
            Spells.Add(SpellType.DIVINE_INTERVENTION, new Spell(SpellType.DIVINE_INTERVENTION, Affinity.HOLY, "Divine Intervention", new Sprite(20, 3)));
            // Nine HOLY spells. NONE, though built with Affinity.HOLY, is left out, so walking
            // this array never yields it. Ascension, added first, is eighth here.
            Order.Add(Affinity.HOLY, new SpellType[] { SpellType.CURE, SpellType.ANGELIC_CHORUS, SpellType.HEAL, SpellType.SERAPHIM_PROTECTION, SpellType.ANGELIC_SPIRIT, SpellType.RESURRECTION, SpellType.SERAPHIM_RETAILIATION, SpellType.ASCENSION, SpellType.DIVINE_INTERVENTION });

            // STATUS
            Spells.Add(SpellType.ENFLAME, new Spell(SpellType.ENFLAME, Affinity.STATUS, "Enflame", new Sprite(20, 7)));
            // Enflame, just above, and the rest of the STATUS group use first coordinate 20 with
            // second coordinates 7 through 16. With the other groups' entries at 20,0 to 20,6 and
            // 20,17 to 20,20, each cell from 20,0 to 20,20 belongs to exactly one spell.
            Spells.Add(SpellType.FROSTBITE, new Spell(SpellType.FROSTBITE, Affinity.STATUS, "Frostbite", new Sprite(20, 8)));
            Spells.Add(SpellType.ENVIGORATE, new Spell(SpellType.ENVIGORATE, Affinity.STATUS, "Envigorate", new Sprite(20, 9)));
            Spells.Add(SpellType.CORRUPT, new Spell(SpellType.CORRUPT, Affinity.STATUS, "Corrupt", new Sprite(20, 10)));
            Spells.Add(SpellType.DECAY, new Spell(SpellType.DECAY, Affinity.STATUS, "Decay", new Sprite(20, 11)));
            Spells.Add(SpellType.RADIATE, new Spell(SpellType.RADIATE, Affinity.STATUS, "Radiate", new Sprite(20, 12)));
            Spells.Add(SpellType.BLOODLUST, new Spell(SpellType.BLOODLUST, Affinity.STATUS, "Bloodlust", new Sprite(20, 13)));
            Spells.Add(SpellType.ENCASE, new Spell(SpellType.ENCASE, Affinity.STATUS, "Encase", new Sprite(20, 14)));
            Spells.Add(SpellType.SHARPEN, new Spell(SpellType.SHARPEN, Affinity.STATUS, "Sharpen", new Sprite(20, 15)));
            Spells.Add(SpellType.INFUSION, new Spell(SpellType.INFUSION, Affinity.STATUS, "Infusion", new Sprite(20, 16)));
            // Ten STATUS spells, the largest group. Sharpen, added ninth, is third here, and
            // Decay, added fifth, is ninth, just before Infusion.
            Order.Add(Affinity.STATUS, new SpellType[] {
                SpellType.ENFLAME, SpellType.FROSTBITE, SpellType.SHARPEN, 
                SpellType.ENVIGORATE, SpellType.CORRUPT, SpellType.RADIATE, 
                SpellType.BLOODLUST, SpellType.ENCASE, SpellType.DECAY, SpellType.INFUSION });
        }
    }
}
