/*
 * Checks the helper library by round trips and small worked inputs: bitmaps written to an ICO file
 * and read back, display frames rebuilt by ParsingBuffer from bytes that arrive in pieces, a
 * trend-curve frame encoded to bytes, Area overlap and rectangle conversion, and Serializer
 * writing and reading a file. Each test builds its own data. Tests that touch disk use a temp file
 * that is deleted in finally even when an assert fails.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.Collections;
using Dorrador.Lib.HelperClasses.Serialization;
using Dorrador.Lib.SerialPort.AdLayer;
using Ico;
using Xunit;

namespace HelperClasses.Tests
{
    public class HelperClassesTests
    {
        [Fact]
        public void IcoFileOfTwoBitmapsReadsBackAsTwoImagesOfTheirSizes()
        {
            var wide = new Bitmap(16, 8);
            using (var g = Graphics.FromImage(wide)) g.Clear(Color.FromArgb(248, 0, 0));
            wide.SetPixel(15, 0, Color.FromArgb(0, 0, 248));
            var small = new Bitmap(4, 6);
            using (var g = Graphics.FromImage(small)) g.Clear(Color.FromArgb(0, 252, 0));
            var file = Path.GetTempFileName();
            try
            {
                // The list holds index 1 before index 0, yet the file reads back with index 0
                // first and paired with the 16x8 bitmap, so the order follows the numbers and not
                // the list.
                IcoGenerator.GenerateIcoFile(new List<NumberedBitmap> { new NumberedBitmap(small, 1), new NumberedBitmap(wide, 0) }, file, false);
                var icons = IcoGenerator.OpenFile(file);

                Assert.Equal(new[] { 0, 1 }, icons.Select(x => (int)x.IconIndex));
                Assert.Equal(new Size(16, 8), icons[0].Bitmap.Size);
                Assert.Equal(new Size(4, 6), icons[1].Bitmap.Size);
                Assert.Equal(Color.FromArgb(0, 0, 248).ToArgb(), icons[0].Bitmap.GetPixel(15, 0).ToArgb());
                // (3, 5) is the bottom-right pixel of the 4x6 bitmap.
                Assert.Equal(Color.FromArgb(0, 252, 0).ToArgb(), icons[1].Bitmap.GetPixel(3, 5).ToArgb());
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void DisplayFrameSplitInTwoReadsIsReturnedOnceWhole()
        {
            // AddTryParse returns null until a whole frame is buffered, and otherwise returns the
            // frames completed by that call.
            var buffer = new ParsingBuffer();

            // Read-VP answer: header 5AA5, length 6, command 0x83, VP 0x1000, 1 word, value 0x1234.
            Assert.Null(buffer.AddTryParse(new byte[] { 0x5A, 0xA5, 0x06, 0x83, 0x10 }));
            // The length byte 6 counts what follows it (83 10 00 01 12 34), so the frame is 3 + 6
            // = 9 bytes and this second chunk completes it.
            var frames = buffer.AddTryParse(new byte[] { 0x00, 0x01, 0x12, 0x34 });

            var frame = Assert.Single(frames);
            Assert.Equal(CommandType.ReadVp, frame.GetCommandType());
            Assert.Equal((ushort)0x1000, AdFrameParser.ReadAddress(frame));
            Assert.Equal(new object[] { (ushort)0x1234 }, AdFrameParser.ReadData(frame));
            // Adding nothing yields null, so the frame already returned was removed and is not
            // handed out again.
            Assert.Null(buffer.AddTryParse(new byte[0]));
        }

        [Fact]
        public void StartOfTheNextFrameInTheSameReadWaitsForTheRest()
        {
            var buffer = new ParsingBuffer();

            // The first 9 bytes are a whole frame; the trailing 5A A5 06 stay buffered as the
            // start of the next one.
            Assert.Single(buffer.AddTryParse(new byte[] { 0x5A, 0xA5, 0x06, 0x83, 0x10, 0x00, 0x01, 0x12, 0x34, 0x5A, 0xA5, 0x06 }));
            // These six bytes complete the buffered frame, whose VP bytes 10 02 give address
            // 0x1002.
            var frame = Assert.Single(buffer.AddTryParse(new byte[] { 0x83, 0x10, 0x02, 0x01, 0x56, 0x78 }));
            Assert.Equal((ushort)0x1002, AdFrameParser.ReadAddress(frame));

            // A header split after its first byte.
            Assert.Null(buffer.AddTryParse(new byte[] { 0x5A }));
            // A lone 0x5A is kept, and the rest of the header in the next read joins it to form a
            // frame.
            frame = Assert.Single(buffer.AddTryParse(new byte[] { 0xA5, 0x06, 0x83, 0x10, 0x04, 0x01, 0x00, 0x07 }));
            Assert.Equal(new object[] { (ushort)0x0007 }, AdFrameParser.ReadData(frame));
        }

        [Fact]
        public void TrendCurveFrameIsEncodedWithItsChannelByte()
        {
            // FrameLength 4 counts the command, the channel byte and one 16-bit value: 1 + 1 + 2.
            var frame = new AdFrame { FrameHeader = 0x5AA5, FrameLength = 4, Command = 0x84, TrendCurveAddress = 0x03, TrendCurveData = new short[] { 0x0102 } };

            // Both the header and the value are written high byte first, and the channel byte sits
            // between the command and the data.
            Assert.Equal(new byte[] { 0x5A, 0xA5, 0x04, 0x84, 0x03, 0x01, 0x02 }, frame.GetRawData());
        }

        [Fact]
        public void AreasIntersectOnlyWhenTheyShareAPixel()
        {
            var area = new Area(0, 0, 9, 9);

            // The two areas share only pixel (9, 9), and that is enough for one intersection to be
            // reported.
            Assert.Single(Area.CheckIntersections(new List<Area> { area, new Area(9, 9, 20, 20) }));
            // Areas that start at column 10 or row 10 touch the edge of the first area but share
            // no pixel, so none intersect.
            Assert.Empty(Area.CheckIntersections(new List<Area> { area, new Area(10, 0, 20, 9), new Area(0, 10, 9, 20) }));
            Assert.Equal(new Rectangle(0, 0, 10, 10), area.ToRectangle());
        }

        [Fact]
        public void SerializerReadsBackWhatItWrote()
        {
            var file = Path.GetTempFileName();
            try
            {
                var dictionary = new SerializableDictionary<string, string> { { "key0", "a.bmp" } };
                // One object array carries both the dictionary and an Area, so both types must get
                // through a single SerializeObject call.
                new Serializer().SerializeObject(file, new object[] { dictionary, new Area(1, 2, 3, 4) });
                var read = (object[])new Serializer().DeserializeObject(file);

                Assert.Equal("a.bmp", ((SerializableDictionary<string, string>)read[0])["key0"]);
                // Area(1, 2, 3, 4) gives width 3 - 1 + 1 = 3 and height 4 - 2 + 1 = 3.
                Assert.Equal(new Rectangle(1, 2, 3, 3), ((Area)read[1]).ToRectangle());
            }
            finally { File.Delete(file); }
        }
    }
}
