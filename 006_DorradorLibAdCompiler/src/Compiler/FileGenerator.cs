/*
 * Builds binary configuration files for a display from controls and display variables, and packs
 * them into one image. CompileControls checks its inputs and has WriteFileControls write the
 * controls file. CompileDisplayVariables has WriteFileDisplayVariables write the variables file
 * and gather initial RAM values, adds Modbus values, and passes the list to
 * WriteFileRamInitialization. Each writer makes several attempts, and after the last failure it
 * replaces the caller's ref report with a fresh one holding only a file-inaccessible error.
 * MergeFiles is called on its own after the compile methods and reads their files from the same
 * folder; a missing file becomes an empty section.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.Modbus;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    /// <summary>
    /// All state is static: MaximumTries caps the attempts and the placeholder fields feed
    /// IsImplemented in both writers, so changing them affects every compile in the process.
    /// </summary>
    public static class FileGenerator
    {
        /// <summary>
        /// The compile methods write under these names and MergeFiles reads the same names by
        /// default, so renaming one here changes both sides together.
        /// </summary>
        public const string FileNameControls = "13Touch_Control_Config.bin";
        public const string FileNameDisplayVariables = "14Variable_Config.bin";
        public const string FileNameRamInitialization = "22_Config.bin";
        public const string FileNameMerged = "UnicViewAD.bin";

        /// <summary>
        /// Only two underlying values exist and the four alias names share them, so a switch on the
        /// enum handles an alias through the case of its value, and ToString on such a value may
        /// return either name.
        /// </summary>
        public enum PageDescriptors
        {
            [LocalizedDescription(typeof(Resources), nameof(Resources.PageDescriptor64VariablesPerPage))]
            Small64VariablesPerPage,

            [LocalizedDescription(typeof(Resources), nameof(Resources.PageDescriptor128VariablesPerPage))]
            Big128VariablesPerPage,

            // The names the project settings use: with page descriptors the display takes 128
            // variables per page.
            Variables64 = Small64VariablesPerPage,
            Variables128 = Big128VariablesPerPage,
            WithoutPageDescriptors = Small64VariablesPerPage,
            WithPageDescriptors = Big128VariablesPerPage
        }

        /// <summary>
        /// Json.NET normally turns a type's TypeConverter into a string contract; for types marked
        /// with ExpandableObjectConverter this resolver forces an object contract instead, so their
        /// properties are serialized as a nested JSON object, while all other types keep the
        /// default contract.
        /// </summary>
        public class SerializableExpandableContractResolver : DefaultContractResolver
        {
            /// <summary>
            /// TypeDescriptor.GetAttributes also sees attributes added at run time through
            /// TypeDescriptor, not only those on the class declaration.
            /// </summary>
            protected override JsonContract CreateContract(Type objectType) =>
                TypeDescriptor.GetAttributes(objectType).Contains(new TypeConverterAttribute(typeof(ExpandableObjectConverter)))
                    ? CreateObjectContract(objectType)
                    : base.CreateContract(objectType);
        }

        // Constant
        private const int MaximumTries = 5;

        //Placeholders
        internal static string PLACEHOLDER_FIRMWARE_VERSION = "10.0";
        /// <summary>
        /// Both writers pass these to IsImplemented as the Modbus type and the firmware version;
        /// they are internal and not readonly, so code in the same assembly can change them.
        /// </summary>
        internal static bool PLACEHOLDER_IS_MINI = false;
        internal static string PLACEHOLDER_MODBUS_TYPE = "None";

        /// <summary>
        /// Validation throws before any report exists, so bad arguments surface as exceptions
        /// rather than report errors; GetResult runs only after the writer has set EndTime.
        /// </summary>
        public static CompilationReportControls13 CompileControls(Control[] controls, string folderPath,
                                                                  string firmwareSeries,
                                                                  string firmwareVersion)
        {
            // A version such as "10.0" passes, "abc" throws ArgumentException, and a null version
            // makes Regex.IsMatch throw ArgumentNullException before any file is touched.
            if (!Regex.IsMatch(firmwareVersion, @"\d+.\d+"))
                throw new ArgumentException("Versão de firmware não está em formato correto.");

            if (!Directory.Exists(folderPath))
                throw new ArgumentException("Diretório não existe.");

            // Passed by ref because WriteFileControls replaces the report after its last failed
            // attempt, and that replacement drops ControlQuantity and StartTime.
            var report = new CompilationReportControls13 {ControlQuantity = controls.Length, StartTime = DateTime.Now};

            WriteFileControls(Path.Combine(folderPath, FileNameControls), controls, firmwareSeries, firmwareVersion,
                              ref report);

            var j = new List<string>();
            foreach (var control in controls)
                j.Add(control.JsonSerialize());

            // Also reached after a failed write; the report then carries the file-inaccessible
            // error.
            report.GetResult();

            return report;
        }

        /// <summary>
        /// Checks each page for overlapping control areas, then writes every control's binary
        /// record back to back and ends the file with a marker. It makes up to MaximumTries
        /// attempts and records an error when the file exceeds 256 KiB. On any error it deletes the
        /// output.
        /// </summary>
        private static void WriteFileControls(string fileName,
                                              IEnumerable<Control> controls,
                                              string firmwareSeries,
                                              string firmwareVersion,
                                              ref CompilationReportControls13 compilationReport)
        {
            // One enumerator serves the overlap pass and every write attempt, so each pass starts
            // with Reset; the array CompileControls passes in supports that.
            var enumerator = controls.GetEnumerator();

            var badAreaIds = new List<int>();
            // For each distinct page, gathers the areas of the controls on it and flags the page
            // when any of them intersect, e.g. overlapping controls on PicId 3 and none elsewhere
            // give badAreaIds = [3]; every page rescans the whole sequence.
            foreach (var x in controls.Select(x => x.PicId).Distinct())
            {
                var areasWithSamePicId = new List<Area>();
                enumerator.Reset();

                while (enumerator.MoveNext())
                {
                    var control = enumerator.Current;

                    if (control.PicId == x)
                        areasWithSamePicId.Add(control.Area);
                }

                if (Area.CheckIntersections(areasWithSamePicId).Any())
                    badAreaIds.Add(x);
            }

            // An intersection error doesn't stop the writing; the file is still produced and then
            // removed by the error cleanup below, so the caller ends up with no controls file.
            if (badAreaIds.Any())
                compilationReport.Errors.Add(new CompilationErrorControls13AreaIntersection(badAreaIds));

            // Stays 0 if every attempt fails, which keeps the size check below from adding an
            // overflow error in that case.
            long fileSize = 0;
            var remainingTries = MaximumTries;
            var success = false;

            while (!success)
            {
                try
                {
                    // Clears any earlier output before each attempt, including a partial file left
                    // by a failed attempt.
                    if (File.Exists(fileName))
                        File.Delete(fileName);

                    using (var output = new BinaryWriter(File.Open(fileName, FileMode.Create)))
                    {
                        enumerator.Reset();

                        while (enumerator.MoveNext())
                        {
                            var control = enumerator.Current;
                            // Inherited attributes count (inherit: true), so a control whose base
                            // class carries AdVersionAttribute passes.
                            var versionAttributes = control.GetType()
                                                           .GetCustomAttributes(typeof(AdVersionAttribute), true)
                                                           .Cast<AdVersionAttribute>();

                            // This throw is caught by the retry catch below, so a missing
                            // attribute is retried like an I/O failure and ends, after the last
                            // attempt, as a file-inaccessible error instead of reaching the
                            // caller.
                            if (!versionAttributes.Any())
                                throw new CustomAttributeFormatException("Objeto não decorado com atributo de versão.");

                            // An incompatible control only raises a warning; it is still written.
                            if (!control.IsImplemented(firmwareSeries, PLACEHOLDER_MODBUS_TYPE,
                                                       PLACEHOLDER_FIRMWARE_VERSION))
                                compilationReport.Warnings.Add(new CompilationWarningControls13IncompatibleVersion(
                                                                   control));

                            // Found by name through reflection, so only control types with a
                            // public ValuePointer property are range-checked; the others skip the
                            // check.
                            var valuePointer = control.GetType().GetProperty("ValuePointer");

                            if (valuePointer != null)
                            {
                                var valuePointerInt = valuePointer.GetValue(control, null).ToInt32();
                                const int maximumVp = 28671;

                                // A pointer over the limit only warns; the control's bytes are
                                // still written with that pointer.
                                if (valuePointerInt > maximumVp)
                                    compilationReport.Warnings.Add(
                                        new CompilationWarningControls13MaximumVpExceeded(control, valuePointerInt));
                            }

                            // Records follow each other in enumeration order with no padding or
                            // index, so the file layout follows the order of the controls array.
                            output.Write(control.GetBinary(firmwareSeries));
                        }

                        // The end marker is two 0xFF bytes in either byte order; MergeFiles copies
                        // all but the last two bytes of this file, so the marker is not copied.
                        output.Write((ushort)0xFFFF);
                        // Read inside the using block while the stream is still open.
                        fileSize = output.BaseStream.Length;
                    }

                    success = true;
                }
                catch (Exception e)
                {
                    // Any exception lands here, not only I/O ones, and the loop starts the next
                    // attempt from scratch.
                    Trace.WriteLine(e);
                    remainingTries--;

                    if (remainingTries > 0)
                        continue;

                    success = false;
                    // Final failure: the fresh report keeps only the inaccessible error, so
                    // earlier warnings, any intersection error and the counts are lost.
                    compilationReport = new CompilationReportControls13();
                    compilationReport.Errors.Add(new CompilationErrorControls13FileInaccessible());

                    break;
                }
            }

            // 256 × 1024 = 262144 bytes; a larger file is recorded as an overflow and then deleted
            // below.
            if (fileSize > 256.0 * 1024)
                compilationReport.Errors.Add(new CompilationErrorControls13FileOverflow());

            // Any error, whatever its source, removes the output; a failed delete is swallowed so
            // that EndTime is still set.
            if (compilationReport.Errors.Any())
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            compilationReport.EndTime = DateTime.Now;
        }

        /// <summary>
        /// The variables file is written first because its writer also yields the initial RAM
        /// values; the RAM file is written only when that list is non-null.
        /// </summary>
        public static CompilationReportDisplayVariables14 CompileDisplayVariables(
            DisplayVariable[] displayVariables, string folderPath,
            string displayFamily, string displayClass, ModbusSettings modbusSettings,
            PageDescriptors pageDescriptor, bool fillWithZeros = false)
        {
            if (!Directory.Exists(folderPath))
                throw new ArgumentException("Diretório não existe.");

            var report = new CompilationReportDisplayVariables14
                            {DisplayVariableQuantity = displayVariables.Length, StartTime = DateTime.Now};

            var pathDisplayVariables = Path.Combine(folderPath, FileNameDisplayVariables);
            var pathRamInitialization = Path.Combine(folderPath, FileNameRamInitialization);

            // The report goes by ref because the writer replaces it after its last failed attempt;
            // the writer then returns null, and it returns an empty list for an undefined page
            // descriptor value.
            var initialValueParameters =
                WriteFileDisplayVariables(pathDisplayVariables, displayVariables, displayFamily, displayClass,
                                          ref report,
                                          pageDescriptor,
                                          fillWithZeros);

            var json = new List<string>();
            foreach (var displayVariable in displayVariables)
                json.Add(displayVariable.JsonSerialize());

            if (initialValueParameters != null)
            {
                // The if has no braces and governs only the foreach: Modbus entries are added only
                // when UseModbus is set and a parameter list exists, but the RAM file is written
                // either way.
                if (modbusSettings?.RamInitializationParameters != null && modbusSettings.UseModbus)

                    foreach (var ramInitializationParameter in modbusSettings.RamInitializationParameters)
                    {
                        var pointer = ramInitializationParameter.ValuePointer;
                        // Builds a 16-bit value with byte 1 as high and byte 0 as low, e.g. bytes
                        // 0x12 and 0x34 give 0x1234; any higher bytes of Value are dropped.
                        var value = (ushort)((ramInitializationParameter.Value.GetByte(1) << 8) +
                                             ramInitializationParameter.Value.GetByte(0));

                        // Appended after the entries from the variables, so the RAM writer writes
                        // them last, and when a pointer matches an earlier entry the Modbus value
                        // ends up in the file.
                        initialValueParameters.Add(new InitialValueParameters
                        {
                            Length = 2,
                            ValuePointer = pointer,
                            Value = value,
                            ValueType = InitialValueParameters.ValueTypes.TwoBytes
                        });
                    }

                // Returns the written file as 16-bit words, or null once every attempt has failed.
                var ramList = WriteFileRamInitialization(pathRamInitialization, initialValueParameters,
                                                         fillWithZeros);

                // On failure the report is rebuilt with only EndTime and the error, losing the
                // warnings, the variable count and StartTime.
                if (ramList != null)
                    report.RamMap = ramList;
                else
                {
                    //Error Case
                    report = new CompilationReportDisplayVariables14 { EndTime = DateTime.Now };
                    report.Errors.Add(new CompilationErrorDisplayVariables14FileInaccessible());
                }

                var js = new List<string>();
                foreach (var initialValueParam in initialValueParameters)
                    js.Add(initialValueParam.JsonSerialize());
            }

            report.GetResult();

            return report;
        }

        /// <summary>
        /// Picks the page geometry, drops empty placeholders and warns about page limits. Each
        /// variable is written into a fixed slot of its page, and the file is padded. The method
        /// collects each variable's initial RAM value and returns that list, or null after the last
        /// failed attempt.
        /// </summary>
        private static List<InitialValueParameters>
            WriteFileDisplayVariables(string fileName, DisplayVariable[] displayVariables,
                                      string displayFamily, string displayClass,
                                      ref CompilationReportDisplayVariables14 compilationReport,
                                      PageDescriptors pageDescriptor, bool fillWithZeros = false)
        {
            List<InitialValueParameters> initialValueParamCollection;
            DisplayVariablePageDescriptor displayVariablePageDescriptor;
            // The alias names reach these same two cases; the default is hit only by a value cast
            // from an undefined integer and returns without writing a file or setting EndTime.
            switch (pageDescriptor)
            {
                case PageDescriptors.Small64VariablesPerPage:
                    displayVariablePageDescriptor = Constants.Small64VariablesPerPage;
                    break;

                case PageDescriptors.Big128VariablesPerPage:
                    displayVariablePageDescriptor = Constants.Big128VariablesPerPage;
                    break;

                default:
                    return new List<InitialValueParameters>();
            }

            // The first two values only feed warnings; pageSize also sets the padding at the end.
            var maximumPicId = displayVariablePageDescriptor.MaxPage;
            var maximumVariablesPerPage = displayVariablePageDescriptor.VariablesPerPage;
            var pageSize = displayVariablePageDescriptor.PageSize;

            //Remove Empty DV
            var displayVariableList = displayVariables.ToList();
            // Taken before the placeholders are removed, so an EmptyDisplayVariable on a high page
            // still enlarges the padded file. With no variables it is -1, giving allocatedSpace -1
            // and remainingSpace 0, which leaves an empty file unless fillWithZeros is set.
            var maxPicId = displayVariableList.Any() ? displayVariableList.Max(x => x.PicId) : -1;

            displayVariableList.RemoveAll(x => x is EmptyDisplayVariable);
            displayVariables = displayVariableList.ToArray();
            // One warning covers the whole set; it carries no variable (null), the highest PicId
            // and the limit.
            if (maxPicId > maximumPicId)
                compilationReport.Warnings.Add(new CompilationWarningDisplayVariables14MaximumPicIdExceeded(null,
                                                   maxPicId, maximumPicId));

            if (displayVariables.Length > 0)
            {
                foreach (var picId in displayVariables.Select(x => x.PicId).Distinct())
                {
                    // Counts are taken after placeholders are removed; exceeding the per-page
                    // limit only warns, and every variable is still written.
                    var screenCount = displayVariables.Count(x => x.PicId == picId);
                    if (screenCount > maximumVariablesPerPage)
                        compilationReport.Warnings.Add(
                            new CompilationWarningDisplayVariables14MaximumObjectsExceeded(null, screenCount,
                                                                                           maximumVariablesPerPage,
                                                                                           picId));
                }
            }

            // Array index 2MiB
            var remainingTries = MaximumTries;

            // Each pass is one attempt: success leaves through break, and the catch either
            // continues or breaks after the last attempt.
            while (true)
                try
                {
                    // Rebuilt on every attempt so that entries gathered by a failed attempt aren't
                    // repeated.
                    initialValueParamCollection = new List<InitialValueParameters>();

                    if (File.Exists(fileName))
                        File.Delete(fileName);

                    using (var output = new BinaryWriter(File.Open(fileName, FileMode.Create)))
                    {
                        // Groups variables by PicId in order of first appearance and sorts each
                        // page by OrderIndex; a variable's slot is its position in that sorted
                        // page, not its OrderIndex, e.g. OrderIndex values 5 and 2 on one page
                        // fill slots 1 and 0.
                        foreach (var pageDisplayVariables in displayVariables.Select(x => x.PicId).Distinct().Select(
                                     distinctPicId => displayVariables
                                         .Select(x => x)
                                         .Where(x => x.PicId == distinctPicId)
                                         .OrderBy(y => y.OrderIndex)
                                         .ToArray()))
                        {
                            var indexInScreen = 0;
                            foreach (var displayVariable in pageDisplayVariables)
                            {
                                var versionAttributes = displayVariable.GetType()
                                                                       .GetCustomAttributes(typeof(AdVersionAttribute), true)
                                                                       .Cast<AdVersionAttribute>();

                                // As in the controls writer, this throw is caught by the retry
                                // catch and ends as a file-inaccessible result.
                                if (!versionAttributes.Any())
                                    throw new CustomAttributeFormatException("Objeto não decorado com atributo de versão.");

                                if (!displayVariable.IsImplemented(displayFamily, PLACEHOLDER_MODBUS_TYPE,
                                                                   PLACEHOLDER_FIRMWARE_VERSION))
                                    compilationReport.Warnings.Add(
                                        new CompilationWarningDisplayVariables14IncompatibleVersion(displayVariable));

                                // Both pointer checks find their property by name, so variable
                                // types without it skip that check.
                                var valuePointer = displayVariable.GetType().GetProperty("ValuePointer");
                                const int maximumVpWarning = 28671;
                                if (valuePointer != null)
                                {
                                    var valuePointerInt = valuePointer.GetValue(displayVariable, null).ToInt32();

                                    if (valuePointerInt > maximumVpWarning)
                                        compilationReport.Warnings.Add(
                                            new CompilationWarningDisplayVariables14MaximumVpExceeded(displayVariable,
                                                valuePointerInt));
                                }

                                var parameterPointer = displayVariable.GetType().GetProperty("ParameterPointer");
                                const int maximumPpWarning = 28671;
                                if (parameterPointer != null)
                                {
                                    var parameterPointerInt = parameterPointer.GetValue(displayVariable, null).ToInt32();

                                    // The value 0xFFFF is exempt from the warning, while any other
                                    // value over the limit warns.
                                    if (parameterPointerInt > maximumPpWarning && parameterPointerInt != 0xFFFF)
                                        compilationReport.Warnings.Add(
                                            new CompilationWarningDisplayVariables14MaximumPpExceeded(displayVariable,
                                                parameterPointerInt));
                                }

                                // Found by name, so only types with a public parameterless
                                // GetInitialValue add an entry, in the same page and slot order as
                                // the binary writes.
                                var method = displayVariable.GetType().GetMethod("GetInitialValue");
                                if (method != null)
                                    initialValueParamCollection.Add(method.Invoke(displayVariable, null) as InitialValueParameters);

                                // The slot offset is PicId × PageSize plus slot ×
                                // DisplayVariableSize, e.g. the third variable of page 2 lands at
                                // 2 × PageSize + 2 × DisplayVariableSize; the absolute seek lets
                                // pages be written in any order and grows the file as needed.
                                var pageIndex = displayVariable.PicId * displayVariablePageDescriptor.PageSize;
                                var variableIndex = indexInScreen * displayVariablePageDescriptor.DisplayVariableSize;

                                output.Seek(pageIndex + variableIndex, SeekOrigin.Begin);
                                output.Write(displayVariable.GetBinary());

                                indexInScreen++;
                            }
                        }

                        var fileSize = output.BaseStream.Length;
                        // Without fillWithZeros the file is padded to exactly maxPicId + 1 pages,
                        // because allocatedSpace - fileSize + 1 equals (maxPicId + 1) × pageSize -
                        // fileSize; e.g. maxPicId 1, page size 4096 and 4200 bytes written give
                        // 3992 zero bytes. With fillWithZeros it pads to
                        // Constants.DisplayVariablesFileSize, and a negative result writes
                        // nothing.
                        var allocatedSpace = (maxPicId + 1) * pageSize - 1;
                        var remainingSpace = fillWithZeros ? (Constants.DisplayVariablesFileSize - fileSize) : (allocatedSpace - fileSize + 1);

                        if (remainingSpace > 0)
                        {
                            output.Seek(0, SeekOrigin.End);
                            for (var i = 0; i < remainingSpace; i++)
                                output.Write((byte)0);
                        }

                        // For display family "J", each pointer from 0x5000 through 0x6FFF that has
                        // no entry gets one with value 0, appended after the variables' entries.
                        // This adds up to 8192 entries and scans the list once per pointer, and it
                        // does not change the variables file.
                        if (displayFamily == "J")
                            for (var valuePointer = 0x5000; valuePointer < 0x7000; valuePointer++)
                            {
                                if (!initialValueParamCollection.Any(x => x.ValuePointer == valuePointer))
                                    initialValueParamCollection.Add(new InitialValueParameters
                                                                    {Value = 0, ValuePointer = valuePointer});
                            }
                    }
                    break;
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);

                    remainingTries--;

                    if (remainingTries > 0)
                        continue;

                    // A fresh report holding only the inaccessible error replaces the caller's,
                    // and null tells CompileDisplayVariables to skip the RAM file.
                    compilationReport = new CompilationReportDisplayVariables14();
                    compilationReport.Errors.Add(new CompilationErrorDisplayVariables14FileInaccessible());
                    initialValueParamCollection = null;

                    break;
                }

            // Only the failure path above adds an error here, so the file is removed only after
            // every attempt has failed; warnings never delete it.
            if (compilationReport.Errors.Any())
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            compilationReport.EndTime = DateTime.Now;

            return initialValueParamCollection;
        }

        /// <summary>
        /// Writes each entry at byte offset ValuePointer × 2, most significant byte first, so the
        /// file is an image of 16-bit words indexed by pointer, and later entries overwrite earlier
        /// ones at the same offsets. It then reads the file back as words and returns them as the
        /// RAM map, or null after the last failed attempt.
        /// </summary>
        private static List<ushort>
            WriteFileRamInitialization(string fileName,
                                       IEnumerable<InitialValueParameters>
                                           initialValueParameters,
                                       bool fillWithZeros = false)
        {
            // The caller passes a List, whose enumerator supports the Reset done before each
            // attempt.
            var enumerator = initialValueParameters.GetEnumerator();
            var remainingTries = MaximumTries;
            var success = false;
            List<ushort> ramList = null;

            // Array index 256.0 KiB

            while (!success)
            {
                try
                {
                    if (File.Exists(fileName))
                        File.Delete(fileName);

                    // The encoding matters only for the String case, where the chars are written
                    // through it.
                    using (var output = new BinaryWriter(File.Open(fileName, FileMode.Create),
                                                         Encoding.GetEncoding(1252)))
                    {
                        enumerator.Reset();

                        while (enumerator.MoveNext())
                        {
                            var initialValueParameter = enumerator.Current;

                            // Pointers address 16-bit words, so pointer 0x100 starts at byte
                            // 0x200.
                            output.Seek(initialValueParameter.ValuePointer * 2, SeekOrigin.Begin);

                            // A ValueType not listed below writes nothing, although the seek has
                            // already happened.
                            switch (initialValueParameter.ValueType)
                            {
                                // HighByte fills the first, even byte of the word and LowByte
                                // skips it to fill the odd byte, so a HighByte and a LowByte entry
                                // on the same pointer together form a word without overwriting
                                // each other.
                                case InitialValueParameters.ValueTypes.HighByte:
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(1));
                                    break;

                                case InitialValueParameters.ValueTypes.LowByte:
                                    output.Seek(1, SeekOrigin.Current);
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(0));
                                    break;

                                // Most significant byte first: the value 0x1234 is written as 12
                                // 34, and the four-byte cases span pointers p and p + 1.
                                case InitialValueParameters.ValueTypes.TwoBytes:
                                case InitialValueParameters.ValueTypes.TwoBytesUnsigned:
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(1));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(0));
                                    break;

                                case InitialValueParameters.ValueTypes.FourBytes:
                                case InitialValueParameters.ValueTypes.FourBytesUnsigned:
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(3));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(2));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(1));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(0));
                                    break;

                                case InitialValueParameters.ValueTypes.EightBytes:
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(7));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(6));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(5));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(4));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(3));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(2));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(1));
                                    output.Write(initialValueParameter.Value.ToInt32().GetByte(0));
                                    break;

                                // Value must be a string of at least Length characters; a shorter
                                // string or a non-string makes this attempt throw and be retried.
                                // Each character takes one byte, so n characters fill n / 2 words,
                                // rounded up.
                                case InitialValueParameters.ValueTypes.String:
                                    var charBuffer = (initialValueParameter.Value as string)?.Substring(0, initialValueParameter .Length)
                                                                                            .ToCharArray();
                                    output.Write(charBuffer);

                                    break;
                            }
                        }
                        var fileSize = output.BaseStream.Length;

                        //Garante que o arquivo seja multiplo de 2
                        if (fileSize % 2 != 0)
                        {
                            // The read-back below consumes two bytes at a time; e.g. a lone
                            // HighByte entry at pointer 3 leaves a 7-byte file and this step adds
                            // the eighth byte.
                            output.Seek(0, SeekOrigin.End);
                            output.Write(0.GetByte(0));
                            fileSize = output.BaseStream.Length;
                        }

                        // Padding happens only with fillWithZeros; otherwise the file ends just
                        // past the highest byte written, and a file already at 0x40000 bytes or
                        // more gets no padding.
                        var remainingSpace = fillWithZeros ? (0x40000 - fileSize) : 0;

                        if (remainingSpace > 0)
                        {
                            output.Seek(0, SeekOrigin.End);
                            for (var i = 0; i < remainingSpace; i++)
                                output.Write((byte)0);
                        }
                    }

                    // Read from disk after the writer is closed, so entry i of the map is the word
                    // stored for pointer i. ReadUInt16 reads little-endian, so each value passes
                    // through ReverseBytes to match the most-significant-first layout above.
                    ramList = new List<ushort>();
                    using (var input = new BinaryReader(File.Open(fileName, FileMode.Open)))
                    {
                        while (input.BaseStream.Position != input.BaseStream.Length)
                        {
                            if (input.BaseStream.Position + 10 > input.BaseStream.Length)
                                Console.WriteLine();
                            ramList.Add(EndiannessConverter.ReverseBytes(input.ReadUInt16()));
                        }
                    }

                    success = true;
                    break;
                }
                catch (Exception e)
                {
                    // A failure while reading back is retried too, starting again from deleting
                    // and rewriting the file.
                    Trace.WriteLine(e);

                    remainingTries--;

                    if (remainingTries > 0)
                        continue;

                    success = false;
                    // Null tells CompileDisplayVariables that the RAM file couldn't be produced.
                    ramList = null;

                    break;
                }
            }

            return ramList;
        }

        /// <summary>
        /// Has no retry and no report, so I/O exceptions reach the caller. The variables go at
        /// 0x200; the controls and then the RAM image each start a whole number of 4096-byte blocks
        /// after the previous section's start. The header at the front is written last.
        /// </summary>
        public static void MergeFiles(string folderPath = "",
                                      string fileNameControls = FileNameControls,
                                      string fileNameDisplayVariables = FileNameDisplayVariables,
                                      string fileNameRamInitialization = FileNameRamInitialization,
                                      string fileNameMerged = FileNameMerged)
        {
            // An empty folderPath leaves the names as given, so they resolve against the current
            // directory.
            if (!string.IsNullOrEmpty(folderPath))
            {
                fileNameControls = Path.Combine(folderPath, fileNameControls);
                fileNameDisplayVariables = Path.Combine(folderPath, fileNameDisplayVariables);
                fileNameRamInitialization = Path.Combine(folderPath, fileNameRamInitialization);
                fileNameMerged = Path.Combine(folderPath, fileNameMerged);
            }

            if (File.Exists(fileNameMerged))
                File.Delete(fileNameMerged);

            using (var output = new BinaryWriter(File.Open(fileNameMerged, FileMode.Create)))
            {
                const long mdbStartAddress = 0x200;
                long dvOffset = 0;
                var dvChecksum = 0;

                // Seeks past the end of the new empty file; the header in front of 0x200 is
                // written at the end, once every offset, length and checksum is known.
                output.BaseStream.Seek(mdbStartAddress, SeekOrigin.Begin);

                if (File.Exists(fileNameDisplayVariables))
                    using (var input = new BinaryReader(File.Open(fileNameDisplayVariables, FileMode.Open)))
                    {
                        // The section length for the header; the checksum is the plain sum of
                        // every byte copied.
                        dvOffset = input.BaseStream.Length;
                        var counter = dvOffset;

                        while (counter-- > 0)
                        {
                            var readByte = input.ReadByte();
                            output.Write(readByte);
                            dvChecksum += readByte;
                        }
                    }

                // Controls start one block past the last full 4096-byte block of the variables,
                // counted from 0x200: dvOffset 0 gives 0x200 + 4096 = 0x1200, 5000 gives 0x200 + 2
                // × 4096 = 0x2200, and exactly 8192 still gives 0x200 + 3 × 4096 = 0x3200.
                var ctOffset = mdbStartAddress + (dvOffset / 4096 + 1) * 4096;
                long ctOffset2 = 0;
                var ctChecksum = 0;

                output.BaseStream.Seek(ctOffset, SeekOrigin.Begin);

                if (File.Exists(fileNameControls))
                    using (var input = new BinaryReader(File.Open(fileNameControls, FileMode.Open)))
                    {
                        // Leaves out the two-byte end marker the controls writer appends, so the
                        // stored length and checksum cover the records only.
                        ctOffset2 = input.BaseStream.Length - 2;
                        var counter = ctOffset2;

                        while (counter-- > 0)
                        {
                            var readByte = input.ReadByte();
                            output.Write(readByte);
                            ctChecksum += readByte;
                        }
                    }

                // Rounded the same way, counted from ctOffset; with no controls file ctOffset2 is
                // 0 and the RAM section starts 4096 bytes after ctOffset.
                var ctRam = ctOffset + (ctOffset2 / 4096 + 1) * 4096;
                long ramOffset = 0;
                var ramChecksum = 0;

                output.BaseStream.Seek(ctRam, SeekOrigin.Begin);

                if (File.Exists(fileNameRamInitialization))
                    using (var input = new BinaryReader(File.Open(fileNameRamInitialization, FileMode.Open)))
                    {
                        ramOffset = input.BaseStream.Length;
                        var counter = ramOffset;

                        while (counter-- > 0)
                        {
                            var readByte = input.ReadByte();
                            output.Write(readByte);
                            ramChecksum += readByte;
                        }
                    }

                // Three header entries at 0x4, 0x14 and 0x24, one per section. Each holds a 4-byte
                // start, a 4-byte length, two zero bytes and a 16-bit checksum, all most
                // significant byte first, with offsets cast to int.
                output.BaseStream.Seek(0x4, SeekOrigin.Begin);
                output.Write(((int)mdbStartAddress).GetByte(3));
                output.Write(((int)mdbStartAddress).GetByte(2));
                output.Write(((int)mdbStartAddress).GetByte(1));
                output.Write(((int)mdbStartAddress).GetByte(0));
                output.Write(((int)dvOffset).GetByte(3));
                output.Write(((int)dvOffset).GetByte(2));
                output.Write(((int)dvOffset).GetByte(1));
                output.Write(((int)dvOffset).GetByte(0));

                //DLLM 8 Bytes
                output.Write(0.ToByte());
                // Only bytes 1 and 0 of the sum are stored, e.g. a sum of 0x12345 is written as 23
                // 45.
                output.Write(0.ToByte());
                output.Write(dvChecksum.GetByte(1));
                output.Write(dvChecksum.GetByte(0));


                // The controls entry; its length field is the record length without the end
                // marker.
                output.BaseStream.Seek(0x14, SeekOrigin.Begin);
                output.Write(((int)ctOffset).GetByte(3));
                output.Write(((int)ctOffset).GetByte(2));
                output.Write(((int)ctOffset).GetByte(1));
                output.Write(((int)ctOffset).GetByte(0));
                output.Write(((int)ctOffset2).GetByte(3));
                output.Write(((int)ctOffset2).GetByte(2));
                output.Write(((int)ctOffset2).GetByte(1));
                output.Write(((int)ctOffset2).GetByte(0));

                //DLLM 8 Bytes
                output.Write(0.ToByte());
                output.Write(0.ToByte());
                output.Write(ctChecksum.GetByte(1));
                output.Write(ctChecksum.GetByte(0));

                // The RAM entry ends at 0x2F, just before the four fixed bytes written at 0x30.
                output.BaseStream.Seek(0x24, SeekOrigin.Begin);
                output.Write(((int)ctRam).GetByte(3));
                output.Write(((int)ctRam).GetByte(2));
                output.Write(((int)ctRam).GetByte(1));
                output.Write(((int)ctRam).GetByte(0));
                output.Write(((int)ramOffset).GetByte(3));
                output.Write(((int)ramOffset).GetByte(2));
                output.Write(((int)ramOffset).GetByte(1));
                output.Write(((int)ramOffset).GetByte(0));

                //DLLM 8 Bytes
                output.Write(0.ToByte());
                output.Write(0.ToByte());
                output.Write(ramChecksum.GetByte(1));
                output.Write(ramChecksum.GetByte(0));

                //Magic Number
                output.BaseStream.Seek(0x30, SeekOrigin.Begin);
                output.Write((byte)0x40);
                output.Write((byte)0x16);
                output.Write((byte)0x01);
                output.Write((byte)0x10);
            }
        }
    }
}
