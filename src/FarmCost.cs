/*
 * Holds two FarmSubtype values and two long costs, all set together by the one constructor and
 * left public and mutable afterward.
 */
namespace OCD
{
    public class FarmCost
    {
        public FarmSubtype Type1;
        public FarmSubtype Type2;

        public long Cost1;
        public long Cost2;
        
        public FarmCost(FarmSubtype newType1, FarmSubtype newType2, long newCost1, long newCost2)
        {
            this.Type1 = newType1;
            this.Type2 = newType2;

            this.Cost1 = newCost1;
            this.Cost2 = newCost2;
        }
    }
}
