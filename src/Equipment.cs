/*
 * Item that adds an equipment type and attack and defense values. The full constructor passes the
 * id, name, image and effect to Item, then stores the three extra values and sets Type to
 * ItemType.EQUIPMENT.
 */
using System;

namespace OCD
{
    public class Equipment : Item
    {

        #region Fields
        public EquipmentType EquipmentType;

        public long Attack;
        public long Defense;
        #endregion

        #region Initialization

        public Equipment()
        {
        }

        public Equipment(int newID, string newName, Sprite newImage, ItemEffect newEffect,
            EquipmentType newType, long newAttack, long newDefense)
            : base(newID, newName, newImage, newEffect)
        {
            EquipmentType = newType;
            Attack = newAttack;
            Defense = newDefense;

            Type = ItemType.EQUIPMENT;
        }

        #endregion
    }
}
