/*
 * Groups icon indices that share image data with one root index: the root is fixed at
 * construction, the other indices are added one at a time or passed in as a sequence, and Contains
 * checks only those other indices, never the root.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dorrador.Lib.Ico
{
    public sealed class IconDuplicatesCollection
    {
        public int RootIndex
        {
            get;
        }

        private readonly List<int> _duplicatedIndices = new List<int> ();

        public IconDuplicatesCollection (int rootIndex)
        {
            RootIndex = rootIndex;
        }

        public IconDuplicatesCollection (int rootIndex, IEnumerable<int> duplicatedIndices)
        {
            RootIndex = rootIndex;
            // ToList copies the sequence, so later changes to the caller's collection do not
            // affect this group.
            this._duplicatedIndices = duplicatedIndices.ToList () ;
        }

        public void AddDuplicatedIndex (int duplicatedIndex)
        {
            _duplicatedIndices.Add (duplicatedIndex);
        }

        public bool Contains (int numberedBitmapIndex)
        {
            return _duplicatedIndices.Contains (numberedBitmapIndex);
        }
    }
}
