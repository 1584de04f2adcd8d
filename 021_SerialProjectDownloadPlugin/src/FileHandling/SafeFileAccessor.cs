/*
 * Reads a whole file into a byte array, giving back an empty array instead of throwing when
 * reading fails.
 */
using System.IO;

namespace SerialProjectDownloadPlugin.FileHandling
{
    public static class SafeFileAccessor
    {
        public static byte[] GetInMemoryCopyOfFile(string filePath)
        {
            var memoryStream = new MemoryStream();

            try
            {
                using (var fileStream = File.OpenRead(filePath))
                {
                    fileStream.CopyTo(memoryStream);
                    memoryStream.Seek(0, SeekOrigin.Begin);
                }

                return memoryStream.ToArray();
            }
            catch
            {
                // Any exception, such as a missing file or denied access, ends here, so an empty
                // result cannot be told apart from an empty file.
                return new byte[]{};
            }
        }


    }
}
