/*
 * Item that its full constructor tags as ItemType.COMPONENT after the base Item constructor takes
 * the id, name, image and effect; the empty constructor sets nothing itself.
 */
using System;
using System.ComponentModel;

namespace OCD
{
    public class Component : Item
    {
        #region Initialization

        public Component()
        {
        }

        public Component(int newID, string newName, Sprite newImage, ItemEffect newModifier)
            : base(newID, newName, newImage, newModifier)
        {
            Type = ItemType.COMPONENT;
        }
        #endregion
    }
}
