/*
 * Sorts the files of one directory into five fixed groups by file-name pattern, turning each match
 * into an indexed entry that holds a numeric id, the full path and the length. The constructor
 * builds the groups once. Each call to GetUpdatedFileGroups clears and refills those same group
 * objects from the directory's current listing and returns the same list instance, so a caller
 * holding that list sees the new contents. Object configs and initial RAM start checked; the other
 * three groups start unchecked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SerialProjectDownloadPlugin.FileHandling
{
    public class FileGroupManagerFamilyJClassNormalClasses : IFileGroupManager
    {
        private FileGroup _defaultFont;
        private FileGroup _objectConfigs;
        private FileGroup _ramInit;
        private FileGroup _iconsAndFonts;
        private FileGroup _pictures;
        /// <summary>
        /// Holds the same five objects as the fields above, so refilling a group through its field
        /// also changes what this list exposes.
        /// </summary>
        private List<IFileGroup> _fileGroups;

        public FileGroupManagerFamilyJClassNormalClasses()
        {
            InitializeFileGroups();
        }

        private void InitializeFileGroups()
        {
            _defaultFont = new FileGroup
            {
                Description = "Default font",
                IsChecked = false,
                IndexedFiles = new List<IIndexedFile>()
            };

            _objectConfigs = new FileGroup
            {
                Description = "Controls and Display Variables",
                IsChecked = true,
                IndexedFiles = new List<IIndexedFile>()
            };
            _ramInit = new FileGroup
            {
                Description = "Initial RAM values",
                IsChecked = true,
                IndexedFiles = new List<IIndexedFile>()
            };
            _iconsAndFonts = new FileGroup
            {
                Description = "Icons and custom fonts",
                IsChecked = false,
                IndexedFiles = new List<IIndexedFile>()
            };
            _pictures = new FileGroup
            {
                Description = "Pictures",
                IsChecked = false,
                IndexedFiles = new List<IIndexedFile>()
            };

            // This order (default font, object configs, RAM init, icons and fonts, pictures) is
            // the order callers receive the groups in.
            _fileGroups = new List<IFileGroup>
            {
                _defaultFont,
                _objectConfigs,
                _ramInit,
                _iconsAndFonts,
                _pictures
            };
        }
        /// <summary>
        /// GetFiles lists only the directory's top-level files, not subfolders, and throws if the
        /// directory does not exist. The regexes are unanchored and case-insensitive, so a pattern
        /// may match anywhere in the name. For example, "13_objects.BIN" matches the 13 pattern.
        /// </summary>
        public List<IFileGroup> GetUpdatedFileGroups(string directoryPath)
        {
            var dirInfo = new DirectoryInfo(directoryPath);
            var fileInfos = dirInfo.GetFiles();

            _defaultFont.IndexedFiles.Clear();
            _defaultFont.IndexedFiles.AddRange(fileInfos
                .Where(x => Regex.IsMatch(x.Name, @"0.+\.hzk", RegexOptions.IgnoreCase))
                .Select(x => new LibraryIndexedFile
                {
                    Id = 0,
                    FilePath = x.FullName,
                    FileLength = x.Length
                }));

            // Clearing once and then adding twice keeps all 13 entries ahead of all 14 entries
            // inside this group; a name matching both patterns is added once for each.
            _objectConfigs.IndexedFiles.Clear();
            _objectConfigs.IndexedFiles.AddRange(fileInfos
                .Where(x => Regex.IsMatch(x.Name, @"13.+\.bin", RegexOptions.IgnoreCase))
                .Select(x => new LibraryIndexedFile
                {
                    Id = 13,
                    FilePath = x.FullName,
                    FileLength = x.Length
                }));
            _objectConfigs.IndexedFiles.AddRange(fileInfos
                .Where(x => Regex.IsMatch(x.Name, @"14.+\.bin", RegexOptions.IgnoreCase))
                .Select(x => new LibraryIndexedFile
                {
                    Id = 14,
                    FilePath = x.FullName,
                    FileLength = x.Length
                }));

            _ramInit.IndexedFiles.Clear();
            _ramInit.IndexedFiles.AddRange(fileInfos
                .Where(x => Regex.IsMatch(x.Name, @"22.+\.bin", RegexOptions.IgnoreCase))
                .Select(x => new LibraryIndexedFile
                {
                    Id = 22,
                    FilePath = x.FullName,
                    FileLength = x.Length
                }));

            _iconsAndFonts.IndexedFiles.Clear();
            // The id is taken from the name rather than fixed. "12_logo.ico" gives id 12.
            // int.Parse throws on a digit run too long for an int.
            _iconsAndFonts.IndexedFiles.AddRange(fileInfos
                .Where(x => Regex.IsMatch(x.Name, @"\d+_.*\.(ico|dzk)", RegexOptions.IgnoreCase))
                .Select(x =>
                {
                    var id = int.Parse(Regex.Match(x.Name, @"(\d+)_(.*)\.(ico|dzk)", RegexOptions.IgnoreCase).Groups[1]
                        .ToString());
                    return new LibraryIndexedFile
                    {
                        Id = id,
                        FilePath = x.FullName,
                        FileLength = x.Length
                    };
                }));

            _pictures.IndexedFiles.Clear();
            // Unlike every other group, pictures produce PictureIndexedFile entries instead of
            // LibraryIndexedFile.
            _pictures.IndexedFiles.AddRange(fileInfos
                .Where(x => Regex.IsMatch(x.Name, @"\d+_.*\.(raw)", RegexOptions.IgnoreCase))
                .Select(x =>
                {
                    var id = int.Parse(Regex.Match(x.Name, @"(\d+)_(.*)\.(raw)", RegexOptions.IgnoreCase).Groups[1]
                        .ToString());
                    return new PictureIndexedFile
                    {
                        Id = id,
                        FilePath = x.FullName,
                        FileLength = x.Length
                    };
                }));

            return _fileGroups;
        }

    }
}
