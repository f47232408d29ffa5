/*
 * Builds a fixed table of item definitions in a static array that the static constructor fills
 * once, before ItemMap is first used. Each slot holds an object whose ID argument equals its array
 * index, so code elsewhere can turn a stored ID back into its definition with Items[id]. Entries
 * come from four constructors: Item, Component, Ingredient and Equipment. All four are assignable
 * to Item, and each gets a display name and a Sprite built from two sheet coordinates. Every kind
 * except Ingredient also takes an ItemEffect that pairs one StatType with an integer, or null. IDs
 * are grouped into contiguous ranges by kind and theme, which the comments below mark out.
 */
namespace OCD
{
	public static class ItemMap
	{
		/// <summary>
		/// Indexed by item ID, holding 247 entries with IDs 0 through 246. The field is public and
		/// not readonly, so any caller can replace an entry or the whole array after construction.
		/// Lookups outside 0..246 throw IndexOutOfRangeException rather than returning a default
		/// item.
		/// </summary>
		public static Item[] Items;
		/// <summary>
		/// C# runs a static constructor once, before the first access to any static member of the
		/// class, so Items is never observed null through ItemMap. If any line here throws, the
		/// runtime wraps it in TypeInitializationException, and every later access to ItemMap fails
		/// the same way.
		/// </summary>
		static ItemMap()
		{
			// The length must be one more than the highest ID assigned below. A new item at index
			// 247 without raising this number would throw during static construction and make the
			// whole class unusable, not just that entry.
			Items = new Item[247];
			// ID 0 is a placeholder whose effect is null, so code reading Effect must allow null
			// here. Its sprite is computed from the sheet dimensions rather than written as a
			// literal, which pins it to the last cell. Subtracting one from height and width turns
			// the sizes into zero-based indices, so the first Sprite argument pairs with height
			// (row) and the second with width (column).
			Items[0] = new Item(0, "Mystery Item", new Sprite(AssetManager.SHEET_HEIGHT - 1, AssetManager.SHEET_WIDTH - 1), null);
			// IDs 1–7 are the Item books, each granting a single stat. Most give 10. Book of Power
			// gives INTELLIGENCE 100 and Book of Order gives SCHOLARSHIP 50, so book values are
			// not uniform and should be read individually.
			Items[1] = new Item(1, "Book of Knowledge", new Sprite(9, 13), new ItemEffect(StatType.MAGIC, 10));
			Items[2] = new Item(2, "Book of Power", new Sprite(9, 14), new ItemEffect(StatType.INTELLIGENCE, 100));
			Items[3] = new Item(3, "Book of Enlightenment", new Sprite(9, 15), new ItemEffect(StatType.AFFINITY_HOLY, 10));
			Items[4] = new Item(4, "Book of Pain", new Sprite(9, 16), new ItemEffect(StatType.OBSERVATION, 10));
			Items[5] = new Item(5, "Book of Simplicity", new Sprite(9, 17), new ItemEffect(StatType.AFFINITY_STATUS, 10));
			Items[6] = new Item(6, "Book of Convolution", new Sprite(9, 18), new ItemEffect(StatType.ALCHEMY, 10));
			Items[7] = new Item(7, "Book of Order", new Sprite(9, 19), new ItemEffect(StatType.SCHOLARSHIP, 50));
			// IDs 8–29 are the first run of Component entries, with effect values between 1 and 6
			// (Note gives STRENGTH 1, Mystery Chest gives MAGIC 6). Several stats repeat across
			// this run; SURVIVALIST appears for both Bucket (3) and Rope (4). An ID therefore does
			// not imply a unique stat.
			Items[8] = new Component(8, "Scroll", new Sprite(9, 20), new ItemEffect(StatType.SORCERY, 3));
			Items[9] = new Component(9, "Lost Scroll", new Sprite(9, 21), new ItemEffect(StatType.ANATOMY, 4));
			Items[10] = new Component(10, "Mirror", new Sprite(9, 22), new ItemEffect(StatType.MULTITASKING, 3));
			Items[11] = new Component(11, "Treasure Map", new Sprite(9, 23), new ItemEffect(StatType.ENDURANCE, 4));
			Items[12] = new Component(12, "Arcane Script", new Sprite(9, 24), new ItemEffect(StatType.MYSTICISM, 3));
			Items[13] = new Component(13, "Letter", new Sprite(9, 25), new ItemEffect(StatType.CONCENTRATION, 4));
			Items[14] = new Component(14, "Royal Correspondence", new Sprite(9, 26), new ItemEffect(StatType.CONDITIONING, 3));
			Items[15] = new Component(15, "Flaming Torch", new Sprite(9, 27), new ItemEffect(StatType.ELEMENTALIST, 4));
			Items[16] = new Component(16, "Torch", new Sprite(9, 28), new ItemEffect(StatType.STRATEGIST, 3));
			Items[17] = new Component(17, "Telescope", new Sprite(9, 29), new ItemEffect(StatType.OBSERVATION, 4));
			Items[18] = new Component(18, "Bucket", new Sprite(9, 30), new ItemEffect(StatType.SURVIVALIST, 3));
			Items[19] = new Component(19, "Rope", new Sprite(9, 31), new ItemEffect(StatType.SURVIVALIST, 4));
			// The second sprite coordinate climbs to 31 on row 9 (Rope) and then restarts at 0 on
			// row 10. The same wrap recurs at 11/31→12/0, 13/31→14/0, 14/31→15/0 and 16/31→17/0,
			// so consecutive items usually occupy consecutive sheet cells.
			Items[20] = new Component(20, "Backpack", new Sprite(10, 0), new ItemEffect(StatType.SCAVENGER, 3));
			Items[21] = new Component(21, "Mystery Chest", new Sprite(10, 1), new ItemEffect(StatType.MAGIC, 6));
			Items[22] = new Component(22, "Empty Chest", new Sprite(10, 2), new ItemEffect(StatType.COMPOSURE, 4));
			Items[23] = new Component(23, "Treasure Chest", new Sprite(10, 3), new ItemEffect(StatType.AGILITY, 3));
			Items[24] = new Component(24, "Note", new Sprite(10, 4), new ItemEffect(StatType.STRENGTH, 1));
			Items[25] = new Component(25, "Royal Decree", new Sprite(10, 5), new ItemEffect(StatType.SCHOLARSHIP, 4));
			Items[26] = new Component(26, "Mystery Box", new Sprite(10, 6), new ItemEffect(StatType.CHARM, 3));
			Items[27] = new Component(27, "Ornate Box", new Sprite(10, 7), new ItemEffect(StatType.CRAFTSMANSHIP, 4));
			Items[28] = new Component(28, "Present", new Sprite(10, 8), new ItemEffect(StatType.FINESSE, 3));
			Items[29] = new Component(29, "Puzzle Box", new Sprite(10, 9), new ItemEffect(StatType.PATIENCE, 5));
			// IDs 30–36 are the key Items. Each grants 10 except Paradox Key, which grants WHIMSY
			// 100.
			Items[30] = new Item(30, "Brass Key", new Sprite(10, 10), new ItemEffect(StatType.MULTITASKING, 10));
			Items[31] = new Item(31, "Steel Key", new Sprite(10, 11), new ItemEffect(StatType.COMPOSURE, 10));
			Items[32] = new Item(32, "Pyramid Key", new Sprite(10, 12), new ItemEffect(StatType.CHARM, 10));
			Items[33] = new Item(33, "Thorn Key", new Sprite(10, 13), new ItemEffect(StatType.CRAFTSMANSHIP, 10));
			Items[34] = new Item(34, "Infinity Key", new Sprite(10, 14), new ItemEffect(StatType.COURAGE, 10));
			Items[35] = new Item(35, "Granite Key", new Sprite(10, 15), new ItemEffect(StatType.HEALTH, 10));
			Items[36] = new Item(36, "Paradox Key", new Sprite(10, 16), new ItemEffect(StatType.WHIMSY, 100));
			// IDs 37–44 are firearm and cannon Items, each giving 10 to a different affinity.
			// These eight cover dark, water, fire, ice, lightning, earth, poison and wind. The ore
			// and crystal ranges later in the table use holy in place of wind.
			Items[37] = new Item(37, "Revolver", new Sprite(10, 17), new ItemEffect(StatType.AFFINITY_ICE, 10));
			Items[38] = new Item(38, "Pistol", new Sprite(10, 18), new ItemEffect(StatType.AFFINITY_WIND, 10));
			Items[39] = new Item(39, "Dark Gun", new Sprite(10, 19), new ItemEffect(StatType.AFFINITY_DARK, 10));
			Items[40] = new Item(40, "Cannon", new Sprite(10, 20), new ItemEffect(StatType.AFFINITY_EARTH, 10));
			Items[41] = new Item(41, "Fire Cannon", new Sprite(10, 21), new ItemEffect(StatType.AFFINITY_FIRE, 10));
			Items[42] = new Item(42, "Water Cannon", new Sprite(10, 22), new ItemEffect(StatType.AFFINITY_WATER, 10));
			Items[43] = new Item(43, "Lightning Cannon", new Sprite(10, 23), new ItemEffect(StatType.AFFINITY_LIGHTNING, 10));
			Items[44] = new Item(44, "Emerald Cannon", new Sprite(10, 24), new ItemEffect(StatType.AFFINITY_POISON, 10));
			// IDs 45–97 are Ingredient entries, the only kind built without an ItemEffect
			// argument, so they carry no stat bonus through this constructor. Row 11 holds 45–76
			// and row 12 holds 77–97.
			Items[45] = new Ingredient(45, "Blackberries", new Sprite(11, 0));
			Items[46] = new Ingredient(46, "Cherry", new Sprite(11, 1));
			Items[47] = new Ingredient(47, "Green Apple", new Sprite(11, 2));
			Items[48] = new Ingredient(48, "Red Apple", new Sprite(11, 3));
			Items[49] = new Ingredient(49, "Orange", new Sprite(11, 4));
			Items[50] = new Ingredient(50, "Grapes", new Sprite(11, 5));
			Items[51] = new Ingredient(51, "Seedless Grapes", new Sprite(11, 6));
			Items[52] = new Ingredient(52, "Watermellon", new Sprite(11, 7));
			Items[53] = new Ingredient(53, "Strawberry", new Sprite(11, 8));
			Items[54] = new Ingredient(54, "Pear", new Sprite(11, 9));
			Items[55] = new Ingredient(55, "Lemon", new Sprite(11, 10));
			Items[56] = new Ingredient(56, "Pineapple", new Sprite(11, 11));
			Items[57] = new Ingredient(57, "Banana", new Sprite(11, 12));
			Items[58] = new Ingredient(58, "Onion", new Sprite(11, 13));
			Items[59] = new Ingredient(59, "Carrot", new Sprite(11, 14));
			Items[60] = new Ingredient(60, "Green Pepper", new Sprite(11, 15));
			Items[61] = new Ingredient(61, "Yellow Pepper", new Sprite(11, 16));
			Items[62] = new Ingredient(62, "Red Pepper", new Sprite(11, 17));
			Items[63] = new Ingredient(63, "Mushroom", new Sprite(11, 18));
			Items[64] = new Ingredient(64, "Eggs", new Sprite(11, 19));
			// Within row 11 the sprite columns stop following ID order after Eggs at column 19.
			// Steak through Skunk Steak (65–67) use 23–25, Dragon Egg (68) uses 30 and the fish
			// (69–71) use 27–29. Bread, Pie and Cheese (72–74) use 20–22 and Giant Acorn (75) uses
			// 26. A new or reordered ingredient therefore needs its column checked, not inferred
			// from its neighbours.
			Items[65] = new Ingredient(65, "Steak", new Sprite(11, 23));
			Items[66] = new Ingredient(66, "Dragon Steak", new Sprite(11, 24));
			// Row 12 resumes strict ID order. Oilstone (77) starts at column 0 and Chain (97) ends
			// at column 20.
			Items[67] = new Ingredient(67, "Skunk Steak", new Sprite(11, 25));
			Items[68] = new Ingredient(68, "Dragon Egg", new Sprite(11, 30));
			Items[69] = new Ingredient(69, "Bluefish", new Sprite(11, 27));
			Items[70] = new Ingredient(70, "Halibut", new Sprite(11, 28));
			Items[71] = new Ingredient(71, "Rainbow Trout", new Sprite(11, 29));
			Items[72] = new Ingredient(72, "Bread", new Sprite(11, 20));
			Items[73] = new Ingredient(73, "Pie", new Sprite(11, 21));
			Items[74] = new Ingredient(74, "Cheese", new Sprite(11, 22));
			Items[75] = new Ingredient(75, "Giant Acorn", new Sprite(11, 26));
			Items[76] = new Ingredient(76, "Pearl", new Sprite(11, 31));
			Items[77] = new Ingredient(77, "Oilstone", new Sprite(12, 0));
			Items[78] = new Ingredient(78, "Iron Ball", new Sprite(12, 1));
			Items[79] = new Ingredient(79, "Holy Water", new Sprite(12, 2));
			Items[80] = new Ingredient(80, "Blank Journal", new Sprite(12, 3));
			Items[81] = new Ingredient(81, "Slip of Paper", new Sprite(12, 4));
			Items[82] = new Ingredient(82, "Phoenix Feather", new Sprite(12, 5));
			Items[83] = new Ingredient(83, "Feather", new Sprite(12, 6));
			Items[84] = new Ingredient(84, "Lobster Claw", new Sprite(12, 7));
			Items[85] = new Ingredient(85, "Scale", new Sprite(12, 8));
			Items[86] = new Ingredient(86, "Bone", new Sprite(12, 9));
			Items[87] = new Ingredient(87, "Eyeball", new Sprite(12, 10));
			Items[88] = new Ingredient(88, "Wing", new Sprite(12, 11));
			Items[89] = new Ingredient(89, "Claw", new Sprite(12, 12));
			Items[90] = new Ingredient(90, "Fur", new Sprite(12, 13));
			Items[91] = new Ingredient(91, "Tentacle", new Sprite(12, 14));
			Items[92] = new Ingredient(92, "Webbed Foot", new Sprite(12, 15));
			Items[93] = new Ingredient(93, "Shell", new Sprite(12, 16));
			Items[94] = new Ingredient(94, "Wood Nymph Wing", new Sprite(12, 17));
			Items[95] = new Ingredient(95, "Beak", new Sprite(12, 18));
			Items[96] = new Ingredient(96, "Tail", new Sprite(12, 19));
			Items[97] = new Ingredient(97, "Chain", new Sprite(12, 20));
			// IDs 98–147 form five blocks of ten metal Components, all in the same material order:
			// copper, silver, gold, platinum, onyx, jade, rubarium, azurite, mythril, alaurium. A
			// material keeps the same stat in every block, and only the value changes by block.
			// Bars give 7, shattered plates 4, plates 5, coins 1 and coin stashes 2. Example: gold
			// maps to CONCENTRATION with values 7, 4, 5, 1 and 2 at IDs 100, 110, 120, 130 and
			// 140.
			Items[98] = new Component(98, "Copper Bar", new Sprite(13, 0), new ItemEffect(StatType.GEOLOGY, 7));
			Items[99] = new Component(99, "Silver Bar", new Sprite(13, 1), new ItemEffect(StatType.APPRAISAL, 7));
			Items[100] = new Component(100, "Gold Bar", new Sprite(13, 2), new ItemEffect(StatType.CONCENTRATION, 7));
			Items[101] = new Component(101, "Platinum Bar", new Sprite(13, 3), new ItemEffect(StatType.STRENGTH, 7));
			Items[102] = new Component(102, "Onyx Bar", new Sprite(13, 4), new ItemEffect(StatType.MAGIC, 7));
			Items[103] = new Component(103, "Jade Bar", new Sprite(13, 5), new ItemEffect(StatType.STAMINA, 7));
			Items[104] = new Component(104, "Rubarium Bar", new Sprite(13, 6), new ItemEffect(StatType.INTELLIGENCE, 7));
			Items[105] = new Component(105, "Azurite Bar", new Sprite(13, 7), new ItemEffect(StatType.AFFINITY_WIND, 7));
			Items[106] = new Component(106, "Mythril Bar", new Sprite(13, 8), new ItemEffect(StatType.HEALTH, 7));
			Items[107] = new Component(107, "Alaurium Bar", new Sprite(13, 9), new ItemEffect(StatType.AFFINITY_STATUS, 7));
			// Shattered plates (108–117) give 4, while the plates here give 5. Plates sit one step
			// above their shattered form and two below the bar.
			Items[108] = new Component(108, "Shattered Copper Plate", new Sprite(13, 10), new ItemEffect(StatType.GEOLOGY, 4));
			Items[109] = new Component(109, "Shattered Silver Plate", new Sprite(13, 11), new ItemEffect(StatType.APPRAISAL, 4));
			Items[110] = new Component(110, "Shattered Gold Plate", new Sprite(13, 12), new ItemEffect(StatType.CONCENTRATION, 4));
			Items[111] = new Component(111, "Shattered Platinum Plate", new Sprite(13, 13), new ItemEffect(StatType.STRENGTH, 4));
			Items[112] = new Component(112, "Shattered Onyx Plate", new Sprite(13, 14), new ItemEffect(StatType.MAGIC, 4));
			Items[113] = new Component(113, "Shattered Jade Plate", new Sprite(13, 15), new ItemEffect(StatType.STAMINA, 4));
			Items[114] = new Component(114, "Shattered Rubarium Plate", new Sprite(13, 16), new ItemEffect(StatType.INTELLIGENCE, 4));
			Items[115] = new Component(115, "Shattered Azurite Plate", new Sprite(13, 17), new ItemEffect(StatType.AFFINITY_WIND, 4));
			Items[116] = new Component(116, "Shattered Mythril Plate", new Sprite(13, 18), new ItemEffect(StatType.HEALTH, 4));
			Items[117] = new Component(117, "Shattered Alaurium Plate", new Sprite(13, 19), new ItemEffect(StatType.AFFINITY_STATUS, 4));
			// Each metal's coin ID is its bar ID plus 30 and its stash ID is its bar ID plus 40.
			// Example: Silver Bar is 99, Silver Coins 129 and Silver Coin Stash 139, all tied to
			// APPRAISAL.
			Items[118] = new Component(118, "Copper Plate", new Sprite(13, 20), new ItemEffect(StatType.GEOLOGY, 5));
			Items[119] = new Component(119, "Silver Plate", new Sprite(13, 21), new ItemEffect(StatType.APPRAISAL, 5));
			Items[120] = new Component(120, "Gold Plate", new Sprite(13, 22), new ItemEffect(StatType.CONCENTRATION, 5));
			Items[121] = new Component(121, "Platinum Plate", new Sprite(13, 23), new ItemEffect(StatType.STRENGTH, 5));
			Items[122] = new Component(122, "Onyx Plate", new Sprite(13, 24), new ItemEffect(StatType.MAGIC, 5));
			Items[123] = new Component(123, "Jade Plate", new Sprite(13, 25), new ItemEffect(StatType.STAMINA, 5));
			Items[124] = new Component(124, "Rubarium Plate", new Sprite(13, 26), new ItemEffect(StatType.INTELLIGENCE, 5));
			Items[125] = new Component(125, "Azurite Plate", new Sprite(13, 27), new ItemEffect(StatType.AFFINITY_WIND, 5));
			Items[126] = new Component(126, "Mythril Plate", new Sprite(13, 28), new ItemEffect(StatType.HEALTH, 5));
			Items[127] = new Component(127, "Alaurium Plate", new Sprite(13, 29), new ItemEffect(StatType.AFFINITY_STATUS, 5));
			Items[128] = new Component(128, "Copper Coins", new Sprite(13, 30), new ItemEffect(StatType.GEOLOGY, 1));
			Items[129] = new Component(129, "Silver Coins", new Sprite(13, 31), new ItemEffect(StatType.APPRAISAL, 1));
			Items[130] = new Component(130, "Gold Coins", new Sprite(14, 0), new ItemEffect(StatType.CONCENTRATION, 1));
			Items[131] = new Component(131, "Platinum Coins", new Sprite(14, 1), new ItemEffect(StatType.STRENGTH, 1));
			Items[132] = new Component(132, "Onyx Coins", new Sprite(14, 2), new ItemEffect(StatType.MAGIC, 1));
			Items[133] = new Component(133, "Jade Coins", new Sprite(14, 3), new ItemEffect(StatType.STAMINA, 1));
			Items[134] = new Component(134, "Rubarium Coins", new Sprite(14, 4), new ItemEffect(StatType.INTELLIGENCE, 1));
			Items[135] = new Component(135, "Azurite Coins", new Sprite(14, 5), new ItemEffect(StatType.AFFINITY_WIND, 1));
			Items[136] = new Component(136, "Mythril Coins", new Sprite(14, 6), new ItemEffect(StatType.HEALTH, 1));
			Items[137] = new Component(137, "Alaurium Coins", new Sprite(14, 7), new ItemEffect(StatType.AFFINITY_STATUS, 1));
			// Rock is a Component whose effect value is 0. It still carries an ItemEffect object
			// rather than null, unlike IDs 0 and 197.
			Items[138] = new Component(138, "Copper Coin Stash", new Sprite(14, 8), new ItemEffect(StatType.GEOLOGY, 2));
			// IDs 149–188 form five blocks of eight affinity Components in one fixed order: dark,
			// water, fire, ice, lightning, earth, poison, holy. The value depends only on the
			// block. Raw ore gives 1, enriched ore 2, crystal 4, pure crystal 5 and gemstone 7.
			Items[139] = new Component(139, "Silver Coin Stash", new Sprite(14, 9), new ItemEffect(StatType.APPRAISAL, 2));
			Items[140] = new Component(140, "Gold Coin Stash", new Sprite(14, 10), new ItemEffect(StatType.CONCENTRATION, 2));
			Items[141] = new Component(141, "Platinum Coin Stash", new Sprite(14, 11), new ItemEffect(StatType.STRENGTH, 2));
			Items[142] = new Component(142, "Onyx Coin Stash", new Sprite(14, 12), new ItemEffect(StatType.MAGIC, 2));
			Items[143] = new Component(143, "Jade Coin Stash", new Sprite(14, 13), new ItemEffect(StatType.STAMINA, 2));
			Items[144] = new Component(144, "Rubarium Coin Stash", new Sprite(14, 14), new ItemEffect(StatType.INTELLIGENCE, 2));
			Items[145] = new Component(145, "Azurite Coin Stash", new Sprite(14, 15), new ItemEffect(StatType.AFFINITY_WIND, 2));
			Items[146] = new Component(146, "Mythril Coin Stash", new Sprite(14, 16), new ItemEffect(StatType.HEALTH, 2));
			// Each enriched ore is its raw ore's ID plus 8 and doubles the value from 1 to 2.
			// Example: Raw Ruby Ore 151 gives AFFINITY_FIRE 1, and Enriched Ruby Ore 159 gives
			// AFFINITY_FIRE 2.
			Items[147] = new Component(147, "Alaurium Coin Stash", new Sprite(14, 17), new ItemEffect(StatType.AFFINITY_STATUS, 2));
			Items[148] = new Component(148, "Rock", new Sprite(14, 18), new ItemEffect(StatType.STRENGTH, 0));
			Items[149] = new Component(149, "Raw Onyx Ore", new Sprite(14, 19), new ItemEffect(StatType.AFFINITY_DARK, 1));
			Items[150] = new Component(150, "Raw Sapphire Ore", new Sprite(14, 20), new ItemEffect(StatType.AFFINITY_WATER, 1));
			Items[151] = new Component(151, "Raw Ruby Ore", new Sprite(14, 21), new ItemEffect(StatType.AFFINITY_FIRE, 1));
			Items[152] = new Component(152, "Raw Diamond Ore", new Sprite(14, 22), new ItemEffect(StatType.AFFINITY_ICE, 1));
			Items[153] = new Component(153, "Raw Amber Ore", new Sprite(14, 23), new ItemEffect(StatType.AFFINITY_LIGHTNING, 1));
			Items[154] = new Component(154, "Raw Amethyst Ore", new Sprite(14, 24), new ItemEffect(StatType.AFFINITY_EARTH, 1));
			// Crystal names differ from the ore names but follow the same affinity order. Dark
			// Crystal at 165 lines up with Raw Onyx Ore at 149, 16 IDs earlier, and both are
			// AFFINITY_DARK.
			Items[155] = new Component(155, "Raw Emerald Ore", new Sprite(14, 25), new ItemEffect(StatType.AFFINITY_POISON, 1));
			Items[156] = new Component(156, "Raw Pucite Ore", new Sprite(14, 26), new ItemEffect(StatType.AFFINITY_HOLY, 1));
			Items[157] = new Component(157, "Enriched Onyx Ore", new Sprite(14, 27), new ItemEffect(StatType.AFFINITY_DARK, 2));
			Items[158] = new Component(158, "Enriched Sapphire Ore", new Sprite(14, 28), new ItemEffect(StatType.AFFINITY_WATER, 2));
			Items[159] = new Component(159, "Enriched Ruby Ore", new Sprite(14, 29), new ItemEffect(StatType.AFFINITY_FIRE, 2));
			Items[160] = new Component(160, "Enriched Diamond Ore", new Sprite(14, 30), new ItemEffect(StatType.AFFINITY_ICE, 2));
			Items[161] = new Component(161, "Enriched Amber Ore", new Sprite(14, 31), new ItemEffect(StatType.AFFINITY_LIGHTNING, 2));
			Items[162] = new Component(162, "Enriched Amethyst Ore", new Sprite(15, 0), new ItemEffect(StatType.AFFINITY_EARTH, 2));
			// Pure crystals sit 8 IDs after their plain crystal and raise the value from 4 to 5.
			// Example: Water Crystal 166 gives AFFINITY_WATER 4, and Pure Water Crystal 174 gives
			// 5.
			Items[163] = new Component(163, "Enriched Emerald Ore", new Sprite(15, 1), new ItemEffect(StatType.AFFINITY_POISON, 2));
			Items[164] = new Component(164, "Enriched Pucite Ore", new Sprite(15, 2), new ItemEffect(StatType.AFFINITY_HOLY, 2));
			Items[165] = new Component(165, "Dark Crystal", new Sprite(15, 3), new ItemEffect(StatType.AFFINITY_DARK, 4));
			Items[166] = new Component(166, "Water Crystal", new Sprite(15, 4), new ItemEffect(StatType.AFFINITY_WATER, 4));
			Items[167] = new Component(167, "Burning Crystal", new Sprite(15, 5), new ItemEffect(StatType.AFFINITY_FIRE, 4));
			Items[168] = new Component(168, "Freezing Crystal", new Sprite(15, 6), new ItemEffect(StatType.AFFINITY_ICE, 4));
			Items[169] = new Component(169, "Lightning Crystal", new Sprite(15, 7), new ItemEffect(StatType.AFFINITY_LIGHTNING, 4));
			Items[170] = new Component(170, "Pulsating Crystal", new Sprite(15, 8), new ItemEffect(StatType.AFFINITY_EARTH, 4));
			// Gemstones sit 32 IDs after the raw ore of the same affinity and give the highest
			// value in the family, 7. Example: Raw Pucite Ore 156 gives AFFINITY_HOLY 1, and
			// Pucite Gemstone 188 gives 7. This block ends at sprite column 26 on row 15.
			Items[171] = new Component(171, "Oozing Crystal", new Sprite(15, 9), new ItemEffect(StatType.AFFINITY_POISON, 4));
			Items[172] = new Component(172, "Radiating Crystal", new Sprite(15, 10), new ItemEffect(StatType.AFFINITY_HOLY, 4));
			Items[173] = new Component(173, "Pure Dark Crystal", new Sprite(15, 11), new ItemEffect(StatType.AFFINITY_DARK, 5));
			Items[174] = new Component(174, "Pure Water Crystal", new Sprite(15, 12), new ItemEffect(StatType.AFFINITY_WATER, 5));
			Items[175] = new Component(175, "Pure Burning Crystal", new Sprite(15, 13), new ItemEffect(StatType.AFFINITY_FIRE, 5));
			Items[176] = new Component(176, "Pure Freezing Crystal", new Sprite(15, 14), new ItemEffect(StatType.AFFINITY_ICE, 5));
			Items[177] = new Component(177, "Pure Lightning Crystal", new Sprite(15, 15), new ItemEffect(StatType.AFFINITY_LIGHTNING, 5));
			Items[178] = new Component(178, "Pure Pulsating Crystal", new Sprite(15, 16), new ItemEffect(StatType.AFFINITY_EARTH, 5));
			// IDs 189–230 are liquid Items, all starting a new sprite row at 16/0. Every entry
			// with an effect gives exactly 1. The range splits into tubes 189–198, bottles
			// 199–207, decantors 208–219 and vials 220–230.
			Items[179] = new Component(179, "Pure Oozing Crystal", new Sprite(15, 17), new ItemEffect(StatType.AFFINITY_POISON, 5));
			Items[180] = new Component(180, "Pure Radiating Crystal", new Sprite(15, 18), new ItemEffect(StatType.AFFINITY_HOLY, 5));
			Items[181] = new Component(181, "Onyx Gemstone", new Sprite(15, 19), new ItemEffect(StatType.AFFINITY_DARK, 7));
			Items[182] = new Component(182, "Sapphire Gemstone", new Sprite(15, 20), new ItemEffect(StatType.AFFINITY_WATER, 7));
			Items[183] = new Component(183, "Ruby Gemstone", new Sprite(15, 21), new ItemEffect(StatType.AFFINITY_FIRE, 7));
			Items[184] = new Component(184, "Diamond Gemstone", new Sprite(15, 22), new ItemEffect(StatType.AFFINITY_ICE, 7));
			Items[185] = new Component(185, "Amber Gemstone", new Sprite(15, 23), new ItemEffect(StatType.AFFINITY_LIGHTNING, 7));
			Items[186] = new Component(186, "Amethyst Gemstone", new Sprite(15, 24), new ItemEffect(StatType.AFFINITY_EARTH, 7));
			// Tube of Broken Dreams is the only entry in the liquid range built with a null
			// effect, so effect handling must cope with null here as well as at ID 0 and for all
			// Equipment.
			Items[187] = new Component(187, "Emerald Gemstone", new Sprite(15, 25), new ItemEffect(StatType.AFFINITY_POISON, 7));
			Items[188] = new Component(188, "Pucite Gemstone", new Sprite(15, 26), new ItemEffect(StatType.AFFINITY_HOLY, 7));
			// Bottles continue on sheet row 16 straight after the tubes, at columns 10 through 18.
			Items[189] = new Item(189, "Tube of Bubbling Insanity", new Sprite(16, 0), new ItemEffect(StatType.COMPOSURE, 1));
			Items[190] = new Item(190, "Tube of Fiery Justice", new Sprite(16, 1), new ItemEffect(StatType.AFFINITY_FIRE, 1));
			Items[191] = new Item(191, "Tube of Organic Fluidity", new Sprite(16, 2), new ItemEffect(StatType.DEXTERITY, 1));
			Items[192] = new Item(192, "Tube of Spitting Acid", new Sprite(16, 3), new ItemEffect(StatType.ENDURANCE, 1));
			Items[193] = new Item(193, "Tube of Fluid Hardness", new Sprite(16, 4), new ItemEffect(StatType.STRENGTH, 1));
			Items[194] = new Item(194, "Tube of Bold Compassion", new Sprite(16, 5), new ItemEffect(StatType.PATIENCE, 1));
			Items[195] = new Item(195, "Tube of Creeping Sloth", new Sprite(16, 6), new ItemEffect(StatType.FINESSE, 1));
			Items[196] = new Item(196, "Tube of Mystic Vision", new Sprite(16, 7), new ItemEffect(StatType.MYSTICISM, 1));
			Items[197] = new Item(197, "Tube of Broken Dreams", new Sprite(16, 8), null);
			// The decantors each give 1 to a different stat. These twelve include PRECOGNITION
			// (215), which appears nowhere else in this table.
			Items[198] = new Item(198, "Tube of Hollow Punishment", new Sprite(16, 9), new ItemEffect(StatType.SCAVENGER, 1));
			Items[199] = new Item(199, "Bottle of Cherry Juice", new Sprite(16, 10), new ItemEffect(StatType.SCHOLARSHIP, 1));
			Items[200] = new Item(200, "Bottle of Orange Juice", new Sprite(16, 11), new ItemEffect(StatType.CONCENTRATION, 1));
			Items[201] = new Item(201, "Bottle of Lemonade", new Sprite(16, 12), new ItemEffect(StatType.AFFINITY_LIGHTNING, 1));
			Items[202] = new Item(202, "Bottle of Water", new Sprite(16, 13), new ItemEffect(StatType.AFFINITY_WATER, 1));
			Items[203] = new Item(203, "Bottle of Prune Juice", new Sprite(16, 14), new ItemEffect(StatType.STAMINA, 1));
			Items[204] = new Item(204, "Bottle of Apple Juice", new Sprite(16, 15), new ItemEffect(StatType.SURVIVALIST, 1));
			Items[205] = new Item(205, "Bottle of Club Soda", new Sprite(16, 16), new ItemEffect(StatType.MULTITASKING, 1));
			Items[206] = new Item(206, "Bottle of Milk", new Sprite(16, 17), new ItemEffect(StatType.OBSERVATION, 1));
			Items[207] = new Item(207, "Bottle of Soda", new Sprite(16, 18), new ItemEffect(StatType.CHARM, 1));
			Items[208] = new Item(208, "Two-Tone Decantor", new Sprite(16, 19), new ItemEffect(StatType.AFFINITY_STATUS, 1));
			Items[209] = new Item(209, "Sparkling Decantor", new Sprite(16, 20), new ItemEffect(StatType.INTELLIGENCE, 1));
			// Vials wrap from the last column of row 16 onto row 17. Vial of Nobility sits at
			// 16/31 and Vial of Illusions at 17/0, and the run ends at Vial of Pure Darkness,
			// 17/9.
			Items[210] = new Item(210, "Jeweled Decantor", new Sprite(16, 21), new ItemEffect(StatType.AFFINITY_HOLY, 1));
			Items[211] = new Item(211, "Ruby Decantor", new Sprite(16, 22), new ItemEffect(StatType.ELEMENTALIST, 1));
			Items[212] = new Item(212, "Sweet Decantor", new Sprite(16, 23), new ItemEffect(StatType.COURAGE, 1));
			Items[213] = new Item(213, "Amber Decantor", new Sprite(16, 24), new ItemEffect(StatType.GEOLOGY, 1));
			Items[214] = new Item(214, "Sapphire Decantor", new Sprite(16, 25), new ItemEffect(StatType.AFFINITY_WIND, 1));
			Items[215] = new Item(215, "Amethyst Decantor", new Sprite(16, 26), new ItemEffect(StatType.PRECOGNITION, 1));
			Items[216] = new Item(216, "Emerald Decantor", new Sprite(16, 27), new ItemEffect(StatType.APPRAISAL, 1));
			Items[217] = new Item(217, "Diamond Decantor", new Sprite(16, 28), new ItemEffect(StatType.CRAFTSMANSHIP, 1));
			Items[218] = new Item(218, "Empty Decantor", new Sprite(16, 29), new ItemEffect(StatType.MAGIC, 1));
			Items[219] = new Item(219, "Onyx Decantor", new Sprite(16, 30), new ItemEffect(StatType.AFFINITY_DARK, 1));
			Items[220] = new Item(220, "Vial of Nobility", new Sprite(16, 31), new ItemEffect(StatType.SORCERY, 1));
			// IDs 231–246 are Equipment entries, each with a null ItemEffect, an EquipmentType and
			// two trailing integers. Their sprites fall on rows 0–9, separate from the rows 9–17
			// cells used by the other kinds. The one exception is row 9, which the necklace shares
			// with the books at columns 13 and above.
			Items[221] = new Item(221, "Vial of Illusions", new Sprite(17, 0), new ItemEffect(StatType.WHIMSY, 1));
			// Weapons are IDs 231–237, and each has a non-zero first trailing integer (1 to 4).
			// Only the sword also has a non-zero second value, at 1. Example: Basic Axe carries 4
			// and 0, while Basic Sword carries 3 and 1.
			Items[222] = new Item(222, "Vial of Inferno", new Sprite(17, 1), new ItemEffect(StatType.STRATEGIST, 1));
			Items[223] = new Item(223, "Vial of Acidity", new Sprite(17, 2), new ItemEffect(StatType.CONDITIONING, 1));
			Items[224] = new Item(224, "Vial of Lemon Extract", new Sprite(17, 3), new ItemEffect(StatType.AGILITY, 1));
			Items[225] = new Item(225, "Vial of Blue Liquid", new Sprite(17, 4), new ItemEffect(StatType.AFFINITY_ICE, 1));
			Items[226] = new Item(226, "Vial of Liquid Mythril", new Sprite(17, 5), new ItemEffect(StatType.AFFINITY_EARTH, 1));
			Items[227] = new Item(227, "Vial of Toxic Slime", new Sprite(17, 6), new ItemEffect(StatType.AFFINITY_POISON, 1));
			// Armor and accessories are IDs 238–246, and every one has 0 as its first trailing
			// integer. The second is 1 for each piece except Basic Armor, which has 2.
			Items[228] = new Item(228, "Vial of Dusk", new Sprite(17, 7), new ItemEffect(StatType.ALCHEMY, 1));
			Items[229] = new Item(229, "Vial of Emptiness", new Sprite(17, 8), new ItemEffect(StatType.ANATOMY, 1));
			Items[230] = new Item(230, "Vial of Pure Darkness", new Sprite(17, 9), new ItemEffect(StatType.HEALTH, 1));
			Items[231] = new Equipment(231, "Basic Sword", new Sprite(0, 0), null, EquipmentType.WEAPON_SWORD, 3, 1);
			Items[232] = new Equipment(232, "Basic Knife", new Sprite(0, 24), null, EquipmentType.WEAPON_KNIFE, 1, 0);
			Items[233] = new Equipment(233, "Basic Staff", new Sprite(1, 25), null, EquipmentType.WEAPON_STAFF, 1, 0);
			// Accessories are IDs 244–246: earring, ring and necklace. They use the same 0 and 1
			// pair as most armor and differ only in EquipmentType and sprite.
			Items[234] = new Equipment(234, "Basic Pole", new Sprite(2, 2), null, EquipmentType.WEAPON_POLE, 2, 0);
			Items[235] = new Equipment(235, "Basic Club", new Sprite(2, 16), null, EquipmentType.WEAPON_MACE, 2, 0);
			// Basic Necklace fills the last slot, index 246, which is why the array length above
			// is 247. An entry appended after it needs both a new index and a larger array.
			Items[236] = new Equipment(236, "Basic Axe", new Sprite(2, 30), null, EquipmentType.WEAPON_AXE, 4, 0);
			Items[237] = new Equipment(237, "Basic Bow", new Sprite(3, 14), null, EquipmentType.WEAPON_BOW, 1, 0);
			Items[238] = new Equipment(238, "Basic Hat", new Sprite(4, 10), null, EquipmentType.ARMOR_HAT, 0, 1);
			Items[239] = new Equipment(239, "Basic Helmet", new Sprite(4, 31), null, EquipmentType.ARMOR_HELMET, 0, 1);
			Items[240] = new Equipment(240, "Basic Clothes", new Sprite(5, 19), null, EquipmentType.ARMOR_CLOTH, 0, 1);
			Items[241] = new Equipment(241, "Basic Armor", new Sprite(6, 15), null, EquipmentType.ARMOR_BODY, 0, 2);
			Items[242] = new Equipment(242, "Basic Gloves", new Sprite(7, 3), null, EquipmentType.ARMOR_GLOVES, 0, 1);
			Items[243] = new Equipment(243, "Basic Shield", new Sprite(7, 21), null, EquipmentType.ARMOR_SHIELD, 0, 1);
			Items[244] = new Equipment(244, "Basic Earring", new Sprite(8, 16), null, EquipmentType.ACCESSORY_EARRING, 0, 1);
			Items[245] = new Equipment(245, "Basic Ring", new Sprite(8, 23), null, EquipmentType.ACCESSORY_RING, 0, 1);
			Items[246] = new Equipment(246, "Basic Necklace", new Sprite(9, 4), null, EquipmentType.ACCESSORY_NECKLACE, 0, 1);
		}
	}
}
