/*
 * Keeps a project's font libraries in a list tied to a project root folder and identified by name.
 * It also writes each library's character bitmaps to a font file under the project's fonts folder.
 * A library is added only under a name not already present and is removed together with its
 * directory. For serialization, the root folder and the whole list are stored under two fixed
 * keys, which the deserialization constructor reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Dorrador.Lib.Font;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources
{
    [Serializable]
    public class ProjectFontResourcesManager : ISerializable
    {
        #region Properties

        public String FolderProjectRoot { get; set; }

        public List<FontLibrary> FontLibraries { get; set; }

        #endregion
        #region Methodes

        /// <summary>
        /// Returns false without changing anything when the name is already used, which keeps names
        /// unique. A new library gets the current root folder.
        /// </summary>
        public Boolean CreateLibrary(String libraryName, CharBitmapsCollection charBitmapsCollection)
        {
            if (GetFontLibrary(libraryName) != null)
                return false;
            var fontLibrary = new FontLibrary(FolderProjectRoot, libraryName, charBitmapsCollection);
            FontLibraries.Add(fontLibrary);

            return true;
        }

        public Boolean RemoveLibrary(String libraryName)
        {
            var item = GetFontLibrary(libraryName);
            if (item == null)
                return false;

            // The directory is deleted before the entry is removed from the list, so if the delete
            // throws, the library stays listed.
            item.DeleteDirectory();
            FontLibraries.Remove(item);

            return true;
        }

        public FontLibrary GetFontLibrary(String libraryName)
        {
            // Uses case-sensitive ordinal string equality and returns null when there is no match,
            // which CreateLibrary and RemoveLibrary rely on.
            return FontLibraries.Find(x => x.LibraryName == libraryName);
        }

        public String[] GetFontLibraryNames()
        {
            return FontLibraries.Select(x => x.LibraryName).ToArray();
        }

        public String GetDefaultImagePath()
        {
            return GlobalApplicationVariables.DefaultIconePath;
        }

        public List<String> GenerateFontFiles()
        {
            var list = new List<String>();
            foreach (var item in FontLibraries)
            {
                // The path is root folder, then fonts folder, then the collection's file name. For
                // example, root C:\P, folder Fonts and file a.dzk give C:\P\Fonts\a.dzk.
                var pathFile = Path.Combine(FolderProjectRoot, GlobalApplicationVariables.FolderFonts, item.CharBitmapsCollection.FileName);
                FontGenerator.CreateDzkFile(item.CharBitmapsCollection.CharBitmaps.ToList(), pathFile);
                list.Add(pathFile);
            }
            return list;
        }
        #endregion




        #region Creation/destruction

        public ProjectFontResourcesManager(String folderProjectRoot)
        {
            FolderProjectRoot = folderProjectRoot;
            FontLibraries = new List<FontLibrary>();
        }

        /// <summary>
        /// These keys must match the ones written in GetObjectData, or deserialization fails.
        /// </summary>
        public ProjectFontResourcesManager(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            FolderProjectRoot = (String)info.GetValue("FolderProjectRoot", typeof(String));
            FontLibraries = (List<FontLibrary>)info.GetValue("FontLibraries", typeof(List<FontLibrary>));
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("FolderProjectRoot", FolderProjectRoot);
            info.AddValue("FontLibraries", FontLibraries, typeof(List<FontLibrary>));
        }

        #endregion
    }
}
