/*
 * Checks the level-up cost rule, Next = Level * 50 + 50 - tied skill level, and its floor of 1.
 */
using OCD;
using Xunit;

namespace OCD.Tests
{
    public class StatTests
    {
        [Fact]
        public void LevelUpCostIsLoweredByTheTiedSkillButNeverBelowOne()
        {
            Character character = new Character(CharacterClass.WARRIOR, "Tester");
            character.stats[(int)StatType.COURAGE].Level = 30;
            character.stats[(int)StatType.ANATOMY].Level = 7;
            character.stats[(int)StatType.OBSERVATION].Level = 5;

            character.stats[(int)StatType.LEVEL].LevelUp(character);
            Assert.Equal(2, character.stats[(int)StatType.LEVEL].Level);
            // COURAGE is tied to LEVEL: at level 2, 2 * 50 + 50 - 30 = 120.
            Assert.Equal(2 * 50 + 50 - 30, character.stats[(int)StatType.LEVEL].Next);

            character.stats[(int)StatType.HEALTH].LevelUp(character);
            // ANATOMY is tied to HEALTH, which stands at level 5 after this level-up: 5 * 50 + 50
            // - 7 = 293.
            Assert.Equal(5 * 50 + 50 - 7, character.stats[(int)StatType.HEALTH].Next);

            // Every stat after DEXTERITY is tied to OBSERVATION.
            character.stats[(int)StatType.CHARM].LevelUp(character);
            Assert.Equal(1 * 50 + 50 - 5, character.stats[(int)StatType.CHARM].Next);

            character.stats[(int)StatType.COURAGE].Level = 1000;
            character.stats[(int)StatType.LEVEL].LevelUp(character);
            // With COURAGE at 1000, 3 * 50 + 50 - 1000 is negative, so the cost is clamped to 1.
            Assert.Equal(1, character.stats[(int)StatType.LEVEL].Next);
            character.IncreaseExperience(3);
            // At a cost of 1, three points of experience give three level-ups, taking LEVEL from 3
            // to 6.
            Assert.Equal(6, character.stats[(int)StatType.LEVEL].Level);
            Assert.Equal(1, character.stats[(int)StatType.LEVEL].Next);
        }
    }
}
