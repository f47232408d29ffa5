namespace OCD
{
    /// <summary>
    /// Saved progress for one player.
    /// </summary>
    public class Profile
    {
        // Store different versions on different profiles to know how to
        // handle old nodes.
        public int version;
        public Inventory inventory;
        public Character[] characters;
        /// <summary>
        /// Indexed by the RecipeType and Awards enum values. Each array is sized by that enum's
        /// COUNT, so adding enum members changes the saved array lengths.
        /// </summary>
        public bool[] recipes, awards, awardVisibility;

        // To add a new character, I'll need to change the character array
        // length here
        public Profile()
        {
            version = 1;
            // Items, equipment, etc.
            inventory = new Inventory();
            characters = new Character[5];
            recipes = new bool[(int)RecipeType.COUNT];
            awards = new bool[(int)Awards.COUNT];
            awardVisibility = new bool[(int)Awards.COUNT];
        }
    }
}
