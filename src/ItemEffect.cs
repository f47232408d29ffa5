/*
 * Names one stat and the amount an item changes it by.
 */
namespace OCD
{
    public class ItemEffect
    {
        public StatType Stat;
        public int Change;

        public ItemEffect()
        {
        }

        public ItemEffect(StatType newStat, int newChange)
        {
            Stat = newStat;
            Change = newChange;
        }
    }
}
