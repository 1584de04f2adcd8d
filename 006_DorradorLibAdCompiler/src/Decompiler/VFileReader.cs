/*
 * Builds a compiled project model from a folder by sorting its files by extension and parsing each
 * group. The one merged binary named UnicViewAD.bin holds a header of big-endian offset and size
 * pairs that locate three sections: control records, display variable records and a RAM image.
 * Control and display variable records are cut into fixed-size byte groups and handed to a
 * factory, and each display variable then takes its initial value from the RAM image. Font files
 * get their glyph sizes from the first control or display variable that shares their LibId, and
 * fonts that no element uses are dropped.
 */
namespace Dorrador.Lib.AdCompiler.Decompiler
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    using Controls;
    using DisplayVariables;
    using HelperClasses;

    /// <summary>
    /// Holds no state between calls, since every helper is static and works only on its arguments.
    /// </summary>
    public class VFileReader : ICompiledAdFileReader
    {
        /// <summary>
        /// Names the three sections of the merged binary, and each one maps to a fixed pair of
        /// header offsets in SplitMergedFile.
        /// </summary>
        private enum MergeFileSections
        {
            Controls,
            DisplayVariables,
            RamInitialization
        }


        /// <summary>
        /// Only the top level of folderPath is scanned, and files with other extensions are
        /// ignored. The configuration must be parsed before fonts can be sized, because font sizes
        /// come from the parsed controls and display variables.
        /// </summary>
        public ICompiledProjectModel ReadFolder(string folderPath)
        {
            var allFilePaths = Directory.GetFiles(folderPath);
            // Extensions are compared in lower case, so names such as 1.JPG or 2.Bin are picked up
            // as well.
            var configurationFilePaths = allFilePaths.Where(x => Path.GetExtension(x).ToLower() == ".bin" || Path.GetExtension(x).ToLower() == ".txt").ToList();
            var imageFilePaths = allFilePaths.Where(x => Path.GetExtension(x).ToLower() == ".jpg").ToList();
            var iconLibraryPaths = allFilePaths.Where(x => Path.GetExtension(x).ToLower() == ".ico").ToList();
            var fontPaths = allFilePaths.Where(x => Path.GetExtension(x).ToLower() == ".dzk").ToList();

            var configurationInfo = ReadConfigurationFiles(configurationFilePaths);
            var screenImageInfos = ReadImageFiles(imageFilePaths);
            var iconLibraryInfos = ReadIconLibraryFiles(iconLibraryPaths);
            var fontInfos = ReadFontFiles(fontPaths);

            // Only these four element kinds carry the font sizes that GetFontSizes needs.
            var numericInputs = configurationInfo.Controls.OfType<NumericInput>().ToList();
            var numericDisplays = configurationInfo.DisplayVariables.OfType<NumericDisplay>().ToList();
            var textInputs = configurationInfo.Controls.OfType<TextInput>().ToList();
            var textDisplays = configurationInfo.DisplayVariables.OfType<TextDisplay>().ToList();
            // The returned list holds new FontInfo objects with real sizes in place of the -1
            // placeholders set by ReadFontFiles.
            var fullFontInfo = GetFontSizes(fontInfos, numericInputs, numericDisplays, textInputs, textDisplays);
            
            // The sized list replaces the contents of the same list object, so any font that no
            // element references is gone from the model.
            fontInfos.Clear();
            fontInfos.AddRange(fullFontInfo);

            return new CompiledProjectModel(configurationInfo, screenImageInfos, iconLibraryInfos, fontInfos);
        }

        /// <summary>
        /// Matches each font to an element by LibId and takes the sizes from the first match found.
        /// </summary>
        private static List<FontInfo> GetFontSizes(List<FontInfo> fontInfos, List<NumericInput> numericInputs, List<NumericDisplay> numericDisplays, List<TextInput> textInputs, List<TextDisplay> textDisplays)
        {
            var result = new List<FontInfo>();
            foreach (var fontInfo in fontInfos)
            {
                var currentLibId = fontInfo.LibId;
                var numericInput = numericInputs.FirstOrDefault(x => x.LibId == currentLibId);
                var numericDisplay = numericDisplays.FirstOrDefault(x => x.LibId == currentLibId);
                var textInput = textInputs.FirstOrDefault(x => x.LibId == currentLibId);
                var textDisplay = textDisplays.FirstOrDefault(x => x.LibId == currentLibId);

                // A font used by several element kinds takes its sizes from the first kind in this
                // order: numeric input, numeric display, text input, text display.
                if (numericInput != null)
                {
                    // Numeric elements store only a horizontal size, so the height is set to twice
                    // the width. A FontHorizontalSize of 8 gives a font of 8 by 16.
                    result.Add(new FontInfo(fontInfo.SourceFilePath, fontInfo.LibId, fontInfo.CleanFileName, fontInfo.FileExtension, numericInput.FontHorizontalSize, numericInput.FontHorizontalSize * 2));
                }
                else if (numericDisplay != null)
                {
                    result.Add(new FontInfo(fontInfo.SourceFilePath, fontInfo.LibId, fontInfo.CleanFileName, fontInfo.FileExtension, numericDisplay.FontHorizontalSize, numericDisplay.FontHorizontalSize * 2));
                }
                else if (textInput != null)
                {
                    // Text elements carry both sizes, so they are copied as they are.
                    result.Add(new FontInfo(fontInfo.SourceFilePath, fontInfo.LibId, fontInfo.CleanFileName, fontInfo.FileExtension, textInput.FontHorizontalSize, textInput.FontVerticalSize));
                }
                else if (textDisplay != null)
                {
                    result.Add(new FontInfo(fontInfo.SourceFilePath, fontInfo.LibId, fontInfo.CleanFileName, fontInfo.FileExtension, textDisplay.FontHorizontalSize, textDisplay.FontVerticalSize));
                }
            }
            return result;
        }

        /// <summary>
        /// Collects controls and display variables from the merged binary, fills in initial values
        /// and then renumbers the controls' OrderIndex. If no file has the expected name, every
        /// list comes back empty.
        /// </summary>
        private static ConfigurationInfo ReadConfigurationFiles(IEnumerable<string> configurationFilePaths)
        {
            var controls = new List<Control>();
            var displayVariables = new List<DisplayVariable>();
            // Starts empty so that, when there is no merged file, each SetInitialValue lookup
            // misses and leaves the default value in place.
            var initialRamValues = new byte[0];
            var configurationText = new List<RegisterData>();
            var filePathsList = configurationFilePaths.ToList();

            // Gives the page size used by Read14File, which is 32 bytes per record times 128, or
            // 4096 bytes per page.
            var maxObjectsPerPage = 128;

            foreach (var filePath in filePathsList)
            {
                var currFileBytes = GetInMemoryFileCopy(filePath);
                var currFileName = Path.GetFileName(filePath);


                // The name is compared exactly, including case, and any other .bin or .txt file is
                // read into memory and then ignored.
                if (currFileName == "UnicViewAD.bin")
                {
                    // Each SplitMergedFile call slices the same in-memory copy, so the file is
                    // read from disk only once.
                    var compiledControls = Read13File(SplitMergedFile(currFileBytes, MergeFileSections.Controls));

                    foreach (var compiledControl in compiledControls)
                    {
                        try
                        {
                            // A fresh factory is made for each record, and it turns the raw bytes
                            // into a typed control.
                            var control = new LcmElementFactoryFamilyV().CreateControl(compiledControl);
                            controls.Add(control);
                        }
                        catch (Exception e)
                        {
                            // The exception is written to the console and then rethrown, so a
                            // single bad record stops the whole folder read.
                            Console.WriteLine(e);
                            throw;
                        }
                    }

                    // Display variable records also carry their page and their order within that
                    // page, taken from their byte position.
                    var compiledDisplayVariables = Read14File(SplitMergedFile(currFileBytes, MergeFileSections.DisplayVariables), maxObjectsPerPage);

                    foreach (var rawDisplayVariable in compiledDisplayVariables)
                    {
                        try
                        {
                            var displayVariable = new LcmElementFactoryFamilyV().CreateDisplayVariable(rawDisplayVariable);
                            // The factory gives null for a type it has no layout for; that record is skipped.
                            if (displayVariable != null) displayVariables.Add(displayVariable);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e);
                            throw;
                        }
                    }

                    // The RAM image is kept as raw bytes for SetInitialValue to index.
                    initialRamValues = Read22File(SplitMergedFile(currFileBytes, MergeFileSections.RamInitialization));
                }
            }

            // Runs after every file has been read, so each display variable sees the final RAM
            // image.
            foreach (var displayVariable in displayVariables)
            {
                SetInitialValue(displayVariable, initialRamValues);
            }

            // For each PicId that has display variables, the controls on that pic are numbered to
            // follow the highest display variable OrderIndex. If the highest index is 5 and there
            // are three controls, they get 6, 7 and 8 in list order. Controls on a pic with no
            // display variables keep their own index.
            foreach (var highestOrderIndexByPicId in displayVariables.GroupBy(x => x.PicId).Select(x => new { PicId = x.Key, highestOrderIndex = x.Max(y => y.OrderIndex) }))
            {
                var controlsInPic = controls.Count(x => x.PicId == highestOrderIndexByPicId.PicId);
                var nextIndex = new Queue<int>();

                // The queue holds exactly one index per control on this pic, so each Dequeue below
                // has a value to take.
                for (var j = 0; j < controlsInPic; j++)
                {
                    nextIndex.Enqueue(highestOrderIndexByPicId.highestOrderIndex + j + 1);
                }
                foreach (var control in controls.Where(x => x.PicId == highestOrderIndexByPicId.PicId))
                {
                    control.OrderIndex = nextIndex.Dequeue();
                }
            }

            return new ConfigurationInfo
            {
                Controls = controls,
                DisplayVariables = displayVariables,
                ConfigurationText = configurationText
            };
        }

        /// <summary>
        /// Returns a copy of one section of the merged file, located by a 4-byte offset and a
        /// 4-byte size in the file header.
        /// </summary>
        private static byte[] SplitMergedFile(byte[] streamBytes, MergeFileSections section)
        {
            IEnumerable<byte> result;

            switch (section)
            {
                case MergeFileSections.DisplayVariables:
                    // The four bytes are reversed before BitConverter reads them, so on a
                    // little-endian host they are read as a big-endian value. For example, 00 00
                    // 10 00 gives 4096.
                    var indexHeaderLocation = BitConverter.ToInt32((new byte[] { streamBytes[4], streamBytes[5], streamBytes[6], streamBytes[7] }).Reverse().ToArray(), 0);
                    var sizeHeaderLocation = BitConverter.ToInt32((new byte[] { streamBytes[8], streamBytes[9], streamBytes[10], streamBytes[11] }).Reverse().ToArray(), 0);
                    // Skip and Take stop at the end of the array, so an offset or size past the
                    // end yields a shorter or empty section instead of an error.
                    result = streamBytes.Skip(indexHeaderLocation).Take(sizeHeaderLocation);
                    break;
                case MergeFileSections.Controls:
                    // The controls section uses the offset pair at bytes 20 to 27 of the header.
                    indexHeaderLocation = BitConverter.ToInt32((new byte[] { streamBytes[20], streamBytes[21], streamBytes[22], streamBytes[23] }).Reverse().ToArray(), 0);
                    sizeHeaderLocation = BitConverter.ToInt32((new byte[] { streamBytes[24], streamBytes[25], streamBytes[26], streamBytes[27] }).Reverse().ToArray(), 0);
                    result = streamBytes.Skip(indexHeaderLocation).Take(sizeHeaderLocation);
                    break;
                case MergeFileSections.RamInitialization:
                    // The RAM section uses the offset pair at bytes 36 to 43 of the header.
                    indexHeaderLocation = BitConverter.ToInt32((new byte[] { streamBytes[36], streamBytes[37], streamBytes[38], streamBytes[39] }).Reverse().ToArray(), 0);
                    sizeHeaderLocation = BitConverter.ToInt32((new byte[] { streamBytes[40], streamBytes[41], streamBytes[42], streamBytes[43] }).Reverse().ToArray(), 0);
                    result = streamBytes.Skip(indexHeaderLocation).Take(sizeHeaderLocation);
                    break;
                default:
                    result = new byte[0];
                    break;
            }

            return result.ToArray();
        }

        /// <summary>
        /// Turns each .jpg path into a ScreenImageInfo whose PicId comes from the digits in its
        /// file name, so 12.jpg gives PicId 12.
        /// </summary>
        private static List<ScreenImageInfo> ReadImageFiles(IEnumerable<string> imageFilePaths)
        {
            List<ScreenImageInfo> result = new List<ScreenImageInfo>();
            // The pattern is not anchored, so it matches the first place in the name where digits,
            // possibly none, run up to .jpg.
            var rx = new Regex(@"(?<PicId>\d*)(?<FileExtension>\.jpg)", RegexOptions.IgnoreCase);
            foreach (var imageFilePath in imageFilePaths)
            {
                var cleanJpgName = Path.GetFileName(imageFilePath);
                // An empty name ends the whole scan and returns what has been collected so far,
                // rather than skipping just that file.
                if (string.IsNullOrEmpty(cleanJpgName))
                {
                    return result;
                }

                var match = rx.Match(cleanJpgName);

                if (match.Groups.Count < 2)
                {
                    return result;
                }

                var picId = match.Groups["PicId"].Value.ToInt32();
                // A new Guid is added on every call, so the clean name differs between runs even
                // for the same file.
                var cleanFileName = $"UNNAMED_PIC_{picId}_{Guid.NewGuid().ToString()}";
                var fileExtension = match.Groups["FileExtension"].Value;
                var screensInfo = new ScreenImageInfo(imageFilePath, picId, cleanFileName, fileExtension);
                result.Add(screensInfo);
            }
            return result;
        }

        private static List<IconLibraryInfo> ReadIconLibraryFiles(IEnumerable<string> iconLibraryPaths)
        {
            var result = new List<IconLibraryInfo>();
            // Works like the image pattern, but the number taken from the name becomes a LibId.
            var rx = new Regex(@"(?<LibId>\d*)(?<FileExtension>\.ico)", RegexOptions.IgnoreCase);

            foreach (var iconLibraryPath in iconLibraryPaths)
            {
                var cleanIcoName = Path.GetFileName(iconLibraryPath);
                if (string.IsNullOrEmpty(cleanIcoName))
                {
                    return result;
                }

                var match = rx.Match(cleanIcoName);

                if (match.Groups.Count < 2)
                {
                    return result;
                }

                var libId = match.Groups["LibId"].Value.ToInt32();
                var cleanFileName = $"UNNAMED_ICO_{libId}_{Guid.NewGuid().ToString()}";
                var fileExtension = match.Groups["FileExtension"].Value;
                var iconLibInfo = new IconLibraryInfo(iconLibraryPath, libId, cleanFileName, fileExtension);
                result.Add(iconLibInfo);
            }
            return result;
        }

        /// <summary>
        /// Unlike the image and icon readers, this one skips a bad name and moves on. An exception
        /// for one file is swallowed, so that file is simply left out.
        /// </summary>
        private static List<FontInfo> ReadFontFiles(IEnumerable<string> fontPaths)
        {
            var result = new List<FontInfo>();
            var rx = new Regex(@"(?<LibId>\d*)(?<FileExtension>\.dzk)", RegexOptions.IgnoreCase);

            foreach (var fontPath in fontPaths)
            {
                try
                {
                    var cleanFontName = Path.GetFileName(fontPath);
                    if (string.IsNullOrEmpty(cleanFontName))
                    {
                        continue;
                    }

                    // IsMatch is checked first, so a name with no .dzk part is skipped before the
                    // groups are read.
                    if (!rx.IsMatch(cleanFontName))
                    {
                        continue;
                    }

                    var match = rx.Match(cleanFontName);

                    if (match.Groups.Count < 2)
                    {
                        continue;
                    }

                    var libId = match.Groups["LibId"].Value.ToInt32();
                    var cleanFileName = $"UNNAMED_ICO_{libId}_{Guid.NewGuid().ToString()}";
                    var fileExtension = match.Groups["FileExtension"].Value;
                    // The sizes of -1 are placeholders, and ReadFolder replaces them through
                    // GetFontSizes.
                    var iconLibInfo = new FontInfo(fontPath, libId, cleanFileName, fileExtension, -1, -1);
                    result.Add(iconLibInfo);
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the whole file into memory. If the file cannot be opened or read, an empty array
        /// is returned instead of an exception.
        /// </summary>
        private static byte[] GetInMemoryFileCopy(string filePath)
        {
            var memoryStream = new MemoryStream();
            try
            {
                using (var fileStream = File.OpenRead(filePath))
                {
                    fileStream.CopyTo(memoryStream);
                }
            }
            catch
            {
                return new byte[] { };
            }
            // The stream must be rewound after CopyTo, because CopyTo leaves the position at the
            // end and Read would otherwise return nothing.
            memoryStream.Seek(0, SeekOrigin.Begin);
            var streamLength = memoryStream.Length;
            var streamBytes = new byte[streamLength];
            memoryStream.Read(streamBytes, 0, (int)streamLength);
            memoryStream.Close();
            return streamBytes;
        }

        /// <summary>
        /// Splits the controls section into 16-byte rows. A row whose first byte is 0xFE is
        /// appended to the current record, so one control can span several rows, for example 16 +
        /// 16 = 32 bytes.
        /// </summary>
        private static List<CompiledControlBytes> Read13File(byte[] streamBytes)
        {
            List<CompiledControlBytes> result = new List<CompiledControlBytes>();

            CompiledControlBytes currObject = null;

            for (var i = 0; i < streamBytes.Length; i++)
            {
                var currByte = streamBytes[i];

                // Only the first byte of each 16-byte row decides whether a new record starts, and
                // bytes inside a row are never tested.
                if ((i % 16 == 0) && (currByte != 0xFE))
                {
                    if (currObject != null)
                    {
                        result.Add(currObject);
                    }

                    currObject = new CompiledControlBytes();
                }

                // Every byte is appended to the record that is open, including a row's leading
                // byte.
                currObject.RawBytes.Add(currByte);
            }

            // A last record shorter than one full row is dropped.
            if (currObject != null && currObject.RawBytes.Count >= 16) result.Add(currObject);
            return result;
        }

        /// <summary>
        /// Cuts the display variable section into 32-byte slots. Only slots whose first byte is
        /// 0x5A become records, and each one is tagged with its page index and its order on that
        /// page.
        /// </summary>
        private static List<CompiledDisplayVariableBytes> Read14File(byte[] streamBytes, int maxObjectsPerPage)
        {
            var result = new List<CompiledDisplayVariableBytes>();
            CompiledDisplayVariableBytes currCompiledDisplayVariableBytes = null;
            // With 128 objects per page, a page is 4096 bytes, so byte 4096 starts page 1 and byte
            // 8192 starts page 2.
            var bytesPerPage = 32 * maxObjectsPerPage;
            // Starts at -1 because byte 0 is also a page boundary, which raises it to 0 at once.
            var currentPageBytes = -1;
            var currOrder = 0;

            for (var i = 0; i < streamBytes.Length; i++)
            {
                var currByte = streamBytes[i];

                // Order restarts at 0 on each page, so order counts accepted records within a page
                // and not slots.
                if (i % (bytesPerPage) == 0)
                {
                    currentPageBytes += 1;
                    currOrder = 0;
                }

                if (i % 32 == 0)
                {
                    if (currByte == 0x5A)
                    {
                        if (currCompiledDisplayVariableBytes != null)
                        {
                            result.Add(currCompiledDisplayVariableBytes);
                        }

                        currCompiledDisplayVariableBytes = new CompiledDisplayVariableBytes
                        {
                            Page = currentPageBytes,
                            Order = currOrder
                        };

                        currOrder += 1;
                    }
                    else
                    {
                        // Adding 31 here and 1 in the loop step moves to the start of the next
                        // slot, so a rejected slot does not raise the order count.
                        i += 31;
                        continue;
                    }
                }


                currCompiledDisplayVariableBytes.RawBytes.Add(currByte);
            }

            if (currCompiledDisplayVariableBytes != null) result.Add(currCompiledDisplayVariableBytes);
            return result;
        }

        /// <summary>
        /// Returns the RAM section unchanged, as the byte image that SetInitialValue indexes.
        /// </summary>
        private static byte[] Read22File(byte[] streamBytes)
        {
            return streamBytes;
        }

        /// <summary>
        /// Reads text lines such as R3=1F into register and value pairs, taking both numbers as
        /// hex, so R3=1F gives register 3 and value 31. Lines that do not match are skipped.
        /// </summary>
        private static List<RegisterData> ReadConfigFile(byte[] streamBytes)
        {
            // The register is one hex digit and the value one or two. The pattern is not anchored,
            // so a match may sit anywhere in a line.
            var rx = new Regex(@"R(?<RegNumber>[0123456789ABCDEF])=(?<RegValue>[0123456789ABCDEF]{1,2})", RegexOptions.IgnoreCase);
            var result = new List<RegisterData>();
            using (StreamReader r = new StreamReader(new MemoryStream(streamBytes)))
            {
                string line;
                while ((line = r.ReadLine()) != null)
                {
                    if (rx.IsMatch(line))
                    {
                        var match = rx.Match(line);
                        // Group 1 and group 2 are the named groups RegNumber and RegValue, in the
                        // order they appear in the pattern.
                        var regNumber = Convert.ToInt32(match.Groups[1].Value, 16);
                        var regValue = Convert.ToInt32(match.Groups[2].Value, 16);
                        var registerData = new RegisterData(regNumber, regValue);
                        result.Add(registerData);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// ValuePointer is a word address, so the byte offset is ValuePointer times 2. A pointer of
        /// 0x10 reads bytes 32 and 33. A pointer past the end of the image throws
        /// IndexOutOfRangeException, which is caught, so InitialValue keeps its default.
        /// </summary>
        private static void SetInitialValue(DisplayVariable displayVariable, byte[] initialRamValues)
        {
            switch (displayVariable)
            {
                case AnimatedIcon animatedIcon:
                    try
                    {
                        // The two bytes at the word address are combined by ByteOperations.ToInt16
                        // into a 16-bit value.
                        animatedIcon.InitialValue = ByteOperations.ToInt16(initialRamValues[animatedIcon.ValuePointer * 2],
                            initialRamValues[animatedIcon.ValuePointer * 2 + 1]);
                    }
                    catch (IndexOutOfRangeException) { }
                    break;
                case BitwiseIcon bitwiseIcon:
                    try
                    {
                        bitwiseIcon.InitialValue = ByteOperations.ToInt16(initialRamValues[bitwiseIcon.ValuePointer * 2],
                            initialRamValues[bitwiseIcon.ValuePointer * 2 + 1]);
                    }
                    catch (IndexOutOfRangeException) { }
                    break;
                case DynamicIcon dynamicIcon:
                    try
                    {
                        dynamicIcon.InitialValue = ByteOperations.ToInt16(initialRamValues[dynamicIcon.ValuePointer * 2],
                            initialRamValues[dynamicIcon.ValuePointer * 2 + 1]);
                    }
                    catch (IndexOutOfRangeException) { }
                    break;
                case NumericArt numericArt:
                    try
                    {
                        numericArt.InitialValue = ByteOperations.ToInt16(initialRamValues[numericArt.ValuePointer * 2],
                            initialRamValues[numericArt.ValuePointer * 2 + 1]);
                    }
                    catch (IndexOutOfRangeException) { }
                    break;
                case QrCodeDisplay qrCodeDisplay:
                    try
                    {
                        var rawChars = new StringBuilder();

                        // A QR code reads at most 458 bytes starting at the word address, and each
                        // byte becomes one char.
                        for (var i = 0; i < 458; i++)
                        {
                            char currChar = (char)initialRamValues[qrCodeDisplay.ValuePointer * 2 + i];
                            switch (currChar)
                            {
                                case '\0':
                                case '\xFF':
                                    // Setting i past the limit ends the loop, so a 0x00 or 0xFF
                                    // byte marks the end of the text and is not appended.
                                    i = 458 + 1;
                                    break;
                                default:
                                    rawChars.Append(currChar);
                                    break;
                            }
                        }
                        // If the text runs past the end of the image, the exception skips this
                        // assignment, so the partial text is discarded.
                        qrCodeDisplay.InitialValue = rawChars.ToString();
                    }
                    catch (IndexOutOfRangeException) { }
                    break;
                case RotatingIcon rotatingIcon:
                    try
                    {
                        rotatingIcon.InitialValue = ByteOperations.ToInt16(initialRamValues[rotatingIcon.ValuePointer * 2],
                            initialRamValues[rotatingIcon.ValuePointer * 2 + 1]);
                    }
                    catch (IndexOutOfRangeException) { }
                    break;
                case SliderDisplay sliderDisplay:
                    try
                    {
                        sliderDisplay.InitialValue = ByteOperations.ToInt16(initialRamValues[sliderDisplay.ValuePointer * 2],
                            initialRamValues[sliderDisplay.ValuePointer * 2 + 1]);
                    }
                    catch (IndexOutOfRangeException) { }
                    break;
                // A table display is given no initial value from RAM.
                case TableDisplay _:
                    break;
                case TextDisplay textDisplay:
                    try
                    {
                        var stringLength = textDisplay.TextLength;
                        var rawChars = new StringBuilder();

                        // Text reads up to TextLength bytes, one char per byte, and stops early at
                        // a 0x00 or 0xFF byte in the same way as the QR code case.
                        for (var i = 0; i < stringLength; i++)
                        {
                            char currChar = (char)initialRamValues[textDisplay.ValuePointer * 2 + i];
                            switch (currChar)
                            {
                                case '\0':
                                case '\xFF':
                                    // TextLength + 1 is beyond the loop bound, so the loop ends
                                    // straight after the terminator byte.
                                    i = stringLength + 1;
                                    break;
                                default:
                                    rawChars.Append(currChar);
                                    break;
                            }
                        }
                        textDisplay.InitialValue = rawChars.ToString();
                    }
                    catch (IndexOutOfRangeException) { }
                    break;
                case NumericDisplay numericDisplay:
                    try
                    {
                        // A numeric display reads one 16-bit word, just like the icon cases above.
                        numericDisplay.InitialValue = ByteOperations.ToInt16(initialRamValues[numericDisplay.ValuePointer * 2],
                            initialRamValues[numericDisplay.ValuePointer * 2 + 1]);
                    }
                    catch (IndexOutOfRangeException) { }
                    break;
            }
        }
    }
}
