/*
 * Describes a named font library on disk: a collection of character bitmaps plus a map from image
 * keys to file names. CreateDiretory and DeleteDirectory build the same folder path from
 * FolderProjectRoot, GlobalApplicationVariables.FolderFonts and LibraryName, so both properties
 * must be set before either is called. Serialization works by reflection over every public
 * property: GetObjectData stores each value under its property name, and the deserialization
 * constructor reads the values back by those same names.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources;
using Dorrador.Lib.Font;
using Dorrador.Lib.HelperClasses.Collections;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources
{
    [Serializable]
    public class FontLibrary : ISerializable
    {
        public const string FontListImageKeyPrefix = "fontKey";
        /// <summary>
        /// The default key is the prefix followed by "0", so it is "fontKey0".
        /// </summary>
        public const string DefaultFontListImagageKey = FontListImageKeyPrefix + "0";

        /// <summary>
        /// Keyed by image key, with the file name as the value, which is why GetImageKeyByName
        /// searches by value.
        /// </summary>
        public SerializableDictionary<string, string> ImageNamesDictionary { get; set; }
        public string FolderProjectRoot { get; set; }
        public string LibraryName { get; set; }
        public CharBitmapsCollection CharBitmapsCollection { get; set; }

        public string CreateDiretory()
        {
            // Path.Combine throws on a null part, so a library without a root or a name fails
            // here.
            string folderPath = Path.Combine(FolderProjectRoot, GlobalApplicationVariables.FolderFonts, LibraryName);
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            return folderPath;
        }

        public void DeleteDirectory()
        {
            string folderPath = Path.Combine(FolderProjectRoot, GlobalApplicationVariables.FolderFonts, LibraryName);
            if (!Directory.Exists(folderPath))
            {
                return;
            }
            // Only top-level files are removed, and a non-recursive Directory.Delete throws
            // IOException if a subfolder is still there.
            string[] files = Directory.GetFiles(folderPath);
            foreach (string file in files)
            {
                File.Delete(file);
            }
            Directory.Delete(folderPath);
        }

        public string GetImageKeyByName(string fileName)
        {
            // When no entry holds that file name, the default pair's Key is returned, which is
            // null. With duplicate file names, the first match in enumeration order wins.
            return ImageNamesDictionary.FirstOrDefault(x => x.Value == fileName).Key;
        }

        public FontLibrary(string folderProjectRoot, string libraryName, CharBitmapsCollection charBitmapsCollection)
        {
            FolderProjectRoot = folderProjectRoot;
            LibraryName = libraryName;
            CharBitmapsCollection = charBitmapsCollection;

            // Starts empty; keys are added elsewhere.
            ImageNamesDictionary = new SerializableDictionary<string, string>();
        }
        //Deserialization constructor.
        public FontLibrary(SerializationInfo info, StreamingContext ctxt)
        {
            // Go thru all the getters, and set the property.
            foreach (var item in this.GetType().GetProperties())
            {
                try
                {
                    // A property whose entry is missing or cannot be converted keeps its default,
                    // and the loop moves on to the next property.
                    item.SetValue(this, info.GetValue(item.Name, item.PropertyType), null);
                }
                catch
                { }
            }
        }

        // Serialization function.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Go thru all the getters, and add each value.
            foreach (var item in this.GetType().GetProperties())
            {
                try
                {
                    // A property whose getter throws is left out of the stream, so it comes back
                    // at its default when deserialized.
                    info.AddValue(item.Name, item.GetValue(this, null));
                }
                catch
                { }
            }
        }
    }
}
