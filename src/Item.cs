using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace OCD
{
    /// <summary>
    /// Defines an item
    /// </summary>
    [XmlInclude(typeof(Ingredient))]
    [XmlInclude(typeof(Equipment))]
    [XmlInclude(typeof(Component))]
    public class Item
    {
        /// <summary>
        /// Item ID, used to look up more specific details
        /// </summary>
        public int ID;

        /// <summary>
        /// Item name
        /// </summary>
        public string Name;

        /// <summary>
        /// Item picture
        /// </summary>
        public Sprite Image;

        /// <summary>
        /// Item effect
        /// </summary>
        public ItemEffect Effect;

        /// <summary>
        /// Item type
        /// </summary>
        public ItemType Type;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Item() { }

        /// <summary>
        /// Creates a new Item
        /// </summary>
        /// <param name="newID">Item ID</param>
        /// <param name="newName">Item name</param>
        /// <param name="newImage">Item image</param>
        /// <param name="newEffect">Item effect</param>
        public Item(int newID, string newName, Sprite newImage, ItemEffect newEffect)
        {
            // Every item built through this constructor is typed as ITEM. Subclasses set their own
            // type after this base call.
            ID = newID;
            Name = newName;
            Image = newImage;
            Effect = newEffect;
            Type = ItemType.ITEM;
        }

        /// <summary>
        /// Uses the item by performing the item effect on the character
        /// </summary>
        /// <param name="character">Character to modify</param>
        public void UseItem(Character character)
        {
            // A null Effect makes UseItem do nothing. Ingredients are built with a null effect, so
            // using one never changes a stat.
            if (Effect != null)
                character.IncreaseStat(Effect.Stat, Effect.Change);
        }
    }
}
