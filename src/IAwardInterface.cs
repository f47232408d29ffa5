/*
 * Entry points other code calls to announce award and recipe events.
 */
using Microsoft.Xna.Framework;

namespace OCD
{
    public interface IAwardInterface
    {
        void UnhideAward(Awards newAward);
        void UnlockAward(Awards newAward);
        void UnlockRecipe(int recipe);
    }
}
