/*
 * Builds, once per program run, a fixed catalog of equipment templates and uses it to give new
 * equipment a random three-part name and an image. The static constructor fills four pieces of
 * shared state: two word arrays, a list of BaseEquipment entries, and a dictionary. Each entry
 * holds a sprite pair, a type and a list of base nouns. The dictionary maps each EquipmentType to
 * the list positions of that type's entries. CreateEquipment draws a prefix, then one of the
 * positions listed for the requested type, then a noun from that entry, then a postfix, and passes
 * the entry's Image into a new Equipment. The dictionary's position arrays only stay correct if
 * entries are appended in exactly the order they assume, so the two must always be edited
 * together.
 */
using System;
using System.Collections.Generic;


namespace OCD
{    
	/// <summary>
	/// Holds the list of possible item names and images.
	/// </summary>
	public static class EquipmentMap
	{
		// Equipment naming info
		static string[]			prefixes;
		/// <summary>
		/// prefixes and postfixes are assigned only in the static constructor and read only by
		/// CreateEquipment. It picks one word from each with Next(0, Length), so every element can
		/// be chosen and words can be added or removed with no other change. An empty array would
		/// make Next(0, 0) return 0, and the indexing would then throw.
		/// </summary>
		static string[]			postfixes;
		// Static map of items.
		static List<BaseEquipment> items = new List<BaseEquipment>();
		// Index of item types
		static Dictionary<EquipmentType, int[]>		typeIndexes =
			new Dictionary<EquipmentType, int[]>();

