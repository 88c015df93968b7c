/*
 * Records which model items a construction stage adds and which it removes, plus attributes
 * attached to added items. AddItem with StageAction.Added or StageAction.Removed moves an item
 * between the two lists, so an item ends up in only one of them. RemoveItem drops every trace of
 * an item. Each call returns whether anything changed and calls Modify in that case. Clear empties
 * everything without calling Modify.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CI.DataModel;
using System.Collections;

namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    [System.Reflection.Obfuscation(Feature = "renaming")]
    class ConstructionStageStructuralElements : PersistentBase, IConstructionStageStructuralElements
    {
        private IList<IModelItem> addedItem;
        private IList<IModelItem> removedItem;
        /// <summary>
        /// Attributes are stored as item and attribute pairs, so one item can carry several
        /// entries.
        /// </summary>
        private IList<KeyValuePair<IModelItem, object>> itemAttributes;

        public ConstructionStageStructuralElements()
            : base()
        {
            this.addedItem = new List<IModelItem>();
            this.removedItem = new List<IModelItem>();
            this.itemAttributes = new List<KeyValuePair<IModelItem, object>>();
        }

        public IEnumerable<IModelItem> AddedItems { get { return this.addedItem; } }
        public IEnumerable<IModelItem> RemovedItems { get { return this.removedItem; } }
        public IEnumerable<KeyValuePair<IModelItem, object>> ItemAttributes { get { return this.itemAttributes; } }
        
        public bool AddItem(IModelItem item, StageAction action, IList<object> attributes = null)
        {
            return this.AddBase(item, action, attributes);
        }

        public bool RemoveItem(IModelItem item)
        {
            return this.RemoveBase(item);
        }

        public void Clear()
        {
            this.addedItem.Clear();
            this.removedItem.Clear();

            // The null check matters because AddBase can recreate this list lazily.
            if (this.itemAttributes != null)
            {
                this.itemAttributes.Clear();
            }
        }

        private bool AddBase(IModelItem item, StageAction action, IList<object> attributes)
        {
            bool modified = false;
            // Any action other than Added or Removed changes nothing and returns false.
            if (action == StageAction.Added)
            {
                modified = this.removedItem.Remove(item); // remove item from RemovedItem collection
                // If the item is already added, the new attributes are ignored and any earlier
                // ones are kept.
                if (!this.addedItem.Contains(item))
                {
                    this.addedItem.Add(item);

                    if (attributes != null && attributes.Any())
                    {
                        if (this.itemAttributes == null)
                        {
                            this.itemAttributes = new List<KeyValuePair<IModelItem, object>>();
                        }

                        foreach (object att in attributes)
                        {
                            this.itemAttributes.Add(new KeyValuePair<IModelItem, object>(item, att));
                        }
                    }

                    modified = true;
                }
            }
            else if (action == StageAction.Removed)
            {
                // Example: after AddItem(x, Added, [a, b]) the lists hold added [x] and attributes
                // (x, a), (x, b); AddItem(x, Removed) then leaves added empty, removed [x] and no
                // attributes, and returns true.
                modified = this.addedItem.Remove(item); // remove item from AddedItem collection
                if (!this.removedItem.Contains(item))
                {
                    this.removedItem.Add(item);

                    // Matches pairs by reference to the item; the list is copied with ToList
                    // first, so removing from itemAttributes does not disturb the enumeration.
                    List<KeyValuePair<IModelItem, object>> removedItem = itemAttributes.Where(c => c.Key == item).ToList();
                    foreach (var a in removedItem)
                    {
                        this.itemAttributes.Remove(a); // remone added attributes
                        modified = true;
                    }

                    modified = true;
                }
            }

            if (modified)
                this.Modify();
            return modified;
        }

        private bool RemoveBase(IModelItem item)
        {
            // The non-short-circuit | makes both removals run even when the first one succeeds.
            bool modified = this.addedItem.Remove(item) | this.removedItem.Remove(item);

            List<KeyValuePair<IModelItem, object>> removedItem = itemAttributes.Where(c => c.Key == item).ToList();
            foreach (var a in removedItem)
            {
                this.itemAttributes.Remove(a); // remone added attributes
                modified = true;
            }

            if (modified)
                this.Modify();
            return modified;
        }
    }
}
