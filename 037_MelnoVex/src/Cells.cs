/*
 * Keeps an ordered list of document values that can be enumerated with foreach. The list can be
 * built empty, from one or more values, or around an existing list. A null list is created on the
 * first Add and is treated as empty when enumerating.
 */
using System.Collections;
using System.Collections.Generic;

namespace MelnoVex
{
    public  class Cells : IEnumerable<IDocumentValue>
    {
        public Cells()
        {
        }

        public Cells(IDocumentValue first, params IDocumentValue[] rest) : this(new List<IDocumentValue> { first })
        {
            Items.AddRange(rest);
        }

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later changes made through either
        /// reference show in both; null is accepted.
        /// </summary>
        public Cells(List<IDocumentValue> cells)
        {
            this.Items = cells;
        }

        public void Add(IDocumentValue value)
        {
            if (this.Items == null)
                this.Items = new List<IDocumentValue>();
            this.Items.Add(value);
        }

        public List<IDocumentValue> Items { get; private set; }

        public IEnumerator<IDocumentValue> GetEnumerator() => (Items ?? new List<IDocumentValue>()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
