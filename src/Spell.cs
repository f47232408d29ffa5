/*
 * Holds a spell's type, affinity, display name and sprite, set through the constructor into public
 * fields that stay writable.
 */
using System;
using Microsoft.Xna.Framework;

namespace OCD
{
    public class Spell
    {
        public SpellType Type;
        public Affinity AffinityType;
        public string Name;
        public Sprite Image;

        public Spell(SpellType newType, Affinity newAffinity, string newName, Sprite newImage)
        {
            Type = newType;
            AffinityType = newAffinity;
            Name = newName;
            Image = newImage;
        }
    }
}
