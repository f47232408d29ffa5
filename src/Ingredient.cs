using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    /// <summary>
    /// Special item type that represents ingridients, which cannot be used
    /// </summary>
    public class Ingredient : Item
    {

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Ingredient() { }

        /// <summary>
        /// Creates a new ingredient
        /// </summary>
        /// <param name="newID">Ingredient ID</param>
        /// <param name="newName">Ingredient name</param>
        /// <param name="newImage">Ingredient image</param>
        public Ingredient(int newID, string newName, Sprite newImage) : base(newID, newName, newImage, null)
        {
            // This overrides the ITEM type set by the base constructor. Because the effect passed
            // to the base is null, UseItem never changes a stat for an ingredient.
            Type = ItemType.INGREDIENT;
        }
    }
}
