/*
 * Access to the player's saved profile: characters, inventory, the selected character, loading and
 * saving against a storage device, and per-index flags for recipes, awards and award visibility.
 * The unlock and unhide calls return a bool.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    public interface IProfileInterface
    {
        Character[] GetCharacters();
        Inventory   GetInventory();
        int GetCurrentCharacter();
        void SetCurrentCharacter(int newCharacter);
        bool LoadProfile(SignedInGamer player, StorageDevice newDevice);
        bool SetProfile(SignedInGamer player, StorageDevice newDevice);
        bool HasSaveDevice();
        bool SaveProfile();
        void ClearProfile();
        bool[] GetRecipes();
        bool[] GetAwards();
        bool[] GetAwardVisibility();
        bool UnlockRecipe(int index);
        bool UnlockAward(Awards newAward);
        bool UnhideAward(Awards newAward);
        SignedInGamer CurrentPlayer();
    }
}
