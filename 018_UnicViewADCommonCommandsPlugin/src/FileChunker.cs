/*
 * Splits any collection into consecutive lists of a fixed size and tags each with its zero-based
 * index; every chunk is full except possibly the last.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnicViewADCommonCommandsPlugin
{
    public static class FileChunker
    {
        /// <summary>
        /// Splits the file into Chunks of the specified size
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="self"></param>
        /// <param name="chunkSize"></param>
        /// <returns></returns>
        public static List<FileChunk<T>> SplitIntoChunks<T>(this ICollection<T> self, int chunkSize)
        {
            var retVal = new List<FileChunk<T>>();

            // Rounds up so a partial tail still gets a chunk: 10 items with size 4 give
            // Ceiling(2.5) = 3 chunks, and an empty collection gives none.
            int amount = (int) System.Math.Ceiling(self.Count / (double)chunkSize);

            for (int i = 0; i < amount; i++)
            {
                var firstElement = i * chunkSize;
                var lastElementPlusOne = firstElement + chunkSize;

                var chunk = new FileChunk<T>
                {
                    Data = new List<T>(chunkSize),
                    Index = i
                };

                // Stops at the end of the collection, so the last chunk in the 10-by-4 example
                // holds only items 8 and 9.
                for (int j = firstElement; j < lastElementPlusOne && j < self.Count; j++)
                {
                    chunk.Data.Add(self.ElementAt(j));
                }

                retVal.Add(chunk);
            }

            return retVal;
        }
    }
}
