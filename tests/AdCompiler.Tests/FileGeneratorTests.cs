/*
 * Checks the bytes FileGenerator writes: the controls file as records in input order followed by a
 * two-byte terminator, the display-variable file laid out in blocks by screen and order, the
 * RAM-initialization file, and the merged file with its header of section offsets and lengths. It
 * also covers the overlap error, which leaves no controls file, and the incompatible-version
 * warnings. Each test compiles into a fresh temporary folder made in the constructor and deleted
 * in Dispose, and multi-byte values are read big-endian.
 */
using System;
using System.IO;
using System.Linq;
using Dorrador.Lib.AdCompiler.Compiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.HelperClasses;
using Xunit;

namespace AdCompiler.Tests
{
    public class FileGeneratorTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "adc" + Guid.NewGuid().ToString("N"));

        public FileGeneratorTests() => Directory.CreateDirectory(_folder);

        public void Dispose() => Directory.Delete(_folder, true);

        private string PathOf(string fileName) => Path.Combine(_folder, fileName);

        /// <summary>
        /// The control spans 40 pixels from x, so two of them on one screen overlap when their x
        /// values differ by less than 40; the value pointer also varies with x, keeping the records
        /// distinct.
        /// </summary>
        private static SetValue SetValueAt(int picId, int x) => new SetValue { PicId = picId, Area = new Area(x, 10, x + 40, 50), ValuePointer = 0x100 + x };

        /// <summary>
        /// Reads a big-endian 16-bit word: bytes 0x12, 0x34 at index give 0x1234. The shift binds
        /// tighter than the OR, so no parentheses are needed.
        /// </summary>
        private static int Word(byte[] bytes, int index) => bytes[index] << 8 | bytes[index + 1];

        [Fact]
        public void CompileControls_WritesTheRecordsOfEveryScreenAndTheTerminator()
        {
            // The screens are interleaved (0, 1, 0) to show that records are written in the order
            // given, not regrouped by PicId.
            Control[] controls = { SetValueAt(0, 0), new TouchStatus { PicId = 1, Area = new Area(0, 0, 100, 100) }, SetValueAt(0, 50) };

            var report = FileGenerator.CompileControls(controls, _folder, "D", "5.0");

            Assert.Equal(CompilationReport.CompilationResult.AllGood, report.Result);
            var file = File.ReadAllBytes(PathOf(FileGenerator.FileNameControls));
            var records = controls.Select(x => x.GetBinary("D")).ToList();
            // Every record length is a multiple of 16 bytes.
            Assert.All(records, x => Assert.Equal(0, x.Length % 16));
            Assert.Equal(records.SelectMany(x => x).Concat(new byte[] { 0xFF, 0xFF }), file);
            // The first word of a record is its PicId: the second record, on screen 1, reads 1.
            Assert.Equal(1, Word(file, records[0].Length));
            // Two bytes into the third record sits the left edge of its area: SetValueAt(0, 50)
            // gives x = 50 = 0x0032.
            Assert.Equal(0x0032, Word(file, records[0].Length + records[1].Length + 2));
        }

        [Fact]
        public void CompileControls_OverlappingAreasOnAScreen_GiveTheIntersectionErrorAndNoFile()
        {
            // Only screen 3 overlaps (x 0 to 40 against 20 to 60); the x = 20 control on screen 4
            // and the one on screen 5 are alone on their screens, so the error must list PicId 3
            // and nothing else.
            Control[] controls = { SetValueAt(3, 0), SetValueAt(3, 20), SetValueAt(4, 20), SetValueAt(5, 0) };

            var report = FileGenerator.CompileControls(controls, _folder, "D", "5.0");

            var error = Assert.IsType<CompilationErrorControls13AreaIntersection>(Assert.Single(report.Errors));
            Assert.Equal(new[] { 3 }, error.IntersectingPicIds);
            Assert.Equal(CompilationReport.CompilationResult.Error, report.Result);
            Assert.False(File.Exists(PathOf(FileGenerator.FileNameControls)));
        }

        [Fact]
        public void ElementsTheSeriesDoesNotSupport_GiveTheIncompatibleVersionWarning()
        {
            // A KnobInput compiled for series V must produce a warning, not an error: the report
            // result is Warning, the warning points at this very knob and its message contains
            // "6.9". A NumericDisplay compiled for series "Y" gives the display-variable
            // counterpart.
            var knob = new KnobInput { PicId = 0, Name = "knob" };

            var controlsReport = FileGenerator.CompileControls(new Control[] { knob, SetValueAt(0, 200) }, _folder, "V", "5.0");
            var variablesReport = FileGenerator.CompileDisplayVariables(new DisplayVariable[] { new NumericDisplay() }, _folder, "Y", "T", null,
                                                                        FileGenerator.PageDescriptors.Small64VariablesPerPage);

            var warning = Assert.IsType<CompilationWarningControls13IncompatibleVersion>(Assert.Single(controlsReport.Warnings));
            Assert.Same(knob, warning.Control);
            Assert.Contains("6.9", warning.Message);
            Assert.Equal(CompilationReport.CompilationResult.Warning, controlsReport.Result);
            Assert.IsType<CompilationWarningDisplayVariables14IncompatibleVersion>(Assert.Single(variablesReport.Warnings));
        }

        [Fact]
        public void CompileDisplayVariables_PlacesRecordsByPageAndOrderWithTheirPointers()
        {
            var second = new NumericDisplay { PicId = 0, OrderIndex = 1, ValuePointer = 0x20, ParameterPointer = 0x3000, InitialValue = 0x1234 };
            var first = new NumericDisplay { PicId = 0, OrderIndex = 0, ValuePointer = 0x10, InitialValue = 7 };
            var text = new TextDisplay { PicId = 2, ValuePointer = 0x40 };

            // Without page descriptors the file holds 2048-byte blocks per screen: elements on
            // PicIds 0, 2 and 3 make four blocks (screens 0 to 3), and the text display on screen
            // 2 starts at 2 * 2048. Within a block, 32-byte records go by OrderIndex, so first
            // lands at 0 and second at 32 although second was passed first.
            var report = FileGenerator.CompileDisplayVariables(new DisplayVariable[] { second, text, first, new EmptyDisplayVariable { PicId = 3 } },
                                                               _folder, "D", "T", null, FileGenerator.PageDescriptors.WithoutPageDescriptors);

            Assert.Equal(CompilationReport.CompilationResult.AllGood, report.Result);
            var file = File.ReadAllBytes(PathOf(FileGenerator.FileNameDisplayVariables));
            Assert.Equal(4 * 2048, file.Length);
            Assert.Equal(first.GetBinary(), file.Take(32));
            Assert.Equal(second.GetBinary(), file.Skip(32).Take(32));
            Assert.Equal(text.GetBinary(), file.Skip(2 * 2048).Take(32));
            // In second's record the parameter pointer is the word at byte 2 and the value pointer
            // the word at byte 6; first set no parameter pointer, and its word at byte 2 reads
            // 0xFFFF.
            Assert.Equal(0x3000, Word(file, 32 + 2));
            Assert.Equal(0x20, Word(file, 32 + 6));
            Assert.Equal(0xFFFF, Word(file, 2));
            // RamMap is indexed by value pointer and holds each variable's initial value.
            Assert.Equal(0x1234, report.RamMap[0x20]);
            Assert.Equal(7, report.RamMap[0x10]);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CompileDisplayVariables_WritesTheModbusRamParametersOnlyWhenModbusIsUsed(bool useModbus)
        {
            var modbus = new Dorrador.Lib.Modbus.ModbusSettings { UseModbus = useModbus };
            // A Modbus RAM parameter at pointer 0x50 with value 0x0960, which must appear only
            // when UseModbus is true.
            modbus.RamInitializationParameters.Add(new Dorrador.Lib.Modbus.RamInitializationParameter { ValuePointer = 0x50, Value = 0x0960 });

            var report = FileGenerator.CompileDisplayVariables(new DisplayVariable[] { new NumericDisplay { ValuePointer = 0x10, InitialValue = 7 } },
                                                               _folder, "D", "T", modbus, FileGenerator.PageDescriptors.Small64VariablesPerPage);

            var ram = File.ReadAllBytes(PathOf(FileGenerator.FileNameRamInitialization));
            // Each RAM word takes two bytes, so pointer 0x50 sits at byte 0xA0; a file too short
            // to hold that word counts as 0, as does a RamMap with no entry at 0x50.
            Assert.Equal(useModbus ? 0x0960 : 0, ram.Length > 0xA1 ? Word(ram, 0xA0) : 0);
            Assert.Equal(useModbus ? 0x0960 : 0, report.RamMap.Count > 0x50 ? report.RamMap[0x50] : 0);
        }

        [Fact]
        public void MergeFiles_WritesTheHeaderAndAlignsTheSections()
        {
            FileGenerator.CompileControls(new Control[] { SetValueAt(0, 0) }, _folder, "D", "5.0");
            FileGenerator.CompileDisplayVariables(new DisplayVariable[] { new NumericDisplay { PicId = 2, ValuePointer = 0x10, InitialValue = 3 } },
                                                  _folder, "D", "T", null, FileGenerator.PageDescriptors.Small64VariablesPerPage);
            var variables = File.ReadAllBytes(PathOf(FileGenerator.FileNameDisplayVariables));
            var controlsFile = File.ReadAllBytes(PathOf(FileGenerator.FileNameControls));
            // The controls section of the merged file omits the controls file's final two bytes,
            // the 0xFF 0xFF terminator.
            var controls = controlsFile.Take(controlsFile.Length - 2).ToArray();
            var ram = File.ReadAllBytes(PathOf(FileGenerator.FileNameRamInitialization));

            FileGenerator.MergeFiles(_folder);

            var merged = File.ReadAllBytes(PathOf(FileGenerator.FileNameMerged));
            // Reads a big-endian 32-bit value as two consecutive words.
            int Long(int index) => Word(merged, index) << 16 | Word(merged, index + 2);
            Assert.Equal(0x200, Long(0x04));
            Assert.Equal(variables.Length, Long(0x08));
            // The header keeps the low 16 bits of the plain byte sum of the display-variable
            // section.
            Assert.Equal(variables.Sum(x => (int)x) & 0xFFFF, Word(merged, 0x0E));
            // The controls section starts at the next 4096-byte boundary past the variables,
            // always adding a whole block: 8192 bytes of variables give 0x200 + (2 + 1) * 4096 =
            // 0x3200, even though 8192 is itself a multiple of 4096.
            var controlsStart = 0x200 + (variables.Length / 4096 + 1) * 4096;
            Assert.Equal(controlsStart, Long(0x14));
            Assert.Equal(controls.Length, Long(0x18));
            // The single SetValue record fits in one 4096-byte block, so the RAM section follows
            // exactly one block after the controls start.
            Assert.Equal(controlsStart + 4096, Long(0x24));
            Assert.Equal(ram.Length, Long(0x28));
            // The merged header carries these four fixed bytes at offset 0x30.
            Assert.Equal(new byte[] { 0x40, 0x16, 0x01, 0x10 }, merged.Skip(0x30).Take(4));
            Assert.Equal(variables, merged.Skip(0x200).Take(variables.Length));
            Assert.Equal(controls, merged.Skip(controlsStart).Take(controls.Length));
            Assert.Equal(ram, merged.Skip(controlsStart + 4096));
        }

        [Fact]
        public void ScrollingText_FixedSpacingSetsTheTopBitOfTheEncodingByte()
        {
            var record = new ScrollingTextDisplay { Area = new Area(0, 0, 99, 19), FixedSpacing = true }.GetBinary();

            // Only bit 7 of byte 26 is checked, so the rest of that byte may carry other settings.
            Assert.Equal(0x80, record[26] & 0x80);
        }
    }
}
