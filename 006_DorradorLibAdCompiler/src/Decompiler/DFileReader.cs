/*
 * Loads a folder of compiled display files and returns a project model built from them. Files are
 * grouped by extension. Register text and binary records become controls and display variables,
 * and the 22 file supplies their initial values. Bitmaps, icon libraries and fonts are named from
 * their file names, and duplicate names get numbered suffixes. Configuration must be read before
 * fonts are sized, because a font's size comes from the control or display variable that shares
 * its LibId. CONFIG.txt is scanned in a separate first pass, since its register 0x0C sets the page
 * size used to split the 14 file.
 */
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.HelperClasses;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
	public class DFileReader : ICompiledAdFileReader
	{
		/// <summary>
		/// Reads the compiled files in a folder and returns a Compiled Project Model.
		/// </summary>
		/// <param name="folderPath">The folder containing the compiled project.</param>
		/// <returns></returns>
		public ICompiledProjectModel ReadFolder(string folderPath)
		{
			// Get a list of all files in that directory.
			string[] allFilePaths = Directory.GetFiles(folderPath);
			// Group the files by file extension.
			List<string> configurationFilePaths = allFilePaths.Where(x => Path.GetExtension(x).ToLower() == ".bin" || Path.GetExtension(x).ToLower() == ".txt").ToList();
			List<string> imageFiles = allFilePaths.Where(x => Path.GetExtension(x).ToLower() == ".bmp").ToList();
			List<string> iconFiles = allFilePaths.Where(x => Path.GetExtension(x).ToLower() == ".ico").ToList();
			List<string> fontFiles = allFilePaths.Where(x => Path.GetExtension(x).ToLower() == ".dzk").ToList();

			// This must run before GetFontSizes, whose size lookups use the controls and display
			// variables it returns.
			ConfigurationInfo configuration = ReadConfigurationFiles(configurationFilePaths);
			List<ScreenImageInfo> images = ReadImageFiles(imageFiles);
			List<IconLibraryInfo> icons = ReadIconLibraryFiles(iconFiles);
			List<FontInfo> fonts = ReadFontFiles(fontFiles);
			List<NumericInput> numericInputs = configuration.Controls.OfType<NumericInput>().ToList();
			List<NumericDisplay> numericDisplays = configuration.DisplayVariables.OfType<NumericDisplay>().ToList();
			List<TextInput> textInputs = configuration.Controls.OfType<TextInput>().ToList();
			List<TextDisplay> textDisplays = configuration.DisplayVariables.OfType<TextDisplay>().ToList();
			List<FontInfo> readSizeFonts = GetFontSizes(fonts, numericInputs, numericDisplays, textInputs, textDisplays);

			// The list is refilled rather than replaced, so the same list instance goes into the
			// model. Fonts with no matching element are now gone.
			fonts.Clear();
			fonts.AddRange(readSizeFonts);

			return new CompiledProjectModel(configuration, images, icons, fonts);
		}

		/// <summary>
		/// Builds a sized copy of each font from the first element whose LibId matches, checking
		/// numeric inputs, numeric displays, text inputs, then text displays. A font no element
		/// uses is dropped. Numeric elements give only a horizontal size, so height is twice width:
		/// FontHorizontalSize 8 gives 8 by 16.
		/// </summary>
		private static List<FontInfo> GetFontSizes(List<FontInfo> fontInfos, List<NumericInput> numericInputs, List<NumericDisplay> numericDisplays, List<TextInput> textInputs, List<TextDisplay> textDisplays)
		{
			List<FontInfo> outFonts = new List<FontInfo>();
			foreach (FontInfo fontInfo in fontInfos)
			{
				int currentLibId = fontInfo.LibId;
				NumericInput numericInput = numericInputs.FirstOrDefault(x => x.LibId == currentLibId);
				NumericDisplay numericDisplay = numericDisplays.FirstOrDefault(x => x.LibId == currentLibId);
				TextInput textInput = textInputs.FirstOrDefault(x => x.LibId == currentLibId);
				TextDisplay textDisplay = textDisplays.FirstOrDefault(x => x.LibId == currentLibId);

				if (numericInput != null)
				{
					outFonts.Add(new FontInfo(fontInfo.SourceFilePath, fontInfo.LibId, fontInfo.CleanFileName, fontInfo.FileExtension, numericInput.FontHorizontalSize, numericInput.FontHorizontalSize * 2));
				}
				else if (numericDisplay != null)
				{
					outFonts.Add(new FontInfo(fontInfo.SourceFilePath, fontInfo.LibId, fontInfo.CleanFileName, fontInfo.FileExtension, numericDisplay.FontHorizontalSize, numericDisplay.FontHorizontalSize * 2));
				}
				else if (textInput != null)
				{
					outFonts.Add(new FontInfo(fontInfo.SourceFilePath, fontInfo.LibId, fontInfo.CleanFileName, fontInfo.FileExtension, textInput.FontHorizontalSize, textInput.FontVerticalSize));
				}
				else if (textDisplay != null)
				{
					outFonts.Add(new FontInfo(fontInfo.SourceFilePath, fontInfo.LibId, fontInfo.CleanFileName, fontInfo.FileExtension, textDisplay.FontHorizontalSize, textDisplay.FontVerticalSize));
				}
			}

			return outFonts;
		}

		private static ConfigurationInfo ReadConfigurationFiles(IEnumerable<string> configurationFilePaths)
		{
			List<Control> controls = new List<Control>();
			List<DisplayVariable> displayVariables = new List<DisplayVariable>();
			byte[] action22Bytes = new byte[0];
			List<RegisterData> configurationText = new List<RegisterData>();
			List<string> paths = configurationFilePaths.ToList();

			// Each page of the 14 file holds this many 32-byte slots. CONFIG.txt can raise it to
			// 128.
			int maxObjectsPerPage = 64;

			// start by looking for the config file.
			foreach (string path in paths)
			{
				// Every configuration file is read in this pass, but only CONFIG.txt is used here.
				byte[] config = GetInMemoryFileCopy(path);
				string fileName = Path.GetFileName(path);
				if (fileName == "CONFIG.txt")
				{
					configurationText = ReadConfigFile(config);
					int? screenConfigRegisterValue = configurationText.FirstOrDefault(x => x.RegisterAddress == 0x0C)?.RegisterValue;
					if (screenConfigRegisterValue.HasValue)
					{
						var screenConfig = (byte)(screenConfigRegisterValue.Value);
						// Bit 4 of register 0x0C selects 128 objects per page. For example,
						// "RC=1F" gives 0x1F & 0x10 = 0x10, so maxObjectsPerPage becomes 128.
						int maxVariableEditFormsPerPageflag = screenConfig & 0b00010000;
						if (maxVariableEditFormsPerPageflag > 0)
						{
							maxObjectsPerPage = 128;
						}
					}
				}
			}
			foreach (string path in paths)
			{
				byte[] config = GetInMemoryFileCopy(path);
				string fileName = Path.GetFileName(path);

				// File names are matched exactly, case included. Other .bin or .txt files are read
				// but add nothing.
				switch (fileName)
				{
					case "13Touch_Control_Config.bin":
						var controlBytes = Read13File(config);
						foreach (CompiledControlBytes control in controlBytes)
						{
							Control newControl = new LcmElementFactoryFamilyD().CreateControl(control);
							controls.Add(newControl);
						}
						break;
					case "14Variable_Config.bin":
						var displayVariableBytes = Read14File(config, maxObjectsPerPage);
						foreach (CompiledDisplayVariableBytes displayVariableByte in displayVariableBytes)
						{
							DisplayVariable newDisplayVariable = new LcmElementFactoryFamilyD().CreateDisplayVariable(displayVariableByte);
							// The factory gives null for a type it has no layout for; that record is skipped.
							if (newDisplayVariable != null) displayVariables.Add(newDisplayVariable);
						}
						break;
					case "22_Config.bin":
						action22Bytes = Read22File(config);
						break;
				}
			}
			//Read command bytestream from 22file and write it to the display variables
			foreach (DisplayVariable displayVariable in displayVariables)
			{
				SetInitialValue(displayVariable, action22Bytes);
			}

			// For each screen that has display variables, the controls on it are numbered after
			// the highest display variable OrderIndex. With highest index 5 and three controls,
			// they get 6, 7 and 8. Controls on screens without display variables keep their
			// OrderIndex.
			foreach (var highestOrderIndexByPicId in displayVariables.GroupBy(x => x.PicId).Select(x => new { PicId = x.Key, highestOrderIndex = x.Max(y => y.OrderIndex) }))
			{
				int controlsOnParentScreen = controls.Count(x => x.PicId == highestOrderIndexByPicId.PicId);
				Queue<int> orderIndexes = new Queue<int>();

				// Set order index of controls so 
				//  a) don't conflict with an existing display variable and 
				//  b) don't conflict with any other control

				for (var i = 0; i < controlsOnParentScreen; i++)
				{
					orderIndexes.Enqueue(highestOrderIndexByPicId.highestOrderIndex + i + 1);
				}

				foreach (var control in controls.Where(x => x.PicId == highestOrderIndexByPicId.PicId))
				{
					control.OrderIndex = orderIndexes.Dequeue();
				}
			}

			return new ConfigurationInfo()
			{
				Controls = controls,
				DisplayVariables = displayVariables,
				ConfigurationText = configurationText,
			};
		}

		/// <summary>
		/// Builds one ScreenImageInfo per bitmap, taking PicId from leading digits and the name
		/// from the rest. For example, "3_Main Screen.bmp" gives PicId 3 and name "MainScreen".
		/// </summary>
		private static List<ScreenImageInfo> ReadImageFiles(IEnumerable<string> imageFilePaths)
		{
			List<ScreenImageInfo> outImages = new List<ScreenImageInfo>();
			var imagePattern = new Regex(@"(?<PicId>\d*)_*(?<ImageName>.*)(?<FileExtension>\.bmp)", RegexOptions.IgnoreCase);

			foreach (string imageFilePath in imageFilePaths)
			{
				string filename = Path.GetFileName(imageFilePath);
				if (string.IsNullOrEmpty(filename))
				{
					// An empty file name stops processing and returns the images collected so far.
					return outImages;
				}

				Match imageMatch = imagePattern.Match(filename);

				if (imageMatch.Groups.Count < 2)
				{
					return outImages;
				}

				int picId = imageMatch.Groups["PicId"].Value.ToInt32();
				string imageName = imageMatch.Groups["ImageName"].Value;
				// Every non-word character is stripped, so spaces and punctuation vanish from the
				// name.
				imageName = Regex.Replace(imageName, @"[^\w]*", string.Empty);

				if (string.IsNullOrEmpty(imageName))
				{
					// The GUID keeps unnamed images from colliding with each other.
					imageName = $"UNNAMED_PIC_{picId}_{Guid.NewGuid()}";
				}

				string fileExtension = imageMatch.Groups["FileExtension"].Value;
				ScreenImageInfo image = new ScreenImageInfo(imageFilePath, picId, imageName, fileExtension);
				outImages.Add(image);
			}
			// ToList runs the grouping before outImages is modified below; otherwise the deferred
			// GroupBy would enumerate a list that is changing. Each image whose CleanFileName is
			// shared is rebuilt with suffix _1, _2, and so on, and re-added at the end of the
			// list.
			foreach (var screenImageInfo in outImages.GroupBy(x => x.CleanFileName).Where(x => x.Count() > 1).ToList())
			{
				int iterator = 1;
				foreach (var element in screenImageInfo)
				{
					ScreenImageInfo delayedUpdateElement = outImages.Find(x => x == element);

					string filename = $"{Path.GetFileNameWithoutExtension(delayedUpdateElement.CleanFileName)}_{iterator}";
					string fileExtension = Path.GetExtension(delayedUpdateElement.CleanFileName);
					iterator++;
					outImages.Remove(delayedUpdateElement);
					delayedUpdateElement = new ScreenImageInfo(delayedUpdateElement.SourceFilePath, delayedUpdateElement.PicId, filename, fileExtension);
					outImages.Add(delayedUpdateElement);
				}
			}
			return outImages;
		}

		/// <summary>
		/// Same steps as ReadImageFiles applied to .ico files, with LibId taken from the leading
		/// digits and duplicate names numbered.
		/// </summary>
		private static List<IconLibraryInfo> ReadIconLibraryFiles(IEnumerable<string> iconLibraryPaths)
		{
			List<IconLibraryInfo> iconLibraries = new List<IconLibraryInfo>();
			var libraryPattern = new Regex(@"(?<LibId>\d*)_*(?<LibraryName>.*)(?<FileExtension>\.ico)", RegexOptions.IgnoreCase);

			foreach (string iconLibraryPath in iconLibraryPaths)
			{
				string filename = Path.GetFileName(iconLibraryPath);

				if (string.IsNullOrEmpty(filename))
				{
					return iconLibraries;
				}

				Match imageMatch = libraryPattern.Match(filename);

				if (imageMatch.Groups.Count < 2)
				{
					return iconLibraries;
				}

				int libId = imageMatch.Groups["LibId"].Value.ToInt32();
				string libName = imageMatch.Groups["LibraryName"].Value;
				libName = Regex.Replace(libName, @"[^\w]*", string.Empty);

				if (string.IsNullOrEmpty(libName))
				{
					libName = $"UNNAMED_ICO_{libId}_{Guid.NewGuid()}";
				}

				string fileExtension = imageMatch.Groups["FileExtension"].Value;
				IconLibraryInfo iconLibrary = new IconLibraryInfo(iconLibraryPath, libId, libName, fileExtension);
				iconLibraries.Add(iconLibrary);
			}

			foreach (var iconLibrary in iconLibraries.GroupBy(x => x.CleanFileName).Where(x => x.Count() > 1).ToList())
			{
				int iterator = 1;
				foreach (var element in iconLibrary)
				{
					IconLibraryInfo delayedUpdateElement = iconLibraries.Find(x => x == element);

					string filename = $"{Path.GetFileNameWithoutExtension(delayedUpdateElement.CleanFileName)}_{iterator}";
					string fileExtension = Path.GetExtension(delayedUpdateElement.CleanFileName);
					iterator++;
					iconLibraries.Remove(delayedUpdateElement);
					delayedUpdateElement = new IconLibraryInfo(delayedUpdateElement.SourceFilePath, delayedUpdateElement.LibId, filename, fileExtension);
					iconLibraries.Add(delayedUpdateElement);
				}
			}

			return iconLibraries;
		}

		private static List<FontInfo> ReadFontFiles(IEnumerable<string> fontPaths)
		{
			List<FontInfo> fonts = new List<FontInfo>();
			// Fonts follow the same naming steps, but a bad file is skipped rather than ending the
			// loop, and any exception for one file is ignored.
			var fontPattern = new Regex(@"(?<LibId>\d*)_*(?<FontName>.*)(?<FileExtension>\.dzk)", RegexOptions.IgnoreCase);

			foreach (string fontPath in fontPaths)
			{
				try
				{
					string filename = Path.GetFileName(fontPath);

					if (string.IsNullOrEmpty(filename))
					{
						continue;
					}

					if (!fontPattern.IsMatch(filename))
					{
						continue;
					}

					Match imageMatch = fontPattern.Match(filename);

					if (imageMatch.Groups.Count < 2)
					{
						continue;
					}

					int libId = imageMatch.Groups["LibId"].Value.ToInt32();
					string libName = imageMatch.Groups["FontName"].Value;
					libName = Regex.Replace(libName, @"[^\w]*", string.Empty);

					if (string.IsNullOrEmpty(libName))
					{
						libName = $"UNNAMED_ICO_{libId}_{Guid.NewGuid()}";
					}

					string fileExtension = imageMatch.Groups["FileExtension"].Value;
					// Width and height are -1 until GetFontSizes fills them from a matching
					// element.
					FontInfo fontLibrary = new FontInfo(fontPath, libId, libName, fileExtension, -1, -1);
					fonts.Add(fontLibrary);
				}
				catch (Exception)
				{
					// ignored
				}
			}
			foreach (var fontLibrary in fonts.GroupBy(x => x.CleanFileName).Where(x => x.Count() > 1).ToList())
			{
				int iterator = 1;
				foreach (var element in fontLibrary)
				{
					FontInfo delayedUpdateElement = fonts.Find(x => x == element);

					string filename = $"{Path.GetFileNameWithoutExtension(delayedUpdateElement.CleanFileName)}_{iterator}";
					string fileExtension = Path.GetExtension(delayedUpdateElement.CleanFileName);
					iterator++;
					fonts.Remove(delayedUpdateElement);
					// Renamed duplicates also keep -1 sizes, since sizing happens later in
					// ReadFolder.
					delayedUpdateElement = new FontInfo(delayedUpdateElement.SourceFilePath,
														delayedUpdateElement.LibId,
														filename,
														fileExtension,
														-1,
														-1);
					fonts.Add(delayedUpdateElement);
				}
			}
			return fonts;
		}

		/// <summary>
		/// Copies a whole file into a byte array. Any failure while opening or reading gives an
		/// empty array, which the record readers turn into no records.
		/// </summary>
		private static byte[] GetInMemoryFileCopy(string filePath)
		{
			var memStream = new MemoryStream();
			try
			{
				using (var fileStream = File.OpenRead(filePath))
				{
					fileStream.CopyTo(memStream);
				}
			}
			catch
			{
				return new byte[0];
			}
			memStream.Seek(0, SeekOrigin.Begin);
			long length = memStream.Length;
			var buffer = new byte[length];
			memStream.Read(buffer, 0, (int)length);
			memStream.Close();
			return buffer;
		}

		/// <summary>
		/// Splits the 13 file into 16-byte blocks. A block starting with 0xFE continues the current
		/// record, and any other block starts a new one. For example, first bytes 0x01, 0xFE, 0x02
		/// at offsets 0, 16 and 32 give a 32-byte record and then a new one at 32.
		/// </summary>
		private static List<CompiledControlBytes> Read13File(byte[] streamBytes)
		{
			List<CompiledControlBytes> outBytes = new List<CompiledControlBytes>();
			CompiledControlBytes currentControl = null;

			for (var i = 0; i < streamBytes.Length; i++)
			{
				byte currentByte = streamBytes[i];

				if ((i % 16 == 0) && currentByte != 0xFE)
				{
					if (currentControl != null)
					{
						outBytes.Add(currentControl);
					}
					currentControl = new CompiledControlBytes();
				}
				currentControl.RawBytes.Add(currentByte);
			}

			// The final record is added here; the 0xFFFF terminator of the 13 file is shorter than a
			// record and is left out.
			if (currentControl != null && currentControl.RawBytes.Count >= 16) outBytes.Add(currentControl);
			return outBytes;
		}

		/// <summary>
		/// Splits the 14 file into 32-byte slots. A slot is used only if it starts with 0x5A. Each
		/// record stores its page and its position among the used slots on that page.
		/// </summary>
		private static List<CompiledDisplayVariableBytes> Read14File(byte[] streamBytes, int maxObjectsPerPage)
		{
			List<CompiledDisplayVariableBytes> outBytes = new List<CompiledDisplayVariableBytes>();
			CompiledDisplayVariableBytes currentDisplayVariable = null;
			// This is 2048 bytes for 64 objects or 4096 for 128. Since it is a multiple of 32,
			// every page boundary falls on a slot start.
			int bytesPerPage = 32 * maxObjectsPerPage;
			int currentPage = -1;
			int currentOrderIndex = 0;

			for (var i = 0; i < streamBytes.Length; i++)
			{
				byte currentByte = streamBytes[i];

				if (i % bytesPerPage == 0)
				{
					// Page starts at -1, so the first boundary, offset 0, makes it page 0. Offset
					// 2048 with 64 objects starts page 1.
					currentPage++;
					currentOrderIndex = 0;
				}
				if (i % 32 == 0)
				{
					if (currentByte == 0x5a)
					{
						if (currentDisplayVariable != null)
						{
							outBytes.Add(currentDisplayVariable);
						}
						currentDisplayVariable = new CompiledDisplayVariableBytes()
						{
							Page = currentPage,
							Order = currentOrderIndex
						};
						currentOrderIndex++;
					}
					else
					{
						// Together with the loop's own increment, this jumps to the next slot
						// start, so the page check above still sees every boundary.
						i += 31;
						continue;
					}
				}

				// Bytes are only reached after a 0x5A slot header, so currentDisplayVariable is
				// set by then. A record is flushed when the next header is found; the last one
				// after the loop.
				currentDisplayVariable.RawBytes.Add(currentByte);
			}

			if (currentDisplayVariable != null) outBytes.Add(currentDisplayVariable);
			return outBytes;
		}

		private static byte[] Read22File(byte[] streamBytes)
		{
			// The 22 file is kept as raw bytes, and SetInitialValue indexes into it by word
			// address.
			return streamBytes;
		}

		private static List<RegisterData> ReadConfigFile(byte[] streamBytes)
		{
			// Only one hex digit is allowed for the register number and up to two for the value,
			// so RC=10 gives register 12 with value 16.
			var configPattern = new Regex(@"R(?<RegNumber>[0123456789ABCDEF])=(?<RegValue>[0123456789ABCDEF]{1,2})", RegexOptions.IgnoreCase);
			List<RegisterData> outData = new List<RegisterData>();


			// Lines are read one at a time. A line adds at most one register, from its first
			// match.
			using (StreamReader stringReader = new StreamReader(new MemoryStream(streamBytes)))
			{
				String line;
				while ((line = stringReader.ReadLine()) != null)
				{

					if (configPattern.IsMatch(line))
					{
						Match regMatch = configPattern.Match(line);
						// With no unnamed groups, groups 1 and 2 are RegNumber and RegValue. Both
						// are parsed as hexadecimal.
						int registerAddress = Convert.ToInt32(regMatch.Groups[1].Value, 16);
						int registerValue = Convert.ToInt32(regMatch.Groups[2].Value, 16);
						RegisterData outRegSet = new RegisterData(registerAddress, registerValue);
						outData.Add(outRegSet);
					}
				}
			}
			return outData;
		}

		/// <summary>
		/// Fills a display variable's initial value from the 22 bytes, where ValuePointer is a word
		/// address. Pointer 0x10 reads bytes 32 and 33 for a 16-bit value. The first matching case
		/// wins. Types with no case here get no value.
		/// </summary>
		private static void SetInitialValue(DisplayVariable displayVariable, byte[] initialRamValues)
		{
			switch (displayVariable)
			{
				case AnimatedIcon icon:
					// An index past the end leaves InitialValue unchanged, and the same handling
					// is repeated in each case below.
					try
					{
						icon.InitialValue = ByteOperations.ToInt16(initialRamValues[(icon.ValuePointer * 2)], initialRamValues[(icon.ValuePointer * 2) + 1]);
					}
					catch (IndexOutOfRangeException)
					{
						// A problem with the 22 file. It's ok to not set the initial value.
					}
					return;
				case BitwiseIcon icon:
					try
					{
						icon.InitialValue = ByteOperations.ToInt16(initialRamValues[(icon.ValuePointer * 2)], initialRamValues[(icon.ValuePointer * 2) + 1]);
					}
					catch (IndexOutOfRangeException)
					{
						// A problem with the 22 file. It's ok to not set the initial value.
					}
					return;
				case DynamicIcon icon:
					try
					{
						icon.InitialValue = ByteOperations.ToInt16(initialRamValues[(icon.ValuePointer * 2)], initialRamValues[(icon.ValuePointer * 2) + 1]);
					}
					catch (IndexOutOfRangeException)
					{
						// A problem with the 22 file. It's ok to not set the initial value.
					}
					return;
				case NumericArt numericArt:
					try
					{
						numericArt.InitialValue = ByteOperations.ToInt16(initialRamValues[(numericArt.ValuePointer * 2)], initialRamValues[(numericArt.ValuePointer * 2) + 1]);
					}
					catch (IndexOutOfRangeException)
					{
						// A problem with the 22 file. It's ok to not set the initial value.
					}
					return;
				case QrCodeDisplay qr:
					try
					{
						var text = new StringBuilder();
						// Reads up to 458 bytes from the pointer as characters, stopping early at
						// a 0x00 or 0xFF byte.
						for (var i = 0; i < 458; i++)
						{
							var currentChar = (char)initialRamValues[qr.ValuePointer * 2 + i];
							if (currentChar == '\0' || currentChar == (char)0xFF)
							{
								break;
							}
							text.Append(currentChar);
						}
						qr.InitialValue = text.ToString();
					}
					catch (IndexOutOfRangeException)
					{
						// A problem with the 22 file. It's ok to not set the initial value.
					}
					return;
				case RotatingIcon icon:
					try
					{
						icon.InitialValue = ByteOperations.ToInt16(initialRamValues[(icon.ValuePointer * 2)], initialRamValues[(icon.ValuePointer * 2) + 1]);
					}
					catch (IndexOutOfRangeException)
					{
						// A problem with the 22 file. It's ok to not set the initial value.
					}
					return;
				case SliderDisplay icon:
					try
					{
						icon.InitialValue = ByteOperations.ToInt16(initialRamValues[(icon.ValuePointer * 2)], initialRamValues[(icon.ValuePointer * 2) + 1]);
					}
					catch (IndexOutOfRangeException)
					{
						// A problem with the 22 file. It's ok to not set the initial value.
					}
					return;

				// This stuff isn't stored in ram.
				case TableDisplay _:
					return;
				case TextDisplay text:
					try
					{
						int length = text.TextLength;
						var initialText = new StringBuilder();
						// Reads at most TextLength bytes and stops at 0x00 or 0xFF. If the array
						// ends first, the exception skips the assignment, so partial text is not
						// stored.
						for (int i = 0; i < length; i++)
						{
							var currentChar = (char)initialRamValues[text.ValuePointer * 2 + i];
							if (currentChar == '\0' || currentChar == (char)0xFF)
							{
								break;
							}
							initialText.Append(currentChar);
						}
						text.InitialValue = initialText.ToString();
					}
					catch (IndexOutOfRangeException)
					{
						// A problem with the 22 file. It's ok to not set the initial value.
					}
					return;
				case NumericDisplay num:
					try
					{
						// A NumericDisplay gets one 16-bit value read from the two bytes at
						// ValuePointer * 2.
						num.InitialValue = ByteOperations.ToInt16(initialRamValues[(num.ValuePointer * 2)], initialRamValues[(num.ValuePointer * 2) + 1]);
					}
					catch (IndexOutOfRangeException)
					{
						// A problem with the 22 file. It's ok to not set the initial value.
					}
					return;
			}
		}
	}
}