		/// <summary>
		/// Initializes the <see cref="OCD.EquipmentMap"/> class.
		/// </summary>
		static EquipmentMap()
		{
			// Each name list below holds the base nouns for one category, and an entry's noun is
			// drawn only from the list it was built with. A word placed in two lists, such as
			// Blade for swords and knives, therefore appears in both categories. The static field
			// initializers for items and typeIndexes run before this constructor body, so both
			// collections already exist when the Add calls below use them.
			List<String> swordNames = new List<string>(new String[] {
				"Sword", "Edge", "Blade", "Broadsword", "Longsword",
				"Falchion", "Saber", "Backsword", "Claymore"});
			// Used by all 16 knife entries at positions 24 to 39; each name draw picks one of
			// these six words with equal chance.
			List<String> knifeNames = new List<string>(new String[] {
				"Knife", "Dagger", "Blade", "Stiletto", "Dirk", "Tip"});
			// Used by the 8 push-knife entries at positions 40 to 47.
			List<String> pushKnifeNames = new List<string>(new String[] {
				"Knife", "Dagger", "Blade", "Fist"});
			// Used by the 5 gauntlet weapon entries at positions 48 to 52; Hand and Fist also
			// occur in other lists, so those nouns are not unique to this type.
			List<String> gauntletNames = new List<string>(new String[] {
				"Knuckles", "Glove", "Gauntlet", "Hand", "Fist"});
			// Used by the 13 staff entries at positions 53 to 65.
			List<String> staffNames = new List<string>(new String[] {
				"Staff", "Stick", "Wand", "Rod", "Scepter"});
			// Used by the 14 pole entries at positions 66 to 79.
			List<String> poleNames = new List<string>(new String[] {
				"Pole", "Lance", "Halberd", "Poleaxe", "Spear"});
			// Used by the 6 mace entries at positions 80 to 85.
			List<String> maceNames = new List<string>(new String[] {
				"Mace", "Club", "Hammer"});
			// Used by the 3 flail entries at positions 86 to 88; because Mace is listed here too,
			// a flail can get the same noun as a mace.
			List<String> flailNames = new List<string>(new String[] {
				"Flail", "Mace", "Chain", "Whip"});
			// Holds a single word, so every throwing entry built with this list is always named
			// Star; only positions 90 to 92 use it.
			List<String> throwingNames = new List<string>(new String[] {
				"Star"});
			// Battle Axe contains a space, so an axe can end up with a four-word name such as
			// Heavy Battle Axe of War.
			List<String> axeNames = new List<string>(new String[] {
				"Axe", "Cleaver", "Battle Axe", "Hatchet"});
			// Used by the 16 bow entries at positions 110 to 125.
			List<String> bowNames = new List<string>(new String[] {
				"Bow", "Longbow", "String"});
			// Used by the 12 arrow entries at positions 126 to 137.
			List<String> arrowNames = new List<string>(new String[] {
				"Arrow", "Bolt"});
			// Used by the 9 hat entries at positions 138 to 146.
			List<String> hatNames = new List<string>(new String[] {
				"Hat", "Cap", "Bonnet"});
			// Helmet entries switch between this list and helmetNamesMen in pairs, so only half of
			// the helmet images can be named Skullcap or Cap.
			List<String> helmetNames = new List<string>(new String[] {
				"Helmet", "Cap", "Skullcap"});
			// The alternate helmet list; an entry built with it can only be called Helmet or Helm.
			List<String> helmetNamesMen = new List<string>(new String[] {
				"Helmet", "Helm"});
			// Used by the 8 cloth entries at positions 179 to 186.
			List<String> clothNames = new List<string>(new String[] {
				"Cloth", "Covering", "Robes", "Garb", "Clothing", "Rags"});
			// Used by the 40 body entries at positions 187 to 226, the largest block in the
			// catalog.
			List<String> bodyNames = new List<string>(new String[] {
				"Armor", "Suit", "Plate", "Gear"});
			// Used by the 8 glove entries at positions 227 to 234; Gauntlet and Hand also appear
			// in the gauntlet weapon list.
			List<String> glovesNames = new List<string>(new String[] {
				"Gloves", "Gauntlet", "Mitts", "Hand"});
			// Used by the 27 shield entries at positions 235 to 261.
			List<String> shieldNames = new List<string>(new String[] {
				"Shield", "Protector", "Barrier"});
			// Used by the 10 boot entries at positions 262 to 271.
			List<String> bootsNames = new List<string>(new String[] {
				"Boots", "Footwear", "Shoes"});
			// Holds a single word, so all 4 earring entries at positions 272 to 275 are always
			// named Earrings.
			List<String> earringNames = new List<string>(new String[] {
				"Earrings"});
			// Used by the 3 medal entries at positions 276 to 278; Pendant is shared with
			// necklaceNames.
			List<String> medalNames = new List<string>(new String[] {
				"Medal", "Pendant", "Medallion"});
			// Used by the 11 ring entries at positions 279 to 289.
			List<String> ringNames = new List<string>(new String[] {
				"Ring", "Circle"});
			// Used by the 11 necklace entries at positions 290 to 300, the last block in the list.
			List<String> necklaceNames = new List<string>(new String[] {
				"Necklace", "Pendant"});
			// Prefixes become the first word of every name and are placed directly before the noun
			// with a space. Possessive forms such as Warrior's therefore read correctly, and
			// position in the array only matters for which draw value selects a word, e.g. index 2
			// gives Holy.
			prefixes = new String[] {
				"Rigid", "Bright", "Holy", "Strong", "Quick", "Slow",
				"Potent", "Serene", "Docile", "Glowing", "Natural",
				"Slimy", "Demonic", "Odorous", "Scaled", "Ancient",
				"Arcane", "Shining", "Dull", "Exciting", "Boring",
				"Venomous", "Burning", "Freezing", "Seething",
				"Searing", "Aural", "Runic", "Rare", "Unique", "Common",
				"Noble", "Elegant", "Legendary", "Gilded", "Royal",
				"Epic", "Sacred", "Ordinary", "Magical", "Gothic",
				"Weak", "Greater", "Lesser", "Ghostly", "Ornate",
				"Constant", "Bloody", "Sticky", "Dry", "Sinful",
				"Original", "Duplicate", "Iconic", "Heavy", "Swift",
				"Echoing", "Silent", "Stoic", "Defining", "Uncommon",
				"Lunar", "Unholy", "Basic", "Psychotic", "Striking",
				"Earthly", "Joyous", "Divine", "Shocking", "Sparkling",
				"Hissing", "Psychic", "Sleepy", "Mindless", "Fuming",
				"Bulging", "Mournful", "Artificial", "Cleansing",
				"Corroding", "Terminal", "Scathing", "Avian", "Cosmic",
				"Astral", "Ethereal", "Obsessive", "Resonating",
				"Iridescent", "Growling", "Impatient", "Timeless",
				"Warrior's", "Cleric's", "Damp", "Dismissing", "Approving",
				"Solid", "Sturdy", "Limp", "Battered", "Debilitating"
			};
			// Postfixes are appended after " of ", so each word is meant to read naturally after
			// of. For example, index 10 gives Haze and completes a name as "... of Haze".
			postfixes = new String[] {
				"Brilliance", "Dullness", "Strength", "Agility", "Knowledge",
				"Power", "Evil", "Pain", "Hope", "Civility", "Haze",
				"Protection", "Domination", "Creation", "Destruction",
				"Stability", "Instability", "Darkness", "Light",
				"Serenity", "Complacency", "Excellence", "Harmony",
				"Disharmony", "Discord", "Enchantment", "Fate", "Judgement",
				"Flattery", "Sincerity", "Trickery", "Deceit", "Fluidity",
				"Equality", "Quality", "Conquest", "Balance", "Offense",
				"Defense", "Wealth", "Poverty", "Valor", "Bravery", "Doom",
				"Delinquency", "Tranquility", "Irritation", "Greed",
				"Penance", "Depravity", "Dismay", "Ruin", "Honor", "Fear",
				"Despair", "Kindness", "Anguish", "Hunger", "Insanity",
				"Fairness", "Command", "Death", "Beauty", "Delight",
				"Vengeance", "Memory", "Foresight", "Punishment",
				"Indulgence", "Annulment", "Haste", "Regret", "Suspense",
				"Integrity", "Scalding", "Insomnia", "Time", "Alure",
				"Grounding", "Compulsion", "Disorder", "Destiny", "Growth",
				"Worship", "Battle", "War", "Duality", "Audacity", "Faith",
				"Finality", "Binding", "Force", "Frailty", "Legend", "Boredom",
				"Ages", "Spirit", "Eternity", "Clarity", "Confusion",
				"Prejudice"
			};
			// SWORD
			typeIndexes.Add(EquipmentType.WEAPON_SWORD,
				new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10,
					11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21,
					22, 23});
			// Entry order is the contract with typeIndexes: the sword array lists 0 through 23,
			// which are exactly the positions these 24 Adds fill because the list starts empty.
			// The sprite pair for the entry at position i is (i / 32, i % 32) throughout the
			// catalog; for example, position 23 gets (0, 23).
			items.Add(new BaseEquipment(new Sprite(0, 0), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 1), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 2), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 3), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 4), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 5), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 6), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 7), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 8), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 9), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 10), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 11), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 12), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 13), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 14), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 15), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 16), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 17), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 18), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 19), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 20), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 21), EquipmentType.WEAPON_SWORD, swordNames));
			items.Add(new BaseEquipment(new Sprite(0, 22), EquipmentType.WEAPON_SWORD, swordNames));
			// Last sword entry, at position 23; the next Add lands at 24, which is where the knife
			// array begins.
			items.Add(new BaseEquipment(new Sprite(0, 23), EquipmentType.WEAPON_SWORD, swordNames));
			// KNIFE
			typeIndexes.Add(EquipmentType.WEAPON_KNIFE, 
				new int[] {24, 25, 26, 27, 28, 29, 30, 31, 32,
					33, 34, 35, 36, 37, 38, 39});
			// Knife entries occupy positions 24 to 39, matching their index array; inserting or
			// removing any entry above would shift these and every later block out of line with
			// their arrays.
			items.Add(new BaseEquipment(new Sprite(0, 24), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(0, 25), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(0, 26), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(0, 27), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(0, 28), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(0, 29), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(0, 30), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(0, 31), EquipmentType.WEAPON_KNIFE, knifeNames));
			// Position 32 is where the second sprite number wraps from 31 back to 0 and the first
			// rises to 1, following the i / 32 and i % 32 rule.
			items.Add(new BaseEquipment(new Sprite(1, 0), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 1), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 2), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 3), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 4), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 5), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 6), EquipmentType.WEAPON_KNIFE, knifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 7), EquipmentType.WEAPON_KNIFE, knifeNames));
			// Push Knife
			typeIndexes.Add(EquipmentType.WEAPON_PUSHKNIFE, 
				new int[] {40, 41, 42, 43, 44, 45, 46, 47});
			// Push-knife entries fill positions 40 to 47, sprites (1, 8) through (1, 15).
			items.Add(new BaseEquipment(new Sprite(1, 8), EquipmentType.WEAPON_PUSHKNIFE, pushKnifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 9), EquipmentType.WEAPON_PUSHKNIFE, pushKnifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 10), EquipmentType.WEAPON_PUSHKNIFE, pushKnifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 11), EquipmentType.WEAPON_PUSHKNIFE, pushKnifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 12), EquipmentType.WEAPON_PUSHKNIFE, pushKnifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 13), EquipmentType.WEAPON_PUSHKNIFE, pushKnifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 14), EquipmentType.WEAPON_PUSHKNIFE, pushKnifeNames));
			items.Add(new BaseEquipment(new Sprite(1, 15), EquipmentType.WEAPON_PUSHKNIFE, pushKnifeNames));
			// Gauntlet
			typeIndexes.Add(EquipmentType.WEAPON_GAUNTLET, 
				new int[] {48, 49, 50, 51, 52});
			// Gauntlet entries fill positions 48 to 52, sprites (1, 16) through (1, 20).
			items.Add(new BaseEquipment(new Sprite(1, 16), EquipmentType.WEAPON_GAUNTLET, gauntletNames));
			items.Add(new BaseEquipment(new Sprite(1, 17), EquipmentType.WEAPON_GAUNTLET, gauntletNames));
			items.Add(new BaseEquipment(new Sprite(1, 18), EquipmentType.WEAPON_GAUNTLET, gauntletNames));
			items.Add(new BaseEquipment(new Sprite(1, 19), EquipmentType.WEAPON_GAUNTLET, gauntletNames));
			items.Add(new BaseEquipment(new Sprite(1, 20), EquipmentType.WEAPON_GAUNTLET, gauntletNames));
			// Staff
			typeIndexes.Add(EquipmentType.WEAPON_STAFF, 
				new int[] {53, 54, 55, 56, 57, 58, 59, 60, 61, 62,
					63, 64, 65});
			// Staff entries fill positions 53 to 65; the block crosses the wrap at position 64,
			// which gets sprite (2, 0).
			items.Add(new BaseEquipment(new Sprite(1, 21), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 22), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 23), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 24), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 25), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 26), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 27), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 28), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 29), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 30), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(1, 31), EquipmentType.WEAPON_STAFF, staffNames));
			// Position 64 gives 64 / 32 = 2 and 64 % 32 = 0, hence the pair (2, 0).
			items.Add(new BaseEquipment(new Sprite(2, 0), EquipmentType.WEAPON_STAFF, staffNames));
			items.Add(new BaseEquipment(new Sprite(2, 1), EquipmentType.WEAPON_STAFF, staffNames));
			// Pole
			typeIndexes.Add(EquipmentType.WEAPON_POLE, 
				new int[] {66, 67, 68, 69, 70, 71, 72, 73, 74, 75,
					76, 77, 78, 79});
			// Pole entries fill positions 66 to 79, sprites (2, 2) through (2, 15).
			items.Add(new BaseEquipment(new Sprite(2, 2), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 3), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 4), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 5), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 6), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 7), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 8), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 9), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 10), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 11), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 12), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 13), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 14), EquipmentType.WEAPON_POLE, poleNames));
			items.Add(new BaseEquipment(new Sprite(2, 15), EquipmentType.WEAPON_POLE, poleNames));
			// Mace
			typeIndexes.Add(EquipmentType.WEAPON_MACE, 
				new int[] {80, 81, 82, 83, 84, 85});
			// Mace entries fill positions 80 to 85, sprites (2, 16) through (2, 21).
			items.Add(new BaseEquipment(new Sprite(2, 16), EquipmentType.WEAPON_MACE, maceNames));
			items.Add(new BaseEquipment(new Sprite(2, 17), EquipmentType.WEAPON_MACE, maceNames));
			items.Add(new BaseEquipment(new Sprite(2, 18), EquipmentType.WEAPON_MACE, maceNames));
			items.Add(new BaseEquipment(new Sprite(2, 19), EquipmentType.WEAPON_MACE, maceNames));
			items.Add(new BaseEquipment(new Sprite(2, 20), EquipmentType.WEAPON_MACE, maceNames));
			items.Add(new BaseEquipment(new Sprite(2, 21), EquipmentType.WEAPON_MACE, maceNames));
			// Flail
			typeIndexes.Add(EquipmentType.WEAPON_FLAIL, 
				new int[] {86, 87, 88});
			// Flail entries fill positions 86 to 88, sprites (2, 22) through (2, 24).
			items.Add(new BaseEquipment(new Sprite(2, 22), EquipmentType.WEAPON_FLAIL, flailNames));
			items.Add(new BaseEquipment(new Sprite(2, 23), EquipmentType.WEAPON_FLAIL, flailNames));
			items.Add(new BaseEquipment(new Sprite(2, 24), EquipmentType.WEAPON_FLAIL, flailNames));
			// Throwing
			typeIndexes.Add(EquipmentType.WEAPON_THROWING, 
				new int[] {89, 90, 91, 92, 93});
			// Position 89, the first throwing entry, gets its own plural noun list, so it is named
			// Blades, Knives or Daggers rather than Star.
			items.Add(new BaseEquipment(new Sprite(2, 25), EquipmentType.WEAPON_THROWING, 
				new List<String>(new String[] {"Blades", "Knives", "Daggers"})));
			// Positions 90 to 92 share throwingNames, so each of them always gets the noun Star.
			items.Add(new BaseEquipment(new Sprite(2, 26), EquipmentType.WEAPON_THROWING, 
				throwingNames));
			items.Add(new BaseEquipment(new Sprite(2, 27), EquipmentType.WEAPON_THROWING, 
				throwingNames));
			items.Add(new BaseEquipment(new Sprite(2, 28), EquipmentType.WEAPON_THROWING, 
				throwingNames));
			// Position 93 gets its own one-word list, so its noun is always Stars.
			items.Add(new BaseEquipment(new Sprite(2, 29), EquipmentType.WEAPON_THROWING, 
				new List<String>(new String[] {"Stars"})));
			// Axe
			typeIndexes.Add(EquipmentType.WEAPON_AXE, 
				new int[] {94, 95, 96, 97, 98, 99, 100, 101, 102, 103,
					104, 105, 106, 107, 108, 109});
			// Axe entries fill positions 94 to 109; the block wraps at position 96, which gets
			// sprite (3, 0).
			items.Add(new BaseEquipment(new Sprite(2, 30), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(2, 31), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 0), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 1), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 2), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 3), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 4), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 5), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 6), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 7), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 8), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 9), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 10), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 11), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 12), EquipmentType.WEAPON_AXE, axeNames));
			items.Add(new BaseEquipment(new Sprite(3, 13), EquipmentType.WEAPON_AXE, axeNames));
			// Bow
			typeIndexes.Add(EquipmentType.WEAPON_BOW, 
				new int[] {110, 111, 112, 113, 114, 115, 116, 117, 118, 119,
					120, 121, 122, 123, 124, 125});
			// Bow entries fill positions 110 to 125, sprites (3, 14) through (3, 29).
			items.Add(new BaseEquipment(new Sprite(3, 14), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 15), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 16), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 17), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 18), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 19), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 20), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 21), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 22), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 23), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 24), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 25), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 26), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 27), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 28), EquipmentType.WEAPON_BOW, bowNames));
			items.Add(new BaseEquipment(new Sprite(3, 29), EquipmentType.WEAPON_BOW, bowNames));
			// Arrow
			typeIndexes.Add(EquipmentType.WEAPON_ARROW, 
				new int[] {126, 127, 128, 129, 130, 131, 132, 133, 134, 135,
					136, 137});
			// Arrow entries fill positions 126 to 137; position 128 wraps to sprite (4, 0).
			items.Add(new BaseEquipment(new Sprite(3, 30), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(3, 31), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 0), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 1), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 2), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 3), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 4), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 5), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 6), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 7), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 8), EquipmentType.WEAPON_ARROW, arrowNames));
			items.Add(new BaseEquipment(new Sprite(4, 9), EquipmentType.WEAPON_ARROW, arrowNames));
			// Hat
			typeIndexes.Add(EquipmentType.ARMOR_HAT, 
				new int[] {138, 139, 140, 141, 142, 143, 144, 145, 146});
			// Hat entries fill positions 138 to 146, sprites (4, 10) through (4, 18).
			items.Add(new BaseEquipment(new Sprite(4, 10), EquipmentType.ARMOR_HAT, hatNames));
			items.Add(new BaseEquipment(new Sprite(4, 11), EquipmentType.ARMOR_HAT, hatNames));
			items.Add(new BaseEquipment(new Sprite(4, 12), EquipmentType.ARMOR_HAT, hatNames));
			items.Add(new BaseEquipment(new Sprite(4, 13), EquipmentType.ARMOR_HAT, hatNames));
			items.Add(new BaseEquipment(new Sprite(4, 14), EquipmentType.ARMOR_HAT, hatNames));
			items.Add(new BaseEquipment(new Sprite(4, 15), EquipmentType.ARMOR_HAT, hatNames));
			items.Add(new BaseEquipment(new Sprite(4, 16), EquipmentType.ARMOR_HAT, hatNames));
			items.Add(new BaseEquipment(new Sprite(4, 17), EquipmentType.ARMOR_HAT, hatNames));
			items.Add(new BaseEquipment(new Sprite(4, 18), EquipmentType.ARMOR_HAT, hatNames));
			// Helmet
			typeIndexes.Add(EquipmentType.ARMOR_HELMET, 
				new int[] {147, 148, 149, 150, 151, 152, 153, 154, 155, 156,
					157, 158, 159, 160, 161, 162, 163, 164, 165, 166,
					167, 168, 169, 170, 171, 172, 173, 174, 175, 176,
					177, 178});
			// Helmet entries fill positions 147 to 178, 32 in all, in groups of four. With k =
			// position minus 147, k % 4 of 0 or 1 uses helmetNames, while 2 or 3 uses
			// helmetNamesMen. For example, position 149 (k = 2) uses the second list.
			items.Add(new BaseEquipment(new Sprite(4, 19), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(4, 20), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(4, 21), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(4, 22), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(4, 23), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(4, 24), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(4, 25), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(4, 26), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(4, 27), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(4, 28), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(4, 29), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(4, 30), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(4, 31), EquipmentType.ARMOR_HELMET, helmetNames));
			// Position 160 gives 160 / 32 = 5 and 160 % 32 = 0, so the sprite pair wraps to (5, 0)
			// in the middle of the helmet block.
			items.Add(new BaseEquipment(new Sprite(5, 0), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(5, 1), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(5, 2), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(5, 3), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(5, 4), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(5, 5), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(5, 6), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(5, 7), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(5, 8), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(5, 9), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(5, 10), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(5, 11), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(5, 12), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(5, 13), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(5, 14), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(5, 15), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(5, 16), EquipmentType.ARMOR_HELMET, helmetNames));
			items.Add(new BaseEquipment(new Sprite(5, 17), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			items.Add(new BaseEquipment(new Sprite(5, 18), EquipmentType.ARMOR_HELMET, helmetNamesMen));
			// Cloth
			typeIndexes.Add(EquipmentType.ARMOR_CLOTH, 
				new int[] {179, 180, 181, 182, 183, 184, 185, 186});
			// Cloth entries fill positions 179 to 186, sprites (5, 19) through (5, 26).
			items.Add(new BaseEquipment(new Sprite(5, 19), EquipmentType.ARMOR_CLOTH, clothNames));
			items.Add(new BaseEquipment(new Sprite(5, 20), EquipmentType.ARMOR_CLOTH, clothNames));
			items.Add(new BaseEquipment(new Sprite(5, 21), EquipmentType.ARMOR_CLOTH, clothNames));
			items.Add(new BaseEquipment(new Sprite(5, 22), EquipmentType.ARMOR_CLOTH, clothNames));
			items.Add(new BaseEquipment(new Sprite(5, 23), EquipmentType.ARMOR_CLOTH, clothNames));
			items.Add(new BaseEquipment(new Sprite(5, 24), EquipmentType.ARMOR_CLOTH, clothNames));
			items.Add(new BaseEquipment(new Sprite(5, 25), EquipmentType.ARMOR_CLOTH, clothNames));
			items.Add(new BaseEquipment(new Sprite(5, 26), EquipmentType.ARMOR_CLOTH, clothNames));
			// Body
			typeIndexes.Add(EquipmentType.ARMOR_BODY, 
				new int[] {187, 188, 189, 190, 191, 192, 193, 194, 195, 196,
					197, 198, 199, 200, 201, 202, 203, 204, 205, 206,
					207, 208, 209, 210, 211, 212, 213, 214, 215, 216,
					217, 218, 219, 220, 221, 222, 223, 224, 225, 226});
			// Body entries fill positions 187 to 226. At 40 entries this is the widest block, so a
			// body item can receive any of 40 images with equal chance.
			items.Add(new BaseEquipment(new Sprite(5, 27), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(5, 28), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(5, 29), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(5, 30), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(5, 31), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 0), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 1), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 2), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 3), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 4), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 5), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 6), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 7), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 8), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 9), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 10), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 11), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 12), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 13), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 14), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 15), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 16), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 17), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 18), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 19), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 20), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 21), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 22), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 23), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 24), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 25), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 26), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 27), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 28), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 29), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 30), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(6, 31), EquipmentType.ARMOR_BODY, bodyNames));
			// Position 224 wraps to sprite (7, 0), still within the body block.
			items.Add(new BaseEquipment(new Sprite(7, 0), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(7, 1), EquipmentType.ARMOR_BODY, bodyNames));
			items.Add(new BaseEquipment(new Sprite(7, 2), EquipmentType.ARMOR_BODY, bodyNames));
			// Gloves
			typeIndexes.Add(EquipmentType.ARMOR_GLOVES, 
				new int[] {227, 228, 229, 230, 231, 232, 233, 234});
			// Glove entries fill positions 227 to 234, sprites (7, 3) through (7, 10).
			items.Add(new BaseEquipment(new Sprite(7, 3), EquipmentType.ARMOR_GLOVES, glovesNames));
			items.Add(new BaseEquipment(new Sprite(7, 4), EquipmentType.ARMOR_GLOVES, glovesNames));
			items.Add(new BaseEquipment(new Sprite(7, 5), EquipmentType.ARMOR_GLOVES, glovesNames));
			items.Add(new BaseEquipment(new Sprite(7, 6), EquipmentType.ARMOR_GLOVES, glovesNames));
			items.Add(new BaseEquipment(new Sprite(7, 7), EquipmentType.ARMOR_GLOVES, glovesNames));
			items.Add(new BaseEquipment(new Sprite(7, 8), EquipmentType.ARMOR_GLOVES, glovesNames));
			items.Add(new BaseEquipment(new Sprite(7, 9), EquipmentType.ARMOR_GLOVES, glovesNames));
			items.Add(new BaseEquipment(new Sprite(7, 10), EquipmentType.ARMOR_GLOVES, glovesNames));
			// Shield
			typeIndexes.Add(EquipmentType.ARMOR_SHIELD, 
				new int[] {235, 236, 237, 238, 239, 240, 241, 242, 243, 244,
					245, 246, 247, 248, 249, 250, 251, 252, 253, 254,
					255, 256, 257, 258, 259, 260, 261});
			// Shield entries fill positions 235 to 261; position 256 wraps to sprite (8, 0).
			items.Add(new BaseEquipment(new Sprite(7, 11), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 12), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 13), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 14), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 15), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 16), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 17), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 18), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 19), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 20), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 21), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 22), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 23), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 24), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 25), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 26), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 27), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 28), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 29), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 30), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(7, 31), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(8, 0), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(8, 1), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(8, 2), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(8, 3), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(8, 4), EquipmentType.ARMOR_SHIELD, shieldNames));
			items.Add(new BaseEquipment(new Sprite(8, 5), EquipmentType.ARMOR_SHIELD, shieldNames));
			// Boots
			typeIndexes.Add(EquipmentType.ARMOR_BOOTS, 
				new int[] {262, 263, 264, 265, 266, 267, 268, 269, 270, 271});
			// Boot entries fill positions 262 to 271, sprites (8, 6) through (8, 15).
			items.Add(new BaseEquipment(new Sprite(8, 6), EquipmentType.ARMOR_BOOTS, bootsNames));
			items.Add(new BaseEquipment(new Sprite(8, 7), EquipmentType.ARMOR_BOOTS, bootsNames));
			items.Add(new BaseEquipment(new Sprite(8, 8), EquipmentType.ARMOR_BOOTS, bootsNames));
			items.Add(new BaseEquipment(new Sprite(8, 9), EquipmentType.ARMOR_BOOTS, bootsNames));
			items.Add(new BaseEquipment(new Sprite(8, 10), EquipmentType.ARMOR_BOOTS, bootsNames));
			items.Add(new BaseEquipment(new Sprite(8, 11), EquipmentType.ARMOR_BOOTS, bootsNames));
			items.Add(new BaseEquipment(new Sprite(8, 12), EquipmentType.ARMOR_BOOTS, bootsNames));
			items.Add(new BaseEquipment(new Sprite(8, 13), EquipmentType.ARMOR_BOOTS, bootsNames));
			items.Add(new BaseEquipment(new Sprite(8, 14), EquipmentType.ARMOR_BOOTS, bootsNames));
			items.Add(new BaseEquipment(new Sprite(8, 15), EquipmentType.ARMOR_BOOTS, bootsNames));
			// Earring
			typeIndexes.Add(EquipmentType.ACCESSORY_EARRING, 
				new int[] {272, 273, 274, 275});
			// Earring entries fill positions 272 to 275, sprites (8, 16) through (8, 19).
			items.Add(new BaseEquipment(new Sprite(8, 16), EquipmentType.ACCESSORY_EARRING, earringNames));
			items.Add(new BaseEquipment(new Sprite(8, 17), EquipmentType.ACCESSORY_EARRING, earringNames));
			items.Add(new BaseEquipment(new Sprite(8, 18), EquipmentType.ACCESSORY_EARRING, earringNames));
			items.Add(new BaseEquipment(new Sprite(8, 19), EquipmentType.ACCESSORY_EARRING, earringNames));
			// Medal
			typeIndexes.Add(EquipmentType.ACCESSORY_MEDAL, 
				new int[] {276, 277, 278});
			// Medal entries fill positions 276 to 278, sprites (8, 20) through (8, 22).
			items.Add(new BaseEquipment(new Sprite(8, 20), EquipmentType.ACCESSORY_MEDAL, medalNames));
			items.Add(new BaseEquipment(new Sprite(8, 21), EquipmentType.ACCESSORY_MEDAL, medalNames));
			items.Add(new BaseEquipment(new Sprite(8, 22), EquipmentType.ACCESSORY_MEDAL, medalNames));
			// Ring
			typeIndexes.Add(EquipmentType.ACCESSORY_RING, 
				new int[] {279, 280, 281, 282, 283, 284, 285, 286, 287, 288, 289});
			// Ring entries fill positions 279 to 289; position 288 wraps to sprite (9, 0).
			items.Add(new BaseEquipment(new Sprite(8, 23), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(8, 24), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(8, 25), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(8, 26), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(8, 27), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(8, 28), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(8, 29), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(8, 30), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(8, 31), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(9, 0), EquipmentType.ACCESSORY_RING, ringNames));
			items.Add(new BaseEquipment(new Sprite(9, 1), EquipmentType.ACCESSORY_RING, ringNames));
			// Necklace
			typeIndexes.Add(EquipmentType.ACCESSORY_NECKLACE, 
				new int[] {290, 291, 292, 293, 294, 295, 296, 297, 298, 299,
					300});
			// Necklace entries fill positions 290 to 300, matching their index array.
			items.Add(new BaseEquipment(new Sprite(9, 2), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			items.Add(new BaseEquipment(new Sprite(9, 3), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			items.Add(new BaseEquipment(new Sprite(9, 4), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			items.Add(new BaseEquipment(new Sprite(9, 5), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			items.Add(new BaseEquipment(new Sprite(9, 6), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			items.Add(new BaseEquipment(new Sprite(9, 7), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			items.Add(new BaseEquipment(new Sprite(9, 8), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			items.Add(new BaseEquipment(new Sprite(9, 9), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			items.Add(new BaseEquipment(new Sprite(9, 10), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			items.Add(new BaseEquipment(new Sprite(9, 11), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
			// Final Add, at position 300. After it the list holds 301 entries, so a new category's
			// index array would start at 301, and by the same rule its first sprite would be (9,
			// 13).
			items.Add(new BaseEquipment(new Sprite(9, 12), EquipmentType.ACCESSORY_NECKLACE, necklaceNames));
		}

		/// <summary>
		/// Creates a piece of equipment with a random name and image.
		/// Requires a type to determine which sprite will be associated
		/// with the equipment.
		/// </summary>
		public static Equipment CreateEquipment(int newID, ItemEffect newEffect,
			EquipmentType newType, Int64 newAttack, Int64 newDefense)
		{
			// Four values are drawn from this one generator in a fixed order: prefix, entry, noun,
			// postfix. Reordering the draws changes which name a given generator state produces.
			Random rand = Global.RANDOM;
			string name;
			// Next(0, Length) yields 0 up to Length minus 1, so any prefix can be picked and the
			// upper bound is never out of range.
			name = prefixes[rand.Next(0, prefixes.Length)];
			// The result is a position in items, not an offset within the type; for ARMOR_HAT, a
			// draw of 2 gives position 140. A type that was never added to typeIndexes makes the
			// dictionary indexer throw KeyNotFoundException.
			int theChosenOne = typeIndexes[newType][rand.Next(0,
				typeIndexes[newType].Length)];
			// The noun comes from the chosen entry's own Names list; for example, position 140
			// uses hatNames, and a draw of 1 gives Cap, making the name so far "Holy Cap".
			name += " " + items[theChosenOne].
				Names[rand.Next(0, items[theChosenOne].Names.Count)];
			// Completes the name; with postfix index 10 the example becomes "Holy Cap of Haze".
			name += " of " + postfixes[rand.Next(0, postfixes.Length)];
			// The image is taken from the same entry that supplied the noun, so the name and
			// picture always describe the same catalog entry. The id, effect, type, attack and
			// defense pass through unchanged.
			return new Equipment(newID, name, items[theChosenOne].Image,
				newEffect, newType, newAttack, newDefense);
		}
	}
}
