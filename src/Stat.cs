using System;

namespace OCD
{
    /// <summary>
    /// Tracks one stat's level and the experience still needed for the next one.
    /// </summary>
    public class Stat
    {
        public StatType Type;
        public long Level;
        public long Next;

        public Stat()
        {
        }

        public Stat(StatType newType, long newLevel)
        {
            Type = newType;
            Level = newLevel;
            SetNext();
        }

        public void SetNext()
        {
            // Base cost grows by 50 per level, as for spells.
            Next = Level * 50 + 50;
        }

        public void LevelUp(Character parent)
        {
            Level++;
            SetNext();
            // The skill tied to this stat lowers the cost, but Next is clamped to at least 1.
            Next -= parent.GetAdjustedStatLevel(CostSkill());
            if (Next < 1)
            {
                Next = 1;
            }
        }

        /// <summary>
        /// The skill that improves this stat's leveling; every stat after DEXTERITY uses
        /// OBSERVATION.
        /// </summary>
        private StatType CostSkill()
        {
            switch (Type)
            {
                case StatType.LEVEL: return StatType.COURAGE;
                case StatType.HEALTH: return StatType.ANATOMY;
                case StatType.MAGIC: return StatType.SORCERY;
                case StatType.STAMINA: return StatType.ENDURANCE;
                case StatType.STRENGTH: return StatType.CONDITIONING;
                case StatType.INTELLIGENCE: return StatType.STRATEGIST;
                case StatType.DEXTERITY: return StatType.AGILITY;
                default: return StatType.OBSERVATION;
            }
        }
    }
}
