/*
 * Round-trips four touch-control samples through the compiler and back through the readers, once
 * for each series. For D the compiled folder is read as it is by DFileReader; for V the files are
 * merged first and then read by VFileReader. Each pass must yield exactly one control of the
 * sample's own type, and every compared property must serialize to the same JSON as the sample's.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Dorrador.Lib.AdCompiler.Compiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.Decompiler;
using Dorrador.Lib.HelperClasses;
using Xunit;

namespace AdCompiler.Tests
{
    public class ControlReadBackTests : IDisposable
    {
        /// <summary>
        /// Each instance gets its own GUID-named folder, so theory rows and test classes writing in
        /// parallel never share output; Dispose removes it with everything under it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "adc" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// The samples set many properties at once, including negative numbers (IncrementValue -5,
        /// RangeMin -100, RangeMin -1) and nested Area and Coordinates values, so a field dropped
        /// or sign-mangled on the way back fails the comparison.
        /// </summary>
        public static TheoryData<Control> Controls => new TheoryData<Control>
        {
            new BasicTouch { PicId = 2, Area = new Area(10, 20, 110, 60), JumpId = 3, FxId = 4, AsciiCode = 0x0D41 },
            new IncrementalInput { PicId = 2, Area = new Area(10, 20, 110, 60), AutoSendData = true, ValuePointer = 0x1234, ValueType = IncrementalInput.ValueTypes.LowByte,
                                   IncrementSign = true, Loop = true, IncrementValue = -5, RangeMin = -100, RangeMax = 0x7000, ContinuousIncrement = true },
            new SliderInput { PicId = 2, Area = new Area(10, 20, 110, 60), JumpId = 3, ValuePointer = 0x0345, ValueType = SliderInput.ValueTypes.HighByte,
                              SliderOrientation = SliderInput.SliderOrientations.Vertical, RangeMin = -1, RangeMax = 1000 },
            new TextInput { PicId = 2, Area = new Area(10, 20, 110, 60), AutoSendData = true, ValuePointer = 0x0400, TextLength = 20, ReEditInput = true, LibId = 5,
                            FontHorizontalSize = 8, FontVerticalSize = 16, CursorColor = TextInput.CursorColors.Black, FontColor = 0xF800,
                            TextArea = new Area(1, 2, 300, 40), UpdateInputStatus = true, HideCharacters = true, SourceOnOtherPicId = true,
                            SourcePicId = 7, SourceArea = new Area(0, 0, 200, 100), TargetTopLeftPoint = new Coordinates(30, 40) },
        };

        [Theory]
        [MemberData(nameof(Controls))]
        public void TouchControls_CompiledAndReadBackByBothReaders_KeepTheirProperties(Control control)
        {
            // DeclaredOnly yields just the properties the concrete control type declares; the
            // shared ones inherited from Control are added by name through
            // typeof(Control).GetProperty. A name Control lacks would give a null PropertyInfo and
            // fail at the comparison below.
            var properties = control.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                                    .Concat(new[] { "Area", "PicId", "JumpId", "FxId", "AutoSendData", "ControlCode" }.Select(typeof(Control).GetProperty));

            foreach (var series in new[] { "D", "V" })
            {
                // D and V each write to their own subfolder, so the V pass never reads the D
                // pass's files.
                var folder = Directory.CreateDirectory(Path.Combine(_folder, series)).FullName;
                FileGenerator.CompileControls(new[] { control }, folder, series, "5.0");
                ICompiledAdFileReader reader = new DFileReader();
                if (series == "V")
                {
                    // Only the V output is merged into one file before reading; the D reader takes
                    // the separate compiled files.
                    FileGenerator.MergeFiles(folder);
                    reader = new VFileReader();
                }

                // Assert.Single both requires exactly one control to come back and returns it for
                // the checks below.
                var readBack = Assert.Single(reader.ReadFolder(folder).ConfigurationInfo.Controls);

                Assert.IsType(control.GetType(), readBack);
                // The property name is prefixed to both sides, so a mismatch message names the
                // property; comparing the serialized text lets nested values such as Area be
                // compared by content.
                Assert.All(properties, x => Assert.Equal(x.Name + x.GetValue(control).JsonSerialize(), x.Name + x.GetValue(readBack).JsonSerialize()));
            }
        }
    }
}
