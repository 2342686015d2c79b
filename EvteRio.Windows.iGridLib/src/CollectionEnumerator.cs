/*
 * Walks an indexed collection by position through the non-generic enumerator interface, reading
 * Count and the indexer live on each call.
 */
using System;
using System.Collections;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// The iGrid custom enumerator class to enumerate over an iGrid enumerable collection
    /// </summary>
    internal class CollectionEnumerator : IEnumerator
    {
        private IiGEnumerableCollection col;
        /// <summary>
        /// Minus one means before the first item, so the first MoveNext lands on index 0.
        /// </summary>
        private int position = -1;

        public CollectionEnumerator(IiGEnumerableCollection col)
        {
            this.col = col;
        }

        #region IEnumerator Members

        public void Reset()
        {
            position = -1;
        }

        public object Current
        {
            get
            {
                // Out of range yields null instead of an exception.
                return (position >= 0 && position < col.Count) ? col[position] : null;
            }
        }

        public bool MoveNext()
        {
            // With an empty collection, Count - 1 is -1, so this returns false at once.
            if (position < col.Count - 1)
            {
                position++;
                return true;
            }

            return false;
        }
        #endregion
    }
}
