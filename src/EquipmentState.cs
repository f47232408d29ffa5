/*
 * Shows the current character's equipment slots, one row per slot, and lets the player move a
 * cursor over them, open a chooser for the selected slot, or take its item off. The constructor
 * caches the sprite sheet, the XP bar texture, the profile's current character and the profile's
 * inventory. Draw and every button handler share the index field as the selected slot. A pushes an
 * EquipmentSelectState for that slot when the inventory holds a matching item, X moves the
 * equipped item back into the inventory, and B pops the state stack.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    public class EquipmentState : BaseState
    {
        /* Variables */

        private Texture2D sprites;
        /// <summary>
        /// Selected slot, kept between 0 and equippedItems.Length - 1 by the wrap-around in the Up
        /// and Down handlers; A and X also cast it to EquipmentPosition.
        /// </summary>
        private int index;
        /// <summary>
        /// Read once in the constructor, so Draw and the handlers keep working on this one
        /// character for the state's lifetime.
        /// </summary>
        private Character character;
        private Inventory inventory;
        private Texture2D xpBar;

        /* Constructor */

        public EquipmentState(StateManager newParent) : base(newParent) 
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            index = 0;
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
            // The character list is indexed by the profile's current character number, which must
            // be a valid index into that list.
            character = profile.GetCharacters()[profile.GetCurrentCharacter()];
            inventory = profile.GetInventory();

            SetPresence(GamerPresenceMode.SettingUpMatch);
        }

        /* Functions */

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            // Border height grows with the number of slot names at 36 pixels per row plus 6; with
            // six names that is 6 * 36 + 6 = 222.
            asset.DrawBorder(spriteBatch, 80, 90, 490, Constants.EQUIPMENT_NAME.Length * 36 + 6, Color.Blue);
            // Loops over the equipped-item array but also reads EQUIPMENT_NAME[i], so the name
            // array must be at least as long as the slot array.
            for (int i = 0; i < character.equippedItems.Length; i++)
            {
                if (character.equippedItems[i] != null)
                {
                    // Icon source cell is the item's Image tile coordinates times TILE_SIZE, drawn
                    // at the row's y of 96 + i * 36.
                    spriteBatch.Draw(sprites, Global.AdjustedVector2(235, 96 + i * 36),
                        new Rectangle(character.equippedItems[i].Image.X * AssetManager.TILE_SIZE, character.equippedItems[i].Image.Y * AssetManager.TILE_SIZE, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                        Color.White);
                }
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, Constants.EQUIPMENT_NAME[i], false, Color.White, Color.Black, Global.AdjustedVector2(100, 104 + i * 36));
                // Only the selected row is drawn in glowColor and gets the detail panel, the X
                // prompt and the attack and defense figures.
                if (i == index)
                {
                    if (character.equippedItems[i] == null)
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "None", false, glowColor, Color.Black, Global.AdjustedVector2(275, 104 + i * 36));
                    }
                    else
                    {
                        // The X "Remove" prompt appears only when the selected slot holds an item,
                        // matching Button_X_Pressed, which plays the error sound on an empty slot.
                        spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 374), 
                            new Rectangle(BorderMap.Buttons[ButtonType.X].X*AssetManager.TILE_SIZE, BorderMap.Buttons[ButtonType.X].Y*AssetManager.TILE_SIZE, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE)
                            , Color.White);
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Remove", false, Color.White, Color.Black, Global.AdjustedVector2(515, 382));

                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, character.equippedItems[i].Name, false, glowColor, Color.Black, Global.AdjustedVector2(275, 104 + i * 36));
                        if (character.equippedItems[i].Effect != null)
                        {
                            // The effect's stat, cast to int, indexes SKILL_NAME; a Change of 3
                            // shows "Increases " + that name + " by 3".
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Increases " + Constants.SKILL_NAME[(int)character.equippedItems[i].Effect.Stat] + " by " + character.equippedItems[i].Effect.Change, false, Color.White, Color.Black, Global.AdjustedVector2(126, 346));
                        }
                        else
                        {
                            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "No Effects", false, Color.White, Color.Black, Global.AdjustedVector2(126, 346));
                        }

                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Attack", true, Color.White, Color.Black, Global.AdjustedVector2(450, 321));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Defense", true, Color.White, Color.Black, Global.AdjustedVector2(525, 321));
                        // Concatenating with "" turns the int into text for the drawing call.
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "" + character.equippedItems[i].Attack, true, Color.White, Color.Black, Global.AdjustedVector2(450, 346));
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "" + character.equippedItems[i].Defense, true, Color.White, Color.Black, Global.AdjustedVector2(525, 346));


                    }
                }
                else
                {
                    if (character.equippedItems[i] == null)
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "None", false, Color.White, Color.Black, Global.AdjustedVector2(275, 104 + i * 36));
                    }
                    else
                    {
                        text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, character.equippedItems[i].Name, false, Color.White, Color.Black, Global.AdjustedVector2(275, 104 + i * 36));
                    }
                }

                
            }

            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402),
            new Rectangle(BorderMap.Buttons[ButtonType.B].X * AssetManager.TILE_SIZE, BorderMap.Buttons[ButtonType.B].Y * AssetManager.TILE_SIZE, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE)
            , Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));

            // Cursor y is TILE_SIZE * index + 96 while rows step by 36 pixels, so cursor and row
            // line up when TILE_SIZE is 36.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(199, AssetManager.TILE_SIZE * index + 96), Global.CURSOR_AREA, Color.White);
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Equipment", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));
            spriteBatch.End();
        }

        /// <summary>
        /// Runs the base update first, then reads input, which calls the Button_*_Pressed handlers
        /// below.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            HandleInput(gameTime); //Input

        }

        public override void Button_A_Pressed()
        {
            // ANY_EQUIPMENT stays as the mask if index falls outside 0 to 5.
            EquipmentType type = EquipmentType.ANY_EQUIPMENT; ;
            // Each slot maps to a flag mask; GetEquipmentList keeps an item when its EquipmentType
            // shares any bit with this mask.
            switch (index)
            {
                case 0:
                    type = EquipmentType.ARMOR_HAT | EquipmentType.ARMOR_HELMET;
                    break;
                case 1:
                    type = EquipmentType.ARMOR_CLOTH | EquipmentType.ARMOR_BODY;
                    break;
                case 2:
                    type = EquipmentType.WEAPON_SWORD | EquipmentType.WEAPON_KNIFE
                        | EquipmentType.WEAPON_PUSHKNIFE | EquipmentType.WEAPON_AXE
                        | EquipmentType.WEAPON_MACE | EquipmentType.WEAPON_FLAIL
                        | EquipmentType.WEAPON_POLE | EquipmentType.WEAPON_BOW
                        | EquipmentType.WEAPON_ARROW | EquipmentType.WEAPON_GAUNTLET
                        | EquipmentType.WEAPON_STAFF | EquipmentType.WEAPON_THROWING
                        | EquipmentType.ARMOR_GLOVES | EquipmentType.ARMOR_SHIELD;
                    break;
                // Slots 2 and 3 build the same mask, so both accept the same weapons, gloves and
                // shields.
                case 3:
                    type = EquipmentType.WEAPON_SWORD | EquipmentType.WEAPON_KNIFE
                        | EquipmentType.WEAPON_PUSHKNIFE | EquipmentType.WEAPON_AXE
                        | EquipmentType.WEAPON_MACE | EquipmentType.WEAPON_FLAIL
                        | EquipmentType.WEAPON_POLE | EquipmentType.WEAPON_BOW
                        | EquipmentType.WEAPON_ARROW | EquipmentType.WEAPON_GAUNTLET
                        | EquipmentType.WEAPON_STAFF | EquipmentType.WEAPON_THROWING
                        | EquipmentType.ARMOR_GLOVES | EquipmentType.ARMOR_SHIELD;
                    break;
                case 4:
                    type = EquipmentType.ARMOR_BOOTS;
                    break;
                case 5:
                    type = EquipmentType.ANY_ACCESSORY;
                    break;
            }

            // For slot 4 the mask is ARMOR_BOOTS alone; with no boots in the inventory the count
            // is 0, the error sound plays and nothing is pushed.
            if (inventory.GetEquipmentList(type).Count > 0)
            {
                audio.PlaySound(Sound.MENU_SELECT);
                // The slot index is cast to EquipmentPosition, so slot order here must match that
                // enum's order.
                parent.Push(new EquipmentSelectState(parent, type, (EquipmentPosition)index));
            }
            else
            {
                audio.PlaySound(Sound.ERROR);
            }
            
            base.Button_A_Pressed();
        }

        public override void Button_B_Pressed()
        {
            audio.PlaySound(Sound.MENU_CANCEL);
            parent.Pop();
            base.Button_B_Pressed();
        }

        public override void Button_X_Pressed()
        {
            if (character.equippedItems[index] != null)
            {
                audio.PlaySound(Sound.UNEQUIP);
                // Clearing the slot with null and adding whatever ChangeEquipment returns back
                // into the inventory, one at a time.
                inventory.AddItem(character.ChangeEquipment((EquipmentPosition)index, null), 1);
            }
            else
            {
                audio.PlaySound(Sound.ERROR);
            }
            base.Button_X_Pressed();
        }

        public override void Button_Up_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Pre-decrement then wrap: moving up from slot 0 lands on the last slot.
            if (--index < 0)
            {
                index = character.equippedItems.Length-1;
            }
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // Pre-increment then wrap: moving down from the last slot returns to slot 0.
            if (++index > character.equippedItems.Length - 1)
            {
                index = 0;
            }
            base.Button_Down_Pressed();
        }
    }
}
