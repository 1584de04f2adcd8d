// Stand-in for SKGL's SKM (the library is not served by any registry): derives a machine code
// from this machine's identity, with the hash function the caller passes.
using System;
using System.Security.Cryptography;
using System.Text;

namespace SKGL
{
    public static class SKM
    {
        public static string getMachineCode(Func<string, string> hashFunction, bool includeUserName = false)
        {
            string identity = string.Join("|", Environment.MachineName, Environment.ProcessorCount,
                Environment.OSVersion.Platform, Environment.Is64BitOperatingSystem,
                includeUserName ? Environment.UserName : "");
            return hashFunction(identity);
        }

        public static string getSHA1(string text)
        {
            using (var sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }
    }
}
