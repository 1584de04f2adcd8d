/*
 * Keeps an ordered list of (previous id, new id) integer pairs. Both Add overloads append to the
 * same list and do not check for duplicates. The IdChangedPairs setter is public, so callers can
 * replace the whole list, even with null.
 */
using System.Collections.Generic;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend
{
    public class IdChangedPair
    {
        public int PreviousId { get; set; }
        public int NewId { get; set; }

        public IdChangedPair(int previousId, int newId)
        {
            PreviousId = previousId;
            NewId = newId;
        }
    }

    public class IdChanges
    {
        public List<IdChangedPair> IdChangedPairs { get; set; }

        public IdChanges()
        {
            IdChangedPairs = new List<IdChangedPair>();
        }

        public void Add(IdChangedPair idChangedPair)
        {
            IdChangedPairs.Add(idChangedPair);
        }

        public void Add(int previousId, int newId)
        {
            IdChangedPairs.Add(new IdChangedPair(previousId, newId));
        }
    }
}
