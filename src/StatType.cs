/*
 * Lists the kinds of character stats, running from level and the core pools through elemental
 * affinities to skill-like traits.
 */
namespace OCD
{
    public enum StatType
    {
        LEVEL,
        HEALTH, MAGIC, STAMINA,
        STRENGTH, INTELLIGENCE, DEXTERITY,
        AFFINITY_FIRE, AFFINITY_DARK, AFFINITY_EARTH, AFFINITY_POISON,
        AFFINITY_WATER, AFFINITY_ICE, AFFINITY_WIND, AFFINITY_LIGHTNING,
        AFFINITY_HOLY, AFFINITY_STATUS,
        CHARM, PATIENCE, CRAFTSMANSHIP, COURAGE, MULTITASKING,
        CONCENTRATION, ELEMENTALIST, OBSERVATION, SCHOLARSHIP, APPRAISAL,
        GEOLOGY, SURVIVALIST, SCAVENGER, COMPOSURE, FINESSE, MYSTICISM,
        WHIMSY, ALCHEMY, PRECOGNITION, ANATOMY, SORCERY,
        ENDURANCE, CONDITIONING, STRATEGIST, AGILITY,
        /// <summary>
        /// TRADE_PERCENT takes CHARM's underlying value, so the two compare equal, and converting
        /// that value to a string may yield either name.
        /// </summary>
        TRADE_PERCENT = CHARM
    }
}
