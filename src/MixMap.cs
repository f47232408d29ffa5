using System.Collections.Generic;

namespace OCD
{
    public static class MixMap
    {
        #region Fields
        public static Dictionary<long, int> Recipes;
        /// <summary>
        /// Result IDs start at 189, so result - INDEX_OFFSET gives a zero-based index; e.g. 230
        /// maps to 41.
        /// </summary>
        public static int INDEX_OFFSET = 189;
        #endregion

        #region Initialization

        /// <summary>
        /// Add throws ArgumentException on a duplicate key, so two recipes sharing the same pair of
        /// ingredients in either order fail type initialization.
        /// </summary>
        static MixMap()
        {
            Recipes = new Dictionary<long, int>();

            CreateRecipe(45, 81, 189);
            CreateRecipe(82, 89, 190);
            CreateRecipe(59, 88, 191);
            CreateRecipe(67, 61, 192);
            CreateRecipe(71, 75, 193);
            CreateRecipe(50, 51, 194);
            CreateRecipe(91, 78, 195);
            CreateRecipe(57, 83, 196);

            CreateRecipe(58, 61, 198);
            CreateRecipe(46, 79, 199);
            CreateRecipe(49, 79, 200);
            CreateRecipe(55, 79, 201);
            CreateRecipe(79, 79, 202);
            CreateRecipe(67, 79, 203);
            CreateRecipe(48, 79, 204);
            CreateRecipe(77, 79, 205);
            CreateRecipe(74, 86, 206);
            CreateRecipe(55, 77, 207);
            CreateRecipe(90, 85, 208);
            CreateRecipe(64, 68, 209);
            CreateRecipe(76, 86, 210);
            CreateRecipe(62, 84, 211);
            CreateRecipe(52, 47, 212);
            CreateRecipe(53, 74, 213);
            CreateRecipe(69, 85, 214);
            CreateRecipe(70, 97, 215);
            CreateRecipe(60, 95, 216);
            CreateRecipe(75, 76, 217);
            CreateRecipe(63, 78, 219);
            CreateRecipe(66, 80, 220);
            CreateRecipe(74, 87, 221);
            CreateRecipe(93, 82, 222);
            CreateRecipe(61, 62, 223);
            CreateRecipe(55, 72, 224);
            CreateRecipe(92, 91, 225);
            CreateRecipe(65, 94, 226);
            CreateRecipe(96, 67, 227);
            CreateRecipe(56, 64, 228);
            CreateRecipe(68, 73, 229);
            CreateRecipe(77, 45, 230);


        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Method that encodes the ingrediants into a single key that will allow us to store
        /// a recipe in the dictionary as long as there isn't a recipe that use the same ingrediants
        /// </summary>
        /// <param name="item1"></param>
        /// <param name="item2"></param>
        /// <param name="result"></param>
        public static void CreateRecipe(int item1, int item2, int result)
        {
            // The larger ID goes in the thousands so ingredient order never matters; e.g. 45 and
            // 81 both encode as 81045. IDs must stay below 1000 for the key to decode.
            if (item1 < item2)
            {
                Recipes.Add(item2 * 1000 + item1, result);
            }
            else
            {
                Recipes.Add(item1 * 1000 + item2, result);
            }
        }

        /// <summary>
        /// Method that decodes the recipe to get the ingrediants needed to make the given result
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static long GetIngredients(int result)
        {

            // This is a linear scan returning the first matching key in dictionary enumeration
            // order, so a result made by two recipes yields only one of them.
            foreach (KeyValuePair<long, int> current in Recipes)
            {
                if (current.Value == result)
                {
                    return current.Key;
                }
            }

            // 0 means no recipe produces the result; callers split a nonzero key as key / 1000 and
            // key % 1000.
            return 0;
        }

        #endregion
    }
}
