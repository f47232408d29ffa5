/*
 * Tracks a spell's level and its Next threshold, set to Level * 50 + 50. LevelUp raises the level
 * and lowers Next by the character's adjusted ELEMENTALIST stat, but never below 1: going from
 * level 2 to 3 with a stat of 250 gives 200 - 250, which is clamped to 1.
 */
using System;

namespace OCD
{
    public class SpellProgress
    {
        public SpellType Type;
        public long Level;
        public long Next;

        public SpellProgress()
        {
        }

        public SpellProgress(SpellType newType, long newLevel)
        {
            Type = newType;
            Level = newLevel;
            SetNext();
        }

        public void SetNext()
        {
            Next = Level * 50 + 50;
        }

        public void LevelUp(Character parent)
        {
            Level++;
            SetNext();
            Next -= parent.GetAdjustedStatLevel(StatType.ELEMENTALIST);
            if (Next < 1)
            {
                Next = 1;
            }
        }
    }
}
