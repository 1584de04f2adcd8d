using System.Collections.Generic;

namespace Dorrador.Lib.HelperClasses
{
    /// <summary>
    /// A list of at most MaximumSize items: adding beyond it drops the oldest item, so the list
    /// moves along.
    /// </summary>
    public class MovingList<T>
    {
        public int MaximumSize { get; set; } = int.MaxValue;
        public IList<T> List { get; } = new List<T>();

        public void Add(T item)
        {
            List.Add(item);
            while (List.Count > MaximumSize)
            {
                List.RemoveAt(0);
            }
        }

        /// <summary>
        /// Sets every slot that holds value back to default, keeping the other items' indexes.
        /// </summary>
        public void ClearItemByValue(T value)
        {
            for (var i = 0; i < List.Count; i++)
            {
                if (EqualityComparer<T>.Default.Equals(List[i], value)) List[i] = default(T);
            }
        }
    }
}
