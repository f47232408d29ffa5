/*
 * Runs the trade screen, where the current character spends farm resources on items. The
 * constructor loads textures and icons and calls SetItems, which builds two parallel jagged
 * tables, tradeItems and tradeCost, over four categories and lowers every cost by the character's
 * trade stat. Draw and the button handlers share three cursor fields: typeIndex picks the
 * category, index picks an entry in it, and topIndex is the first grid row shown. Draw shows a
 * ten-wide grid of the category plus a detail panel for the selected entry. The A button checks
 * the character's buffers against the entry's one or two costs, deducts them and adds one item to
 * the farm inventory; the bumpers cycle categories and B leaves the screen.
 */
using System;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    /// <summary>
    /// A class that extends <c>OCD.BaseState</c>, used for trading
    /// farm goods for items.
    /// </summary>
    public class TradeState : BaseState
    {
        #region Variables
        public static int BUFFER_COUNT = 5;
        /// <summary>
        /// Items per grid row; an entry n sits at row n / GRID_WIDTH and column n % GRID_WIDTH in
        /// both drawing and cursor movement.
        /// </summary>
        public static int GRID_WIDTH = 10;
        /// <summary>
        /// The number of rows to display, less one.
        /// </summary>
        private int maxIndex = 3;
        #endregion

        #region Fields
        /// <summary>
        /// Holds information for the sprites used here.
        /// </summary>
        private Texture2D sprites;
        /// <summary>
        /// Holds information for the sprites used for the exp bar.
        /// </summary>
        private Texture2D xpBar;
        /// <summary>
        /// Holds the index of the currently selected item.
        /// </summary>
        private int index;
        /// <summary>
        /// Holds the index for the top index that can be shown.
        /// </summary>
        private int topIndex;
        /// <summary>
        /// Holds the index of the currently shown trade type.
        /// </summary>
        private int typeIndex;
        /// <summary>
        /// Holds amount to offset the displayed information.
        /// </summary>
        private Vector2 offset;
        /// <summary>
        /// Holds information for the current farm inventory.
        /// </summary>
        private Inventory inventory;
        /// <summary>
        /// Holds information for the current character.
        /// </summary>
        private Character character;
        /// <summary>
        /// Holds information for the items that can be traded for.
        /// </summary>
        private Item[][] tradeItems;
        /// <summary>
        /// Holds information for the costs of each trade.
        /// </summary>
        private FarmCost[][] tradeCost;
        /// <summary>
        /// Holds information about the subtypes used here.
        /// </summary>
        private FarmSubtype[][] materialTypes;
        /// <summary>
        /// Holds information for the sprites used per farm subtype.
        /// </summary>
        private Sprite[] xpSprites;
        /// <summary>
        /// Holds the text to associate with each type of trader.
        /// </summary>
        private string[] tradeTypes;
        #endregion

        #region Init
        /// <summary>
        /// Initializes a new TradeState.
        /// </summary>
        /// <param name="newParent">The StateManager who 
        ///     owns this.</param>
        public TradeState(StateManager newParent) : base(newParent)
        {
            // Trade music starts here and Button_B_Pressed switches back to the main theme on
            // exit.
            audio.PlayMusic(Music.TRADE);
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            index = 0;
            topIndex = 0;
            typeIndex = 0;
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            // Pixel origin of the grid's top-left cell; it is added after Global.AdjustedVector2,
            // so it is not itself adjusted.
            offset = new Vector2(85, 96);
            // Twenty icons, five per farm type for four farm types, stored at farmType * 5 + slot;
            // Draw looks them up by the integer value of a cost's FarmSubtype.
            xpSprites = new Sprite[4 * 5];
            for (int i = 0; i < 4; i++)
            {
                // This local shadows the sprites field only inside the loop, so the field keeps
                // the game sprite texture loaded above.
                Sprite[] sprites = FarmMap.IconPool[(FarmType)i];
                for (int j = 0; j < 5; j++)
                {
                    xpSprites[i * 5 + j] = sprites[j];
                }
            }
            // Category labels drawn in the header, indexed by typeIndex, so their order must match
            // the four categories built in SetItems.
            tradeTypes = new string[4] {
                "Material", "Gems", "Food", "Loot" };
            // Draw and every button handler read the tables and the character that SetItems fills,
            // so it must run before the first frame.
            SetItems();
            SetPresence(GamerPresenceMode.InGameStore);
        }

        /// <summary>
        /// Initializes a new TradeState.
        /// </summary>
        /// <param name="newParent">The state who holds this.</param>
        /// <param name="newType">The FarmType to start as.</param>
        public TradeState(StateManager newParent, FarmType newType) 
            : this(newParent)
        {
            // Runs after the chained constructor, so the tables already exist; the FarmType's
            // integer value becomes the category index and must fall within 0..3 to index
            // tradeItems, tradeCost and tradeTypes.
            typeIndex = (int)newType;
        }

        /// <summary>
        /// Initializes the items used for this state.
        /// </summary>
        public void SetItems()
        {
            // The inventory and character captured here are the ones purchases change:
            // Button_A_Pressed deducts from this character's buffers and adds to this inventory.
            inventory = profile.GetInventory();
            character = profile.GetCharacters()[
                profile.GetCurrentCharacter()];
            // Four groups of five farm subtypes, in the same category order as tradeTypes.
            materialTypes = new FarmSubtype[4][];
            materialTypes[0] = new FarmSubtype[5];
            materialTypes[0][0] = FarmSubtype.MATERIAL_COPPER;
            materialTypes[0][1] = FarmSubtype.MATERIAL_SILVER;
            materialTypes[0][2] = FarmSubtype.MATERIAL_GOLD;
            materialTypes[0][3] = FarmSubtype.MATERIAL_PLATINUM;
            materialTypes[0][4] = FarmSubtype.MATERIAL_MYTHRIL;

            materialTypes[1] = new FarmSubtype[5];
            materialTypes[1][0] = FarmSubtype.GEMSTONES_RUBY;
            materialTypes[1][1] = FarmSubtype.GEMSTONES_DIAMOND;
            materialTypes[1][2] = FarmSubtype.GEMSTONES_EMERALD;
            materialTypes[1][3] = FarmSubtype.GEMSTONES_AMBER;
            materialTypes[1][4] = FarmSubtype.GEMSTONES_AMETHYST;

            materialTypes[2] = new FarmSubtype[5];
            materialTypes[2][0] = FarmSubtype.FOOD_MEAT;
            materialTypes[2][1] = FarmSubtype.FOOD_FISH;
            materialTypes[2][2] = FarmSubtype.FOOD_FRUIT;
            materialTypes[2][3] = FarmSubtype.FOOD_VEGETABLE;
            materialTypes[2][4] = FarmSubtype.FOOD_TREATS;

            materialTypes[3] = new FarmSubtype[5];
            materialTypes[3][0] = FarmSubtype.LOOT_WEAPON;
            materialTypes[3][1] = FarmSubtype.LOOT_ARMOR;
            materialTypes[3][2] = FarmSubtype.LOOT_INGREDIENT;
            materialTypes[3][3] = FarmSubtype.LOOT_ITEM;
            materialTypes[3][4] = FarmSubtype.LOOT_ACCESSORY;

            // Each category's item array and cost array have equal lengths (50, 40, 31, 60), and
            // tradeCost[c][j] is the price of tradeItems[c][j]; changing a length means changing
            // both arrays and the fills below.
            tradeItems = new Item[4][];
            tradeItems[0] = new Item[50];
            tradeItems[1] = new Item[40];
            tradeItems[2] = new Item[31];
            tradeItems[3] = new Item[60];
            tradeCost = new FarmCost[4][];
            tradeCost[0] = new FarmCost[50];
            tradeCost[1] = new FarmCost[40];
            tradeCost[2] = new FarmCost[31];
            tradeCost[3] = new FarmCost[60];

            // Five blocks of ten consecutive ItemMap entries, each block filling exactly one grid
            // row, starting at entries 128, 138, 108, 118 and 98.
            for (int i = 0; i < 10; i++)
            {
                tradeItems[0][i] = ItemMap.Items[128 + i];
                tradeItems[0][i + 10] = ItemMap.Items[138 + i];
                tradeItems[0][i + 20] = ItemMap.Items[108 + i];
                tradeItems[0][i + 30] = ItemMap.Items[118 + i];
                tradeItems[0][i + 40] = ItemMap.Items[98 + i];
            }
            // Price tier shared by every item in one block of ten; it grows sixfold per block
            // below.
            long value = 10;
            for (int i = 0; i < 5; i++)
            {
                // Within each tier a column always has the same resource pairing, and where a
                // second resource is charged it costs the same amount as the first.
                tradeCost[0][i * 10] = new FarmCost(
                    FarmSubtype.MATERIAL_COPPER, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[0][i * 10 + 1] = new FarmCost(
                    FarmSubtype.MATERIAL_SILVER, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[0][i * 10 + 2] = new FarmCost(
                    FarmSubtype.MATERIAL_GOLD, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[0][i * 10 + 3] = new FarmCost(
                    FarmSubtype.MATERIAL_PLATINUM, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[0][i * 10 + 4] = new FarmCost(
                    FarmSubtype.MATERIAL_MYTHRIL, 
                    FarmSubtype.GEMSTONES_AMBER, value, value);
                tradeCost[0][i * 10 + 5] = new FarmCost(
                    FarmSubtype.MATERIAL_GOLD, 
                    FarmSubtype.GEMSTONES_EMERALD, value, value);
                tradeCost[0][i * 10 + 6] = new FarmCost(
                    FarmSubtype.MATERIAL_COPPER, 
                    FarmSubtype.GEMSTONES_RUBY, value, value);
                tradeCost[0][i * 10 + 7] = new FarmCost(
                    FarmSubtype.MATERIAL_SILVER, 
                    FarmSubtype.GEMSTONES_AMETHYST, value, value);
                tradeCost[0][i * 10 + 8] = new FarmCost(
                    FarmSubtype.MATERIAL_MYTHRIL, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[0][i * 10 + 9] = new FarmCost(
                    FarmSubtype.MATERIAL_PLATINUM, 
                    FarmSubtype.GEMSTONES_DIAMOND, value, value);
                // The five tiers cost 10, 60, 360, 2160 and 12960 of each resource.
                value *= 6;
            }

            // The four offsets make one contiguous run, so tradeItems[1][k] is ItemMap entry 149 +
            // k for k from 0 to 39.
            for (int i = 0; i < 8; i++)
            {
                tradeItems[1][i] = ItemMap.Items[149 + i];
                tradeItems[1][i + 8] = ItemMap.Items[157 + i];
                tradeItems[1][i + 16] = ItemMap.Items[165 + i];
                tradeItems[1][i + 24] = ItemMap.Items[173 + i];
                tradeItems[1][i + 32] = ItemMap.Items[181 + i];
            }
            // Gem tiers restart at 10 and use the same sixfold steps, but with eight items per
            // tier they start at 0, 8, 16, 24 and 32 and do not line up with the ten-wide grid
            // rows.
            value = 10;
            for (int i = 0; i < 5; i++)
            {
                tradeCost[1][i * 8] = new FarmCost(
                    FarmSubtype.GEMSTONES_AMBER, 
                    FarmSubtype.MATERIAL_SILVER, value, value);
                tradeCost[1][i * 8 + 1] = new FarmCost(
                    FarmSubtype.GEMSTONES_AMETHYST, 
                    FarmSubtype.MATERIAL_COPPER, value, value);
                tradeCost[1][i * 8 + 2] = new FarmCost(
                    FarmSubtype.GEMSTONES_RUBY, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[1][i * 8 + 3] = new FarmCost(
                    FarmSubtype.GEMSTONES_DIAMOND, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[1][i * 8 + 4] = new FarmCost(
                    FarmSubtype.GEMSTONES_AMBER, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[1][i * 8 + 5] = new FarmCost(
                    FarmSubtype.GEMSTONES_AMETHYST, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[1][i * 8 + 6] = new FarmCost(
                    FarmSubtype.GEMSTONES_EMERALD, 
                    FarmSubtype.NONE, value, 0);
                tradeCost[1][i * 8 + 7] = new FarmCost(
                    FarmSubtype.GEMSTONES_DIAMOND, 
                    FarmSubtype.MATERIAL_MYTHRIL, value, value);
                value *= 6;
            }

            // Food items are ItemMap entries 45 through 75, one per slot.
            for (int i = 0; i < 31; i++)
            {
                tradeItems[2][i] = ItemMap.Items[45 + i];
            }
            // Food prices are set one by one; the first resource is fruit for slots 0 to 12,
            // vegetables for 13 to 18, meat for 19 to 23, fish for 24 to 26 and treats for 27 to
            // 30.
            tradeCost[2][0] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 50, 0);
            tradeCost[2][1] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 70, 0);
            tradeCost[2][2] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 100, 0);
            tradeCost[2][3] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 500, 0);
            tradeCost[2][4] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 250, 0);
            tradeCost[2][5] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 100, 0);
            tradeCost[2][6] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 150, 0);
            tradeCost[2][7] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 350, 0);
            tradeCost[2][8] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 200, 0);
            tradeCost[2][9] = new FarmCost(FarmSubtype.FOOD_FRUIT, 
                FarmSubtype.NONE, 400, 0);
            tradeCost[2][10] = new FarmCost(FarmSubtype.FOOD_FRUIT,
                FarmSubtype.MATERIAL_GOLD, 150, 100);
            tradeCost[2][11] = new FarmCost(FarmSubtype.FOOD_FRUIT,
                FarmSubtype.NONE, 250, 0);
            tradeCost[2][12] = new FarmCost(FarmSubtype.FOOD_FRUIT,
                FarmSubtype.NONE, 450, 0);
            tradeCost[2][13] = new FarmCost(FarmSubtype.FOOD_VEGETABLE,
                FarmSubtype.NONE, 50, 0);
            tradeCost[2][14] = new FarmCost(FarmSubtype.FOOD_VEGETABLE,
                FarmSubtype.NONE, 100, 0);
            tradeCost[2][15] = new FarmCost(FarmSubtype.FOOD_VEGETABLE,
                FarmSubtype.NONE, 250, 0);
            tradeCost[2][16] = new FarmCost(FarmSubtype.FOOD_VEGETABLE,
                FarmSubtype.NONE, 500, 0);
            tradeCost[2][17] = new FarmCost(FarmSubtype.FOOD_VEGETABLE,
                FarmSubtype.NONE, 1000, 0);
            tradeCost[2][18] = new FarmCost(FarmSubtype.FOOD_VEGETABLE,
                FarmSubtype.FOOD_TREATS, 150, 300);
            tradeCost[2][19] = new FarmCost(FarmSubtype.FOOD_MEAT,
                FarmSubtype.NONE, 150, 0);
            tradeCost[2][20] = new FarmCost(FarmSubtype.FOOD_MEAT,
                FarmSubtype.NONE, 250, 0);
            tradeCost[2][21] = new FarmCost(FarmSubtype.FOOD_MEAT,
                FarmSubtype.GEMSTONES_EMERALD, 250, 100);
            tradeCost[2][22] = new FarmCost(FarmSubtype.FOOD_MEAT,
                FarmSubtype.NONE, 50, 0);
            tradeCost[2][23] = new FarmCost(FarmSubtype.FOOD_MEAT,
                FarmSubtype.MATERIAL_MYTHRIL, 500, 1000);
            tradeCost[2][24] = new FarmCost(FarmSubtype.FOOD_FISH,
                FarmSubtype.NONE, 150, 0);
            tradeCost[2][25] = new FarmCost(FarmSubtype.FOOD_FISH,
                FarmSubtype.NONE, 50, 0);
            tradeCost[2][26] = new FarmCost(FarmSubtype.FOOD_FISH,
                FarmSubtype.GEMSTONES_AMETHYST, 750, 500);
            tradeCost[2][27] = new FarmCost(FarmSubtype.FOOD_TREATS,
                FarmSubtype.NONE, 250, 0);
            tradeCost[2][28] = new FarmCost(FarmSubtype.FOOD_TREATS,
                FarmSubtype.NONE, 500, 0);
            tradeCost[2][29] = new FarmCost(FarmSubtype.FOOD_TREATS,
                FarmSubtype.NONE, 500, 0);
            tradeCost[2][30] = new FarmCost(FarmSubtype.FOOD_TREATS,
                FarmSubtype.NONE, 1500, 0);

            // First loot block: ItemMap entries 231 to 246, priced in weapons for slots 0 to 6,
            // armor for 7 to 12 and accessories for 13 to 15.
            for (int i = 0; i < 16; i++)
            {
                tradeItems[3][i] = ItemMap.Items[231 + i];
            }
            tradeCost[3][0] = new FarmCost(FarmSubtype.LOOT_WEAPON,
                FarmSubtype.NONE, 250, 0);
            tradeCost[3][1] = new FarmCost(FarmSubtype.LOOT_WEAPON,
                FarmSubtype.NONE, 50, 0);
            tradeCost[3][2] = new FarmCost(FarmSubtype.LOOT_WEAPON,
                FarmSubtype.NONE, 150, 0);
            tradeCost[3][3] = new FarmCost(FarmSubtype.LOOT_WEAPON,
                FarmSubtype.NONE, 100, 0);
            tradeCost[3][4] = new FarmCost(FarmSubtype.LOOT_WEAPON,
                FarmSubtype.NONE, 50, 0);
            tradeCost[3][5] = new FarmCost(FarmSubtype.LOOT_WEAPON,
                FarmSubtype.NONE, 500, 0);
            tradeCost[3][6] = new FarmCost(FarmSubtype.LOOT_WEAPON,
                FarmSubtype.NONE, 300, 0);
            tradeCost[3][7] = new FarmCost(FarmSubtype.LOOT_ARMOR,
                FarmSubtype.NONE, 150, 0);
            tradeCost[3][8] = new FarmCost(FarmSubtype.LOOT_ARMOR,
                FarmSubtype.NONE, 250, 0);
            tradeCost[3][9] = new FarmCost(FarmSubtype.LOOT_ARMOR,
                FarmSubtype.NONE, 50, 0);
            tradeCost[3][10] = new FarmCost(FarmSubtype.LOOT_ARMOR,
                FarmSubtype.NONE, 300, 0);
            tradeCost[3][11] = new FarmCost(FarmSubtype.LOOT_ARMOR,
                FarmSubtype.NONE, 150, 0);
            tradeCost[3][12] = new FarmCost(FarmSubtype.LOOT_ARMOR,
                FarmSubtype.NONE, 250, 0);
            tradeCost[3][13] = new FarmCost(FarmSubtype.LOOT_ACCESSORY,
                FarmSubtype.NONE, 250, 0);
            tradeCost[3][14] = new FarmCost(FarmSubtype.LOOT_ACCESSORY,
                FarmSubtype.NONE, 500, 0);
            tradeCost[3][15] = new FarmCost(FarmSubtype.LOOT_ACCESSORY,
                FarmSubtype.NONE, 250, 0);

            // Second loot block: ItemMap entries 8 to 25 go into slots 16 to 33, all priced first
            // in LOOT_ITEM.
            for (int i = 0; i < 18; i++)
            {
                tradeItems[3][i + 16] = ItemMap.Items[8 + i];
            }
            tradeCost[3][16] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 50, 0);
            tradeCost[3][17] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 500, 0);
            tradeCost[3][18] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.LOOT_ACCESSORY, 50, 100);
            tradeCost[3][19] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.MATERIAL_PLATINUM, 5000, 200);
            tradeCost[3][20] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 250, 0);
            tradeCost[3][21] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 50, 0);
            tradeCost[3][22] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 100, 0);
            tradeCost[3][23] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.LOOT_WEAPON, 50, 200);
            tradeCost[3][24] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.LOOT_WEAPON, 50, 100);
            tradeCost[3][25] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 300, 0);
            tradeCost[3][26] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.LOOT_INGREDIENT, 250, 100);
            tradeCost[3][27] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.LOOT_INGREDIENT, 50, 50);
            tradeCost[3][28] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.LOOT_ARMOR, 50, 100);
            tradeCost[3][29] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 500, 0);
            tradeCost[3][30] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 250, 0);
            tradeCost[3][31] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.MATERIAL_GOLD, 5000, 1000);
            tradeCost[3][32] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 10, 0);
            tradeCost[3][33] = new FarmCost(FarmSubtype.LOOT_ITEM,
                FarmSubtype.NONE, 400, 0);

            // Third loot block: ItemMap entries 76 to 97 go into slots 34 to 55, all priced first
            // in LOOT_INGREDIENT.
            for (int i = 0; i < 22; i++)
            {
                tradeItems[3][i + 34] = ItemMap.Items[76 + i];
            }
            tradeCost[3][34] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 500, 0);
            tradeCost[3][35] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 150, 0);
            tradeCost[3][36] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.LOOT_WEAPON, 50, 200);
            tradeCost[3][37] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.FOOD_TREATS, 150, 100);
            tradeCost[3][38] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 50, 0);
            tradeCost[3][39] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 10, 0);
            tradeCost[3][40] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 750, 0);
            tradeCost[3][41] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 150, 0);
            tradeCost[3][42] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 200, 0);
            tradeCost[3][43] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 50, 0);
            tradeCost[3][44] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 50, 0);
            tradeCost[3][45] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 100, 0);
            tradeCost[3][46] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 300, 0);
            tradeCost[3][47] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.LOOT_WEAPON, 50, 50);
            tradeCost[3][48] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 50, 0);
            tradeCost[3][49] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.FOOD_FISH, 150, 150);
            tradeCost[3][50] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 100, 0);
            tradeCost[3][51] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 200, 0);
            tradeCost[3][52] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 750, 0);
            tradeCost[3][53] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.NONE, 300, 0);
            tradeCost[3][54] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.FOOD_FISH, 50, 50);
            tradeCost[3][55] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.LOOT_ACCESSORY, 50, 50);
            // The last four loot slots take ItemMap entries 26 to 29 and have mixed prices.
            tradeItems[3][56] = ItemMap.Items[26];
            tradeItems[3][57] = ItemMap.Items[27];
            tradeItems[3][58] = ItemMap.Items[28];
            tradeItems[3][59] = ItemMap.Items[29];
            tradeCost[3][56] = new FarmCost(FarmSubtype.LOOT_INGREDIENT,
                FarmSubtype.LOOT_ITEM, 50, 50);
            tradeCost[3][57] = new FarmCost(FarmSubtype.LOOT_ACCESSORY,
                FarmSubtype.GEMSTONES_RUBY, 150, 300);
            tradeCost[3][58] = new FarmCost(FarmSubtype.LOOT_ACCESSORY,
                FarmSubtype.LOOT_ITEM, 250, 250);
            tradeCost[3][59] = new FarmCost(FarmSubtype.LOOT_ACCESSORY,
                FarmSubtype.LOOT_ITEM, 1000, 1000);

            // The character's trade stat level is subtracted from every nonzero cost, with a floor
            // of 1; for example a 5000/200 price with level 4 becomes 4996/196, and a cost of 10
            // with level 15 becomes 1. Each call builds new FarmCost objects first, so the
            // reduction is applied once per call and does not pile up.
            for (int i = 0; i < tradeCost.Length; i++)
            {
                for (int j = 0; j < tradeCost[i].Length; j++)
                {
                    // A zero cost skips the subtraction, so a missing second cost stays 0 instead
                    // of being raised to the floor of 1.
                    if (tradeCost[i][j].Cost1 > 0)
                    {
                        tradeCost[i][j].Cost1 -=
                            character.stats[(int)StatType.TRADE_PERCENT]
                                .Level;
                        if (tradeCost[i][j].Cost1 < 1)
                        {
                            tradeCost[i][j].Cost1 = 1;
                        }
                    }
                    if (tradeCost[i][j].Cost2 > 0)
                    {
                        tradeCost[i][j].Cost2 -=
                            character.stats[(int)StatType.TRADE_PERCENT]
                                .Level;
                        if (tradeCost[i][j].Cost2 < 1)
                        {
                            tradeCost[i][j].Cost2 = 1;
                        }
                    }
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Draws this state.
        /// </summary>
        public override void Draw()
        {
            // Immediate sorting draws each sprite in call order, so the backdrop and border come
            // first and everything after lies on top.
            spriteBatch.Begin(SpriteSortMode.Immediate, 
                BlendState.AlphaBlend);

            // Draw the pictures behind the window.
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            // Draw the border region.
            asset.DrawBorder(spriteBatch, 80, 90, 490, 
                50 * (maxIndex + 1) - 10, Color.Blue);
            // This local index is the on-screen row number; the selection is always this.index.
            // Both the grid cells and the cursor put entry n at column n % GRID_WIDTH and screen
            // row n / GRID_WIDTH - topIndex, 50 pixels apart. For example, with topIndex 1, entry
            // 23 is column 3, screen row 1, and the cursor sits 36 pixels left of that cell.
            int index = 0;
            // Draws maxIndex + 1 rows starting at topIndex, which is four rows when maxIndex is 3.
            for (int i = topIndex; i <= topIndex + maxIndex; i++)
            {
                index = i - topIndex;
                // The second test stops at the end of the category, so a partial last row is drawn
                // short; Food's 31 entries leave only slot 30 in row 3.
                for (int j = 0; j < GRID_WIDTH && i * GRID_WIDTH + j < 
                    tradeItems[typeIndex].Length; j++)
                {
                    // The selected cell is tinted with glowColor and every other cell with white.
                    if (this.index == i * GRID_WIDTH + j)
                    {
                        // Draw the relic as the item.
                        spriteBatch.Draw(sprites, 
                            Global.AdjustedVector2(j * 50, index * 50) + 
                            offset,
                            new Rectangle(
                            AssetManager.TILE_SIZE * 
                            tradeItems[typeIndex][i * GRID_WIDTH + j]
                                .Image.X,
                            AssetManager.TILE_SIZE * 
                            tradeItems[typeIndex][i * GRID_WIDTH + j]
                                .Image.Y,
                            AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                            glowColor);
                    }
                    else
                    {
                        // Draw the relic as the item.
                        spriteBatch.Draw(sprites,
                            Global.AdjustedVector2(j * 50, index * 50) +
                            offset,
                            new Rectangle(
                            AssetManager.TILE_SIZE *
                            tradeItems[typeIndex][i * GRID_WIDTH + j]
                                .Image.X,
                            AssetManager.TILE_SIZE *
                            tradeItems[typeIndex][i * GRID_WIDTH + j]
                                .Image.Y,
                            AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                            Color.White);
                    }
                }
            }
            // Draw the cursor.
            spriteBatch.Draw(sprites,
                Global.AdjustedVector2(
                    ((this.index - topIndex * GRID_WIDTH) % GRID_WIDTH) * 50 
                    - 36,
                    ((this.index - topIndex * GRID_WIDTH) / GRID_WIDTH) * 50)
                    + offset,
                Global.CURSOR_AREA, Color.White);

            // Draw the current item relic.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(65, 326),
                new Rectangle(
                AssetManager.TILE_SIZE *
                tradeItems[typeIndex][this.index]
                    .Image.X,
                AssetManager.TILE_SIZE *
                tradeItems[typeIndex][this.index]
                    .Image.Y,
                AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                Color.White);
            // Write out the name.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1,
                tradeItems[typeIndex][this.index].Name, 
                false, Color.White, Color.Black, 
                Global.AdjustedVector2(110, 323));
            // Write out the amount owned.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1,
                "Owned:", false, Color.White, Color.Black, 
                Global.AdjustedVector2(110, 348));
            // Shows how many of the selected item the farm inventory already holds.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1,
                "" + inventory.GetItemCount(
                    tradeItems[typeIndex][this.index]), 
                false, Color.White, Color.Black, 
                Global.AdjustedVector2(185, 348));

            // The same icon, bar and text are drawn in both branches; only the text colour
            // changes, white when the character's buffer covers the first cost and red when it
            // does not.
            if (character.buffers[(int)tradeCost[typeIndex][this.index]
                .Type1].Amount - tradeCost[typeIndex][this.index].Cost1 >= 0)
            {
                // Draw the item one cost.
                spriteBatch.Draw(sprites, Global.AdjustedVector2(325, 313),
                    new Rectangle(
                        AssetManager.TILE_SIZE *
                        xpSprites[(int)tradeCost[typeIndex][this.index]
                            .Type1].X,
                        AssetManager.TILE_SIZE *
                        xpSprites[(int)tradeCost[typeIndex][this.index]
                            .Type1].Y,
                        AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                    Color.White);
                // The bar is drawn before the cost text so the text appears on top of it.
                spriteBatch.Draw(xpBar, Global.AdjustedVector2(324, 348), 
                        Color.White);
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1,
                    Constants.FARM_DESCRIPTION[(int)tradeCost[typeIndex]
                    [this.index].Type1],
                    false, Color.White, Color.Black,
                    Global.AdjustedVector2(365, 323));
                // Shows the cost over the amount held, such as "47/120".
                text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1,
                    "" + tradeCost[typeIndex][this.index].Cost1 + "/" +
                        character
                        .buffers[(int)tradeCost[typeIndex][this.index].Type1]
                        .Amount,
                    true, Color.White, Color.Black,
                    Global.AdjustedVector2(385, 353));
            }
            else
            {
                // Draw the item one cost.
                spriteBatch.Draw(sprites, Global.AdjustedVector2(325, 313),
                    new Rectangle(
                        AssetManager.TILE_SIZE *
                        xpSprites[(int)tradeCost[typeIndex][this.index]
                            .Type1].X,
                        AssetManager.TILE_SIZE *
                        xpSprites[(int)tradeCost[typeIndex][this.index]
                            .Type1].Y,
                        AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                    Color.White);
                spriteBatch.Draw(xpBar, Global.AdjustedVector2(324, 348),
                        Color.White);
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1,
                    Constants.FARM_DESCRIPTION[(int)tradeCost[typeIndex]
                    [this.index].Type1],
                    false, Color.Red, Color.Black,
                    Global.AdjustedVector2(365, 323));
                text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1,
                    "" + tradeCost[typeIndex][this.index].Cost1 + "/" +
                        character
                        .buffers[(int)tradeCost[typeIndex][this.index].Type1]
                        .Amount,
                    true, Color.Red, Color.Black,
                    Global.AdjustedVector2(385, 353));
            }

            // The second cost panel is drawn only when a second resource is charged, 130 pixels to
            // the right of the first, with the same white or red rule.
            if (tradeCost[typeIndex][this.index].Type2 != FarmSubtype.NONE)
            {
                if (character
                    .buffers[(int)tradeCost[typeIndex][this.index].Type2]
                    .Amount - tradeCost[typeIndex][this.index].Cost2 >= 0)
                {
                    // Draw the item two cost.
                    spriteBatch.Draw(sprites, Global.AdjustedVector2(455, 313),
                        new Rectangle(
                            AssetManager.TILE_SIZE *
                            xpSprites[(int)tradeCost[typeIndex][this.index]
                                .Type2].X,
                            AssetManager.TILE_SIZE *
                            xpSprites[(int)tradeCost[typeIndex][this.index]
                                .Type2].Y,
                            AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                        Color.White);
                    spriteBatch.Draw(xpBar, Global.AdjustedVector2(454, 348),
                        Color.White);
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 
                        1,
                        Constants.FARM_DESCRIPTION[(int)tradeCost[
                            typeIndex][this.index].Type2],
                        false, Color.White, Color.Black,
                        Global.AdjustedVector2(495, 323));
                    text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 
                        1,
                        "" + tradeCost[typeIndex][this.index].Cost2 + "/" +
                            character
                            .buffers[(int)tradeCost[typeIndex][this.index]
                                .Type2]
                            .Amount,
                        true, Color.White, Color.Black,
                        Global.AdjustedVector2(515, 353));
                }
                else
                {
                    // Draw the item two cost.
                    spriteBatch.Draw(sprites, Global.AdjustedVector2(455, 313),
                        new Rectangle(
                            AssetManager.TILE_SIZE *
                            xpSprites[(int)tradeCost[typeIndex][this.index]
                                .Type2].X,
                            AssetManager.TILE_SIZE *
                            xpSprites[(int)tradeCost[typeIndex][this.index]
                                .Type2].Y,
                            AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                        Color.White);
                    spriteBatch.Draw(xpBar, Global.AdjustedVector2(454, 348),
                        Color.White);
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 
                        1,
                        Constants.FARM_DESCRIPTION[(int)tradeCost[
                            typeIndex][this.index].Type2],
                        false, Color.Red, Color.Black,
                        Global.AdjustedVector2(495, 323));
                    text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 
                        1,
                        "" + tradeCost[typeIndex][this.index].Cost2 + "/" +
                            character
                            .buffers[(int)tradeCost[typeIndex][this.index]
                                .Type2]
                            .Amount,
                        true, Color.Red, Color.Black,
                        Global.AdjustedVector2(515, 353));
                }
            }

            // The Buy prompt appears under the same test Button_A_Pressed applies: the first cost
            // must be covered, and so must the second if there is one.
            if (character.buffers[(int)tradeCost[typeIndex][this.index]
                .Type1].Amount - tradeCost[typeIndex][this.index].Cost1 >= 0
                && (tradeCost[typeIndex][this.index].Type2 == FarmSubtype.NONE 
                    || character.buffers[(int)tradeCost[typeIndex][this.index]
                        .Type2].Amount - tradeCost[typeIndex][this.index].Cost2
                        >= 0))
            {
                // Draw the A button.
                spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 374),
                    new Rectangle(
                    AssetManager.TILE_SIZE *
                    BorderMap.Buttons[ButtonType.A].X,
                    AssetManager.TILE_SIZE *
                    BorderMap.Buttons[ButtonType.A].Y,
                    AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                    Color.White);
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1,
                    "Buy", false, Color.White, Color.Black,
                    Global.AdjustedVector2(515, 382));
            }

            // Draw the B button.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402),
                new Rectangle(
                AssetManager.TILE_SIZE *
                BorderMap.Buttons[ButtonType.B].X,
                AssetManager.TILE_SIZE *
                BorderMap.Buttons[ButtonType.B].Y,
                AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                Color.White);
            // Back is always offered, since B always leaves the screen.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1,
                "Back", false, Color.White, Color.Black,
                Global.AdjustedVector2(515, 410));

            // An up arrow appears whenever rows above the window are hidden.
            if (topIndex != 0)
            {
                // Draw the up arrow.
                spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 50),
                    new Rectangle(
                    AssetManager.TILE_SIZE *
                    Global.UP_ARROW.X,
                    AssetManager.TILE_SIZE *
                    Global.UP_ARROW.Y,
                    AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                    Color.White);
            }

            // The down arrow uses integer division of the category length; with 50 entries it
            // appears at topIndex 0 (3 < 4) and goes away at topIndex 1 (4 < 4 is false), when the
            // last row 4 is on screen.
            if (topIndex + maxIndex < tradeItems[typeIndex].Length/GRID_WIDTH
                - 1)
            {
                // Draw the down arrow.
                spriteBatch.Draw(sprites, 
                    Global.AdjustedVector2(50, 50 + (maxIndex + 1) * 50 + 42),
                    new Rectangle(
                    AssetManager.TILE_SIZE *
                    Global.DOWN_ARROW.X,
                    AssetManager.TILE_SIZE *
                    Global.DOWN_ARROW.Y,
                    AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                    Color.White);
            }

            // Draw the left button.
            spriteBatch.Draw(sprites, 
                Global.AdjustedVector2(480, 50),
                new Rectangle(
                AssetManager.TILE_SIZE *
                BorderMap.Buttons[ButtonType.LB].X,
                AssetManager.TILE_SIZE *
                BorderMap.Buttons[ButtonType.LB].Y,
                AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                Color.White);
            // Draw the right button.
            spriteBatch.Draw(sprites, 
                Global.AdjustedVector2(503, 50),
                new Rectangle(
                AssetManager.TILE_SIZE *
                BorderMap.Buttons[ButtonType.RB].X,
                AssetManager.TILE_SIZE *
                BorderMap.Buttons[ButtonType.RB].Y,
                AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                Color.White);
            // Draw the change type text.
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f,
                1, "Type", false,
                Color.White, Color.Black,
                Global.AdjustedVector2(538, 58));
            // The header bar sits behind the current category label from tradeTypes.
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), 
                Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f,
                1, tradeTypes[typeIndex], true,
                Color.White, Color.Black,
                Global.AdjustedVector2(141, 58));

            spriteBatch.End();
        }

        /// <summary>
        /// Updates this state.
        /// </summary>
        /// <param name="gameTime">A GameTime object.</param>
        public override void Update(GameTime gameTime)
        {
            // The base update runs first, then input is handled, which can move the cursor or buy
            // during this frame.
            base.Update(gameTime);
            HandleInput(gameTime);
        }
        #endregion

        #region Input
        /// <summary>
        /// Handles the method that runs when the A button is pressed.
        /// </summary>
        public override void Button_A_Pressed()
        {
            // Both costs are checked before anything is deducted, so a failed second check leaves
            // the first resource untouched and nothing is charged in part.
            if (character.buffers[(int)tradeCost[typeIndex][this.index]
                .Type1].Amount >= 
                tradeCost[typeIndex][this.index].Cost1)
            {
                // With no second resource, only the first cost is charged.
                if (tradeCost[typeIndex][this.index].Type2 == FarmSubtype.NONE)
                {
                    audio.PlaySound(Sound.TRADE_PURCHASE);
                    character.buffers[(int)tradeCost[typeIndex][this.index]
                            .Type1].Amount -= 
                        tradeCost[typeIndex][this.index].Cost1;
                    // Each press buys exactly one item into the farm inventory.
                    inventory.AddItem(tradeItems[typeIndex][this.index], 1);
                }
                else
                {
                    if (character.buffers[(int)tradeCost[typeIndex][this.index]
                        .Type2].Amount >= 
                        tradeCost[typeIndex][this.index].Cost2)
                    {
                        audio.PlaySound(Sound.TRADE_PURCHASE);
                        // Both resources are deducted only after both checks have passed.
                        character.buffers[(int)tradeCost[typeIndex][this.index]
                            .Type1]
                            .Amount -=
                            tradeCost[typeIndex][this.index].Cost1;
                        character.buffers[(int)tradeCost[typeIndex][this.index]
                            .Type2]
                            .Amount -= 
                            tradeCost[typeIndex][this.index].Cost2;
                        inventory.AddItem(tradeItems[typeIndex][this.index], 1);
                    }
                    else
                    {
                        // The second resource is short, so nothing is deducted.
                        audio.PlaySound(Sound.ERROR);
                    }
                }
            }
            else
            {
                // The first resource is short, so the second is never checked.
                audio.PlaySound(Sound.ERROR);
            }
            base.Button_A_Pressed();
        }

        /// <summary>
        /// Handles the method that runs when the B button is pressed.
        /// </summary>
        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            // The main theme is restored before this state is popped, undoing the music change
            // made in the constructor.
            audio.PlayMusic(Music.MAIN);
            // Asks the owning StateManager to pop, which leaves the trade screen.
            parent.Pop();
            base.Button_B_Pressed();
        }

        /// <summary>
        /// Handles the method that runs when the Up button is pressed.
        /// </summary>
        public override void Button_Up_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Moves up one row. When topIndex is above 0, index is at least topIndex * GRID_WIDTH,
            // so the clamp to 0 only happens on the top row and the window never needs to move
            // then.
            index -= GRID_WIDTH;
            if (index < 0)
            {
                index = 0;
            }
            else if (index < topIndex*GRID_WIDTH)
            {
                // Scrolls so the new row becomes the first visible one; for example, with topIndex
                // 2, index 23 moves to 13 and topIndex becomes 1.
                topIndex = index/GRID_WIDTH;
            }
            base.Button_Up_Pressed();
        }

        /// <summary>
        /// Handles the method that runs when the Down button is pressed.
        /// </summary>
        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Moves down one row and clamps to the last entry, so on a partial last row the cursor
            // lands on the final item.
            index += GRID_WIDTH;
            if (index > tradeItems[typeIndex].Length - 1)
            {
                index = tradeItems[typeIndex].Length - 1;
            }
            // The window is recomputed to end at the cursor's row; for example, with topIndex 0,
            // index 33 moves to 43 and topIndex becomes 4 - 3 = 1. In rows already visible, the
            // formula gives back the same topIndex.
            if (index > (topIndex + maxIndex) * GRID_WIDTH)
            {
                topIndex = index/GRID_WIDTH - maxIndex;
            }
            base.Button_Down_Pressed();
        }

        /// <summary>
        /// Handles the method that runs when the Left button is pressed.
        /// </summary>
        public override void Button_Left_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Moves one cell back, which wraps from column 0 to the end of the row above because
            // the grid is stored as one flat index.
            index = index - 1;
            if (index < 0)
            {
                index = 0;
            }
            else if (index < topIndex * GRID_WIDTH)
            {
                // Scrolls up one row when the step crosses above the first visible row, for
                // example from 20 to 19 with topIndex 2, which gives topIndex 1.
                topIndex = index/GRID_WIDTH;
            }
            base.Button_Left_Pressed();
        }

        /// <summary>
        /// Handles the method that runs when the Right button is pressed.
        /// </summary>
        public override void Button_Right_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Moves one cell forward across row ends, stopping at the last entry of the category.
            index = index + 1;
            if (index > tradeItems[typeIndex].Length - 1)
            {
                index = tradeItems[typeIndex].Length - 1;
            }
            else if (index > (topIndex + maxIndex) * GRID_WIDTH)
            {
                // Scrolls so the cursor's row becomes the last visible row, for example 39 to 40
                // with topIndex 0, which gives topIndex 1.
                topIndex = index/GRID_WIDTH - maxIndex;
            }
            base.Button_Right_Pressed();
        }

        /// <summary>
        /// Handles the method that runs when the left bumper is pressed.
        /// </summary>
        public override void Button_Left_Bumper_Pressed()
        {
            audio.PlaySound(Sound.PAGE_SWAP);
            // The cursor and scroll reset because the categories differ in length; an index left
            // at 55 from Loot would overrun Food's 31 entries in Draw.
            index = 0;
            topIndex = 0;
            typeIndex = typeIndex - 1;
            if (typeIndex < 0)
            {
                // Stepping left from the first category wraps to the last.
                typeIndex = tradeItems.Length - 1;
            }
            base.Button_Left_Bumper_Pressed();
        }

        /// <summary>
        /// Handles the method that runs when the right bumper is pressed.
        /// </summary>
        public override void Button_Right_Bumper_Pressed()
        {
            audio.PlaySound(Sound.PAGE_SWAP);
            // The reset is needed for the same reason as in the left bumper handler: the next
            // category may be shorter.
            index = 0;
            topIndex = 0;
            typeIndex = typeIndex + 1;
            if (typeIndex > tradeItems.Length - 1)
            {
                // Stepping right past the last category wraps back to the first.
                typeIndex = 0;
            }
            base.Button_Right_Bumper_Pressed();
        }
        #endregion
    }
}
