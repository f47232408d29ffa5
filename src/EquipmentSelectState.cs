using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace OCD
{
	// Lets the player choose the equipment for one of a character's slots
	public class EquipmentSelectState : BaseState
	{
		private Texture2D sprites; // UI sprites
		private int index; // keeps track of the item being selected
		private int topIndex; // shows which index is the top item of the window
		private int maxIndex = 6; // Max items to show in the window
		private Texture2D xpBar;
		private Character character; // To be used in pulling the currently-equipped item
		private List<InventoryEntry> inventory; // List of equipment to allow selection from
		EquipmentPosition position; // What the 'slot' is, determines if/how the currentEquipment is displayed
		string equipmentName; // Displays what the picked item is (e.g. Weapon, Helm, etc.)
		Equipment currentEquipment; // The equipment currently in the above position

		// Constructor
		public EquipmentSelectState(StateManager newParent, EquipmentType equipmentType, EquipmentPosition equipmentPosition) : base(newParent)
		{
			// Initialize state variables
			this.sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
			this.xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
			// The slot position picks the heading text, so positions and that name table must stay
			// in the same order.
			this.equipmentName = Constants.EQUIPMENT_NAME[(int)equipmentPosition];
			this.index = 0;
			this.topIndex = 0;
			// Equips the character currently selected in the profile, not a character passed in.
			this.character = profile.GetCharacters()[profile.GetCurrentCharacter()];
			this.inventory = profile.GetInventory().GetEquipmentList(equipmentType);
			this.position = equipmentPosition;
			// Taken once when the screen opens and used as the baseline for every stat-change
			// figure drawn below.
			this.currentEquipment = character.equippedItems[(int)position];

			SetPresence(GamerPresenceMode.InGameStore);
		}

		// Draw the world and overlay
		public override void Draw()
		{
			// Immediate sorting draws everything in call order, so later calls such as the cursor
			// and headers land on top of the rows.
			spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

			// Draw the bakground
			spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

			// Draw the window
			asset.DrawBorder(spriteBatch, 80, 90, 490, Math.Min(inventory.Count, maxIndex + 1) * 36 + 6, Color.Blue);

			// Give a bit of padding for text
			int padding = 0;
			// Cycle through inventory items
			for (int i = topIndex; i <= topIndex + maxIndex && i < inventory.Count; i++)
			{
				// Row number within the window, where 0 is the top visible row. Row 2 is drawn at
				// y = 96 + 2 * 36 = 168.
				padding = i - topIndex;
				// Draw items
				spriteBatch.Draw(sprites, Global.AdjustedVector2(86, 96 + padding * 36), new Rectangle(AssetManager.TILE_SIZE * inventory[i].Entry.Image.X, AssetManager.TILE_SIZE * inventory[i].Entry.Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
				
				// Highlight the item if currently selected
				if (i == index)
				{
					text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, inventory[i].Entry.Name, false, glowColor, Color.Black, Global.AdjustedVector2(126, 104 + padding * 36)); // Name

					// Draw the stats from the equipment
					text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, ((Equipment)inventory[i].Entry).Attack.ToString(), true, glowColor, Color.Black, Global.AdjustedVector2(450, 104 + padding * 36)); // Attack
					text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, ((Equipment)inventory[i].Entry).Defense.ToString(), true, glowColor, Color.Black, Global.AdjustedVector2(525, 104 + padding * 36)); // Defense

					// Draw the quantity of items held
					// If more than 99, display too many
					if (inventory[i].Count < 100)
					{
						// Counts of 100 or more are shown as "x99" so the text stays short.
						text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "x" + inventory[i].Count, false, Color.White, Color.Black, Global.AdjustedVector2(86, 382)); // Quantity
					}
					else
					{
						text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "x99", false, Color.White, Color.Black, Global.AdjustedVector2(86, 382)); // Quantity															
					}

					// Show the stat change from the current equipment
					if (currentEquipment != null)
					{
						// Attack
						// Same
						if (((Equipment)inventory[i].Entry).Attack == currentEquipment.Attack)
						{
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "---", true, Color.White, Color.Black, Global.AdjustedVector2(450, 382)); // Attack
						}
						// Better
						else if (((Equipment)inventory[i].Entry).Attack >= currentEquipment.Attack)
						{
							// Equal values were handled above, so this branch only runs when the
							// new attack is strictly higher.
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "+" + (((Equipment)inventory[i].Entry).Attack - currentEquipment.Attack), true, Color.LimeGreen, Color.Black, Global.AdjustedVector2(450, 382)); // Attack
						}
						// Worse
						else
						{
							// The sign is written by hand and the difference is taken the other
							// way round, so the number stays positive. For example, 5 against 8
							// shows "-3".
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "-" + (currentEquipment.Attack - ((Equipment)inventory[i].Entry).Attack), true, Color.Red, Color.Black, Global.AdjustedVector2(450, 382)); // Attack
						}

						// Defense
						// Same
						if (((Equipment)inventory[i].Entry).Defense == currentEquipment.Defense)
						{
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "---", true, Color.White, Color.Black, Global.AdjustedVector2(525, 382)); // Defense
						}
						// Better
						else if (((Equipment)inventory[i].Entry).Defense >= currentEquipment.Defense)
						{
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "+" + (((Equipment)inventory[i].Entry).Defense - currentEquipment.Defense), true, Color.LimeGreen, Color.Black, Global.AdjustedVector2(525, 382)); // Defense
						}
						// Worse
						else
						{
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "-" + (currentEquipment.Defense - ((Equipment)inventory[i].Entry).Defense), true, Color.Red, Color.Black, Global.AdjustedVector2(525, 382)); // Defense
						}
					}
					else
					{
						// Attack
						if (((Equipment)inventory[i].Entry).Attack > 0)
						{
							// With nothing equipped, the item is compared against zero. A value of
							// zero or less shows "---".
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "+" + ((Equipment)inventory[i].Entry).Attack, true, Color.LimeGreen, Color.Black, Global.AdjustedVector2(450, 382)); // Attack
						}
						else
						{
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "---", true, Color.White, Color.Black, Global.AdjustedVector2(450, 382)); // Attack
						}

						// Defense
						if (((Equipment)inventory[i].Entry).Defense > 0)
						{
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "+" + ((Equipment)inventory[i].Entry).Defense, true, Color.LimeGreen, Color.Black, Global.AdjustedVector2(525, 382)); // Defense
						}
						else
						{
							text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "---", true, Color.White, Color.Black, Global.AdjustedVector2(525, 382)); // Defense
						}
					}

					// See if the item has any effects
					if (inventory[i].Entry.Effect != null)
					{
						// The effect's Stat is used as an index into the skill names, so the two
						// must stay in the same order.
						text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Increases " + Constants.SKILL_NAME[(int)inventory[i].Entry.Effect.Stat] + " by " + inventory[i].Entry.Effect.Change, false, Color.White, Color.Black, Global.AdjustedVector2(126, 382)); // Effect
					}
					else
					{
						text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "No Effects", false, Color.White, Color.Black, Global.AdjustedVector2(126, 382)); // Effect
					}
				}
				else
				{
					text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, inventory[i].Entry.Name, false, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + padding * 36)); // Name
					text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, ((Equipment)inventory[i].Entry).Attack.ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(450, 104 + padding * 36)); // Attack
					text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, ((Equipment)inventory[i].Entry).Defense.ToString(), true, Color.White, Color.Black, Global.AdjustedVector2(525, 104 + padding * 36)); // Defense
				}
			}

			// Draw header for attack & defense
			text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Attack", true, Color.White, Color.Black, Global.AdjustedVector2(450, 68)); // Attack
			text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Defense", true, Color.White, Color.Black, Global.AdjustedVector2(525, 68)); // Defense

			// Show whether there are more items above/below the cursor, and whether the cursor can still move
			if (topIndex != 0)
			{
				spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 50), new Rectangle(AssetManager.TILE_SIZE * Global.UP_ARROW.X, AssetManager.TILE_SIZE * Global.UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
			}
			// Shows the down arrow while entries exist past the last visible row. For example,
			// with 10 items and topIndex 0, 0 + 6 < 9, so the arrow is drawn.
			if (topIndex + maxIndex < inventory.Count - 1)
			{
				spriteBatch.Draw(sprites, Global.AdjustedVector2(50, 106 + (maxIndex + 1) * 36), new Rectangle(AssetManager.TILE_SIZE * Global.DOWN_ARROW.X, AssetManager.TILE_SIZE * Global.DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
			}
			// The cursor is placed by its offset from the top visible row, not by its absolute
			// index.
			spriteBatch.Draw(sprites, Global.AdjustedVector2(50, AssetManager.TILE_SIZE * (index - topIndex) + 96), Global.CURSOR_AREA, Color.White);

			// Draw header
			spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
			text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, equipmentName, true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));

			// Draw back button
			spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
			text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1f, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));
		
			spriteBatch.End();
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			// Handle keyboard and controller input
			HandleInput(gameTime);
		}

		public override void Button_A_Pressed()
		{
			// Play sound
			audio.PlaySound(Sound.MENU_SELECT);
			// With an empty list, A only closes the screen and nothing changes.
			if (inventory.Count > 0)
			{
				// Remove the item from inventory
				profile.GetInventory().RemoveItem(inventory[index].Entry);

				// Return old item if equipped
				if (character.equippedItems[(int)position] != null)
				{
					// ChangeEquipment's return value is added back to the inventory as one unit.
					// That value is only used when the slot was filled.
					profile.GetInventory().AddItem(character.ChangeEquipment(position, (Equipment)inventory[index].Entry), 1);
				}
				else
				{
					character.ChangeEquipment(position, (Equipment)inventory[index].Entry);
				}
			}
			// Go back
			parent.Pop();
			// The state is popped first, so the base handler runs after this screen has been
			// removed from the stack.
			base.Button_A_Pressed();
		}

		// Go back
		public override void Button_B_Pressed()
		{
			// Play sound
			audio.PlaySound(Sound.MENU_CANCEL);
			// Go back
			parent.Pop();
			base.Button_B_Pressed();
		}

		public override void Button_Up_Pressed()
		{
			// Play sound
			audio.PlaySound(Sound.MENU_CHANGE);
			// If can decrease index, then do so
			if (--index < 0)
			{
				// Stop at the top
				index = 0;
			}
			// If the index is above the shown items, move the index down
			else if (index < topIndex)
			{
				// Scrolls up one row so the selected entry becomes the top visible row.
				topIndex = index;
			}
			base.Button_Up_Pressed();
		}

		public override void Button_Down_Pressed()
		{
			// Play sound
			audio.PlaySound(Sound.MENU_CHANGE);
			// If can increase index, then do so
			if (++index > inventory.Count - 1)
			{
				// Stop at the bottom
				index = inventory.Count - 1;
			}
			// If the index is below the shown items, move the index up
			else if (index > topIndex + maxIndex)
			{
				// Scrolls so the selected entry becomes the bottom visible row. For example, index
				// 7 with maxIndex 6 gives topIndex 1.
				topIndex = index - maxIndex;
			}
			base.Button_Down_Pressed();
		}

		public override void Button_Left_Trigger_Pressed()
		{
			// Play sound
			audio.PlaySound(Sound.MENU_CHANGE);
			// See if at the top of the visible entries
			if (index == topIndex)
			{
				// move index by the visible list size
				index -= maxIndex;
				// Cap
				if (index < 0)
				{
					index = 0;
				}
				// Paging up keeps the cursor on the top row. For example, index 10 at the top
				// moves to index 4 with topIndex 4.
				topIndex = index;
			}
			else
			{
				// Move cursor to the top visible entry
				index = topIndex;
			}
			base.Button_Left_Trigger_Pressed();
		}

		// Pagine down and select last position at bottom of window
		public override void Button_Right_Trigger_Pressed()
		{
			// Play sound
			audio.PlaySound(Sound.MENU_CHANGE);
			// A second press with the cursor already on the bottom row pages down a whole window.
			// Otherwise the cursor first jumps to the bottom row.
			if (index == topIndex + maxIndex)
			{
				// move index by the visible list size
				index += maxIndex;
				// Cap
				if (index > inventory.Count - 1)
				{
					index = inventory.Count - 1;
				}
				// The window is scrolled so the selection sits on its bottom row. With 20 items,
				// index 6 moves to index 12 with topIndex 6. With 9 items, the index is capped at
				// 8 and topIndex becomes 2.
				topIndex = index - maxIndex;
			}
			else
			{
				// Move cursor to the bottom visible entry
				index = topIndex + maxIndex;
				// Cap
				if (index > inventory.Count - 1)
				{
					// In a list shorter than the window, the bottom visible entry is the last
					// item.
					index = inventory.Count - 1;
				}
			}
			base.Button_Right_Trigger_Pressed();
		}
	}
}
