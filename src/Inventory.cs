/*
 * Keeps the player's items as a list of item and count pairs, matched by item ID. AddItem either
 * raises an existing entry's count or inserts a new entry so that names stay in sorted order;
 * RemoveItem takes one away and drops the entry at zero. The Get…List methods each build a new
 * list holding the same entry objects, filtered by item type, effect or an equipment-type flag
 * mask. NextID hands out numbers from the ID counter.
 */
using System;
using System.Collections.Generic;

namespace OCD
{
    public class InventoryEntry
    {
        public Item Entry;
        public int Count;

        public InventoryEntry()
        {
        }

        public InventoryEntry(Item newEntry, int newCount)
        {
            Entry = newEntry;
            Count = newCount;
        }
    }

    public class Inventory
    {
        /// <summary>
        /// Kept sorted by name only through AddItem; a list passed to the second constructor is
        /// used in whatever order it has.
        /// </summary>
        public List<InventoryEntry> items;
        public int ID;

        public Inventory()
        {
            items = new List<InventoryEntry>();
            ID = 1000;
        }

        /// <summary>
        /// Stores the given list reference itself and leaves ID at 0.
        /// </summary>
        public Inventory(List<InventoryEntry> newItems)
        {
            items = newItems;
        }

        public int NextID()
        {
            // Post-increment: on a new Inventory the first call returns 1000 and the next 1001.
            return ID++;
        }

        public int GetItemCount(Item newItem)
        {
            foreach (InventoryEntry e in items)
            {
                if (e.Entry.ID == newItem.ID)
                {
                    return e.Count;
                }
            }

            return 0;
        }

        public void AddItem(Item newItem, int count)
        {
            bool found = false;

            foreach (InventoryEntry e in items)
            {
                if (e.Entry.ID == newItem.ID)
                {
                    // An existing entry keeps its place, since the sort key is the name and not
                    // the count.
                    e.Count += count;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                //Insert into the list in alphabetical order
                found = false;
                for (int i = 0; i < items.Count; i++)
                {
                    // Inserts before the first entry whose name sorts after the new one, so adding
                    // "Bow" to [Axe, Sword] puts it at index 1, and equal names go after the
                    // existing ones.
                    if (newItem.Name.CompareTo(items[i].Entry.Name) < 0)
                    {
                        items.Insert(i, new InventoryEntry(newItem, count));
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // Reached on an empty list or when no name sorts after the new one.
                    items.Add(new InventoryEntry(newItem, count));
                }
            }

        }

        public bool RemoveItem(Item newItem)
        {
            foreach (InventoryEntry e in items)
            {
                if (e.Entry.ID == newItem.ID)
                {
                    e.Count--;
                    if (e.Count == 0)
                    {
                        // Removing inside the foreach is possible only because the method returns
                        // at once, before the enumerator moves on.
                        items.Remove(e);
                    }
                    return true;
                }
            }

            return false;
        }

        public List<InventoryEntry> GetUsableItemList()
        {
            List<InventoryEntry> temp = new List<InventoryEntry>();

            foreach (InventoryEntry e in items)
            {
                if (e.Entry.Effect != null)
                {
                    temp.Add(e);
                }
            }

            return temp;
        }

        public List<InventoryEntry> GetEquipmentList()
        {
            List<InventoryEntry> temp = new List<InventoryEntry>();

            foreach (InventoryEntry e in items)
            {
                if (e.Entry.Type == ItemType.EQUIPMENT)
                {
                    temp.Add(e);
                }
            }

            return temp;
        }

        public List<InventoryEntry> GetEquipmentList(EquipmentType type)
        {
            List<InventoryEntry> temp = new List<InventoryEntry>();

            foreach (InventoryEntry e in items)
            {
                // The cast assumes every EQUIPMENT-typed item is an Equipment; any shared flag bit
                // with the mask counts as a match.
                if (e.Entry.Type == ItemType.EQUIPMENT && (((Equipment)(e.Entry)).EquipmentType & type) != 0)
                {
                    temp.Add(e);
                }
            }

            return temp;
        }

        public List<InventoryEntry> GetComponentList()
        {
            List<InventoryEntry> temp = new List<InventoryEntry>();

            foreach (InventoryEntry e in items)
            {
                if (e.Entry.Type == ItemType.COMPONENT)
                {
                    temp.Add(e);
                }
            }

            return temp;
        }

        public List<InventoryEntry> GetIngredientList()
        {
            List<InventoryEntry> temp = new List<InventoryEntry>();

            foreach (InventoryEntry e in items)
            {
                if (e.Entry.Type == ItemType.INGREDIENT)
                {
                    temp.Add(e);
                }
            }

            return temp;
        }
    }
}
