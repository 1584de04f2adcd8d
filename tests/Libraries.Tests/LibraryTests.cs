/*
 * Short checks on shared libraries: packing RGB888 into RGB565 and back, refusing licence files,
 * an encryption round trip, hex and ASCII string conversions, and the parser for text in braces
 * and hex in brackets.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ColorConverter = Dorrador.Lib.ImageTypeConverter.ColorConverter;
using Dorrador.UnicViewTerminal.Utils.Converters;
using Dorrador.Utils.DataMarkupLanguage;
using SerialKeyActivation.Encryption;
using SerialKeyActivation.License;
using Xunit;

namespace Libraries.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void Rgb888ToRgb565AndBack()
        {
            // R 0xFF >> 3 = 31, G 0x80 >> 2 = 32, B 0x10 >> 3 = 2; packed as 31 << 11 | 32 << 5 |
            // 2 = 0xFC02, which is negative as a short.
            short rgb565 = ColorConverter.PixelBmp24ToBmp16(Color.FromArgb(0xFF, 0x80, 0x10));
            Assert.Equal(unchecked((short)0xFC02), rgb565);
            Color back = ColorConverter.PixelBmp16ToBmp24(rgb565);
            // Unpacking shifts left by 3, 2 and 3, so red comes back as 0xF8: the bits dropped
            // when packing are lost.
            Assert.Equal(new[] { 0xF8, 0x80, 0x10 }, new int[] { back.R, back.G, back.B });
        }

        [Fact]
        public void LicenceFileNotListingThisMachineIsRefused()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<License><SerialKey>ABCDE</SerialKey><LicenseType>Pro</LicenseType>" +
                                    "<NumberOfMachines>1</NumberOfMachines><MachineId>OTHER-MACHINE</MachineId></License>");
            try
            {
                // A licence naming another machine and a missing file both give null instead of
                // throwing.
                Assert.Null(OfflineLicenseInfo.ValidateLicenseFile(file, "THIS-MACHINE"));
                Assert.Null(OfflineLicenseInfo.ValidateLicenseFile(file + ".missing", "OTHER-MACHINE"));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void FileEncryptorRoundTrip()
        {
            string plain = Path.GetTempFileName(), secret = Path.GetTempFileName(), back = Path.GetTempFileName();
            File.WriteAllText(plain, "licence record 12345");
            var encryptor = new FileEncryptor();
            Assert.True(encryptor.EncryptFile(plain, secret, false));
            // The encrypted file must differ from the plain file, and decrypting it must restore
            // the text exactly.
            Assert.NotEqual(File.ReadAllBytes(plain), File.ReadAllBytes(secret));
            Assert.True(encryptor.DecryptFile(secret, back));
            Assert.Equal("licence record 12345", File.ReadAllText(back));
            foreach (var f in new[] { plain, secret, back }) File.Delete(f);
        }

        [Fact]
        public void HexAndAsciiStringConverters()
        {
            // Parsing accepts mixed case; formatting writes upper case with a space between bytes.
            Assert.Equal(new byte[] { 0x5A, 0xA5, 0x0F }, StringConverters.HexadecimalStringToByteArray("5Aa50F"));
            Assert.Equal("5A A5 0F", StringConverters.ByteArrayToHexadecimalString(new byte[] { 0x5A, 0xA5, 0x0F }));
            // 'é' has no ASCII code and becomes '?' (0x3F), while the Windows-1252 decoder turns
            // 0xE9 back into 'é'.
            Assert.Equal(new byte[] { 0x41, 0x3F }, StringConverters.StringToByteArray("A\u00e9"));
            Assert.Equal("A\u00e9", StringConverters.BytesToStringAscii1252(new byte[] { 0x41, 0xE9 }));
        }

        [Fact]
        public void DfmlParsesAsciiAndHexChunks()
        {
            // Braces hold text, where \} keeps a literal brace. Brackets hold hex, with the
            // spaces, the line break and the x of 0x1F dropped. Text outside both, such as junk,
            // is skipped.
            var elements = DfmlProcessor.Parse("{Hi \\}there}[5A A5\n0x1F] junk {x}").DfmlElements;
            Assert.Equal(new[] { DfmlTag.AsciiString, DfmlTag.Hexadecimal, DfmlTag.AsciiString }, elements.Select(e => e.DfmlTag).ToArray());
            Assert.Equal(new[] { "Hi }there", "5AA501F", "x" }, elements.Select(e => e.Data));
        }
    }
}
