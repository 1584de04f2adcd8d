/*
 * Splits any collection into consecutive chunks of a fixed size, each tagged with its zero-based
 * position, so data can be handled piece by piece.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SerialProjectDownloadPlugin.FileHandling
{
    public static class FileChunker
    {
        public static List<FileChunk<T>> SplitIntoChunks<T>(this ICollection<T> self, int chunkSize)
        {
            var segments = new List<FileChunk<T>>();

            // The count is rounded up so a partial tail still gets a chunk, e.g. 10 items with
            // chunkSize 4 give 3 chunks of 4, 4 and 2; an empty collection gives no chunks.
            var amountOfSegments = (int)Math.Ceiling((double)self.Count / chunkSize);

            for (var segmentIndex = 0; segmentIndex < amountOfSegments; segmentIndex++)
            {
                var index = segmentIndex * chunkSize;

                var end = index + chunkSize;

                var currentSegment = new FileChunk<T>()
                {
                    Data = new List<T>(chunkSize),
                    Index = segmentIndex
                };

                // The second bound stops the final chunk at the end of the collection.
                for (var i = index; i < end && i < self.Count; i++)
                {
                    currentSegment.Data.Add(self.ElementAt(i));
                }

                segments.Add(currentSegment);
            }

            return segments;
        }
    }

    public class FileChunk<T>
    {
        public List<T> Data { get; set; }
        public int Index { get; set; }
    }
}
