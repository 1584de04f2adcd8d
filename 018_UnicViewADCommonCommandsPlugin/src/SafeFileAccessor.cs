/*
 * Reads a whole file into a byte array. If opening or reading fails for any reason, it returns an
 * empty array instead of throwing, so callers cannot tell a failed read from an empty file.
 */
using System.IO;

namespace UnicViewADCommonCommandsPlugin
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
                return new byte[0];
            }
        }
    }
}
