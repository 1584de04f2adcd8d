/*
 * Sorts the top-level files of a project directory into five fixed groups by matching their names
 * against patterns, giving each file a numeric id. The groups are created once, in the
 * constructor, and are kept. Each call to GetUpdatedFileGroups clears and refills their file lists
 * and returns the same list object. Any list handed out earlier therefore shows the newest scan.
 * Pictures become PictureIndexedFile entries and all other matches become LibraryIndexedFile
 * entries, so the two kinds can be told apart by type.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SerialProjectDownloadPlugin.FileHandling
{
    public class FileGroupManagerFamilyJClassL : IFileGroupManager
    {
        private FileGroup _defaultFont;
        private FileGroup _objectConfigs;
        private FileGroup _ramInit;
        private FileGroup _iconsAndFonts;
        private FileGroup _pictures;
        /// <summary>
        /// Holds the same five group instances as the fields above, so refilling a field's file
        /// list also updates what this list exposes.
        /// </summary>
        private List<IFileGroup> _fileGroups;
        
        public FileGroupManagerFamilyJClassL()
        {
            InitializeFileGroups();
        }

        /// <summary>
        /// Only the object-config and RAM-init groups start checked; the rest start unchecked.
        /// </summary>
        private void InitializeFileGroups()
        {
            _defaultFont = new FileGroup()
            {
                Description = "Default font",
                IsChecked = false,
                IndexedFiles = new List<IIndexedFile>()
            };

            _objectConfigs = new FileGroup()
            {
                Description = "Controls and Display Variables",
                IsChecked = true,
                IndexedFiles = new List<IIndexedFile>()
            };

            _ramInit = new FileGroup()
            {
                Description = "Initial RAM values",
                IsChecked = true,
                IndexedFiles = new List<IIndexedFile>()
            };

            _iconsAndFonts = new FileGroup()
            {
                Description = "Icons and custom fonts",
                IsChecked = false,
                IndexedFiles = new List<IIndexedFile>()
            };

            _pictures = new FileGroup()
            {
                Description = "Pictures",
                IsChecked = false,
                IndexedFiles = new List<IIndexedFile>()
            };

            // The order of this list is the order in which callers receive the groups.
            _fileGroups = new List<IFileGroup>()
            {
                _defaultFont,
                _objectConfigs,
                _ramInit,
                _iconsAndFonts,
                _pictures
            };

        }

        /// <summary>
        /// GetFiles lists only the directory's top level, not subfolders, and throws if the
        /// directory does not exist.
        /// </summary>
        public List<IFileGroup> GetUpdatedFileGroups(string directoryPath)
        {
            var directoryInfo = new DirectoryInfo(directoryPath);
            var fileInfos = directoryInfo.GetFiles();

            _defaultFont.IndexedFiles.Clear();
            // The patterns are not anchored and ignore case, so a name needs only to contain a
            // match: "0_sys.HZK" matches, but "0.hzk" does not, because ".+" needs at least one
            // character between the 0 and ".hzk".
            _defaultFont.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"0.+\.hzk", RegexOptions.IgnoreCase))
                    .Select(x => new LibraryIndexedFile()
                    {
                        Id = 0,
                        FilePath = x.FullName,
                        FileLength = x.Length
                    }));


            _objectConfigs.IndexedFiles.Clear();
            _objectConfigs.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"13.+\.bin", RegexOptions.IgnoreCase))
                    .Select(x => new LibraryIndexedFile()
                    {
                        Id = 13,
                        FilePath = x.FullName,
                        FileLength = x.Length
                    }));

            // Files with 14 are appended to the same group after the files with 13, without
            // clearing in between; a name that matches both patterns is added twice.
            _objectConfigs.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"14.+\.bin", RegexOptions.IgnoreCase))
                    .Select(x => new LibraryIndexedFile()
                    {
                        Id = 14,
                        FilePath = x.FullName,
                        FileLength = x.Length
                    }));

            _ramInit.IndexedFiles.Clear();
            _ramInit.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"22.+\.bin", RegexOptions.IgnoreCase))
                    .Select(x => new LibraryIndexedFile()
                    {
                        Id = 22,
                        FilePath = x.FullName,
                        FileLength = x.Length
                    }));

            _iconsAndFonts.IndexedFiles.Clear();
            // A name with digits before an .ico or .dzk extension, optionally followed by an
            // underscore and any text, goes into this group.
            _iconsAndFonts.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"\d+_?.*\.(ico|dzk)", RegexOptions.IgnoreCase))
                    .Select(x =>
                    {
                        // The id is the leftmost run of digits: "12_arrow.ico" gives 12, and
                        // "v2_12.ico" gives 2. A digit run too large for an int makes int.Parse
                        // throw.
                        var id = int.Parse(
                            Regex.Match(x.Name, @"(\d+)_?(.*)\.(ico|dzk)", RegexOptions.IgnoreCase).Groups[1]
                                .ToString());
                        return new LibraryIndexedFile()
                        {
                            Id = id,
                            FilePath = x.FullName,
                            FileLength = x.Length
                        };
                    }));

            _pictures.IndexedFiles.Clear();
            _pictures.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"\d+_?.*\.(jpg)", RegexOptions.IgnoreCase))
                    .Select(x =>
                    {
                        var id = int.Parse(
                            Regex.Match(x.Name, @"(\d+)_?(.*)\.(jpg)", RegexOptions.IgnoreCase).Groups[1]
                                .ToString());
                        // Picture files get the picture type, which is the only way they differ
                        // from library entries.
                        return new PictureIndexedFile()
                        {
                            Id = id,
                            FilePath = x.FullName,
                            FileLength = x.Length
                        };
                    }));


            // The same list instance is returned on every call.
            return _fileGroups;
        }


    }
}
