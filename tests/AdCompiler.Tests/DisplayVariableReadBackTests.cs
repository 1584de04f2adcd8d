/*
 * Compiles twelve display variables onto one screen for each series and checks that the matching
 * reader gives them back with equal properties. D uses the 64-variables-per-page layout and is
 * read straight from the folder; V uses 128 per page and is merged before VFileReader reads it.
 * The first sample, the cyclic curve, is expected to be absent from what is read back, and the
 * other eleven must come back in array order.
 */
using System;
using System.IO;
using System.Linq;
using Dorrador.Lib.AdCompiler.Compiler;
using Dorrador.Lib.AdCompiler.Decompiler;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.HelperClasses;
using Xunit;

namespace AdCompiler.Tests
{
    public class DisplayVariableReadBackTests : IDisposable
    {
        /// <summary>
        /// A unique temporary folder per test instance, removed with its contents in Dispose.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "adc" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// A method rather than a field, so each series pass gets fresh objects and the PicId and
        /// OrderIndex set in the loop never carry over. The HexDisplay separator is ":" followed by
        /// 14 dashes, 15 characters in all, and TextDisplay appears twice, once with only a pointer
        /// and once with font, length and initial text.
        /// </summary>
        private static DisplayVariable[] DisplayVariables() => new DisplayVariable[]
        {
            new CyclicCurveDisplay { Area = new Area(0, 0, 100, 50), ValuePointer = 0x300, CurveColor = 0x001F, RangeMax = 99, HorizontalIncrement = 2 },
            new DynamicIcon { Area = new Area(10, 20, 30, 40), ValuePointer = 0x10, ParameterPointer = 0x2000, InitialValue = -3, RangeMin = -10, RangeMax = 100,
                              IconMin = 2, IconMax = 12, LibId = 24, Transparency = DisplayVariable.TransparencyModes.Transparent },
            new AnimatedIcon { Area = new Area(40, 20, 60, 40), ValuePointer = 0x11, InitialValue = 5, RestartAnimationFromFirstIcon = true, ValueStart = 1, ValueStop = -2,
                               IconStart = 3, IconEnd = 9, IconStop = 1, LibId = 25, Transparency = DisplayVariable.TransparencyModes.Transparent },
            new NumericArt { Area = new Area(70, 20, 90, 40), ValuePointer = 0x12, InitialValue = 1234, NumericArtIcon0 = 10, LibId = 26, IntegerDigits = 4, DecimalDigits = 1,
                             ValueType = NumericArt.ValueTypes.TwoBytesUnsigned, TextAlignment = NumericArt.TextAlignments.Center },
            new ImageAnimation { Area = new Area(0, 0, 20, 20), ParameterPointer = 0x2100, FirstFrame = 3, LastFrame = 8, FrameTime = 50 },
            new RotatingIcon { Area = new Area(50, 60, 70, 80), ValuePointer = 0x13, InitialValue = 90, RotatinIconIcon = 7, IconCenter = new Coordinates(5, 6), RangeMax = 360,
                               AngleMin = -90, AngleMax = 270, ValueType = RotatingIcon.ValueTypes.LowByte, LibId = 27, Transparency = DisplayVariable.TransparencyModes.Transparent },
            new HexDisplay { Area = new Area(100, 20, 120, 40), ValuePointer = 0x14, FontColor = 0xF800, BytesToShow = 4, LibId = 28, FontHorizontalSize = 8, SeparatorFormat = ":".PadRight(15, '-') },
            new TrendCurveDisplay { Area = new Area(0, 100, 319, 239), VerticalOrigin = 200, VerticalOriginValue = -50, CurveColor = 0x07E0, VerticalZoom = 2, Channel = 3, HorizontalIncrement = 4 },
            new GraphicPrimitivesDisplay { Area = new Area(5, 6, 300, 90), ValuePointer = 0x100, UseDashedLine = true, DashPattern = 0x0F0F00FF },
            new TextDisplay { Area = new Area(0, 130, 99, 149), ValuePointer = 0x30 },
            new TextDisplay { Area = new Area(0, 150, 99, 169), ValuePointer = 0x400, LibId = 29, FontHorizontalSize = 8, FontVerticalSize = 12, TextLength = 10, InitialValue = "HI V" },
            new QrCodeDisplay { Area = new Area(100, 100, 120, 120), ValuePointer = 0x200, PixelSize = 3, InitialValue = "https://example.org/x" },
        };

        [Fact]
        public void DisplayVariables_CompiledAndReadBackByBothReaders_KeepTheirProperties()
        {
            foreach (var series in new[] { "D", "V" })
            {
                var displayVariables = DisplayVariables();
                // All variables go on screen 1 with OrderIndex equal to their array position, so
                // the read-back list can be paired with the array element by element.
                for (var i = 0; i < displayVariables.Length; i++)
                {
                    displayVariables[i].PicId = 1;
                    displayVariables[i].OrderIndex = i;
                }

                var folder = Directory.CreateDirectory(Path.Combine(_folder, series)).FullName;
                ICompiledAdFileReader reader = new DFileReader();
                // The page layout follows the series: 64 variables per page for D, 128 for V.
                var pages = FileGenerator.PageDescriptors.Small64VariablesPerPage;
                if (series == "V")
                {
                    reader = new VFileReader();
                    pages = FileGenerator.PageDescriptors.Big128VariablesPerPage;
                }

                FileGenerator.CompileDisplayVariables(displayVariables, folder, series, "T", null, pages);
                if (series == "V") FileGenerator.MergeFiles(folder);
                var readBack = reader.ReadFolder(folder).ConfigurationInfo.DisplayVariables;

                // The cyclic curve has no layout in the decompiler: it is skipped, the others come back, the last one too.
                Assert.Equal(displayVariables.Length - 1, readBack.Count);
                // Skip(1) drops the cyclic curve, leaving eleven originals to pair with the eleven
                // read back; Zip stops at the shorter sequence, so the count assertion above is
                // what catches a missing or extra element.
                foreach (var (original, read) in displayVariables.Skip(1).Zip(readBack, (x, y) => (x, y)))
                {
                    Assert.IsType(original.GetType(), read);
                    // Unlike the control test, this takes inherited properties too; only Name and
                    // Description are left out. The series prefix shows which reader produced a
                    // mismatch.
                    foreach (var property in original.GetType().GetProperties().Where(x => x.Name != "Name" && x.Name != "Description"))
                        Assert.Equal(series + property.Name + property.GetValue(original).JsonSerialize(), series + property.Name + property.GetValue(read).JsonSerialize());
                }
            }
        }
    }
}
