/*
 * Sorts the top-level files of a project directory into five fixed groups by filename pattern:
 * system configuration, default font, object configs, icons and fonts, and pictures. The groups
 * are created once and kept. Each call to GetUpdatedFileGroups clears and refills their file lists
 * and returns the same list object, so earlier results change as well. Files with a fixed name get
 * id -1, while numbered files take their id from the digits in the name. Pictures become
 * PictureIndexedFile entries and all other matches become LibraryIndexedFile entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SerialProjectDownloadPlugin.FileHandling
{
    public class FileGroupManagerFamilyV : IFileGroupManager
    {

        private FileGroup _systemConfiguration;
        private FileGroup _defaultFont;
        private FileGroup _objectConfigs;
        private FileGroup _iconsAndFonts;
        private FileGroup _pictures;
        /// <summary>
        /// Holds the same five instances as the fields, in the order callers see them.
        /// </summary>
        private List<IFileGroup> _fileGroups;
        
        public FileGroupManagerFamilyV()
        {
            InitializeFileGroups();
        }

        /// <summary>
        /// Only the object-config group starts checked.
        /// </summary>
        private void InitializeFileGroups()
        {
            _systemConfiguration = new FileGroup()
            {
                Description = "System configuration",
                IsChecked = false,
                IndexedFiles = new List<IIndexedFile>()
            };

            _defaultFont = new FileGroup()
            {
                Description = "Default font",
                IsChecked = false,
                IndexedFiles = new List<IIndexedFile>()
            };

            _objectConfigs = new FileGroup()
            {
                Description = "Controls, Display Variables and Initial Values",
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

            _fileGroups = new List<IFileGroup>()
            {
                _systemConfiguration,
                _defaultFont,
                _objectConfigs,
                _iconsAndFonts,
                _pictures
            };

        }

        /// <summary>
        /// Only the directory's top level is scanned, and GetFiles throws if the path does not
        /// exist.
        /// </summary>
        public List<IFileGroup> GetUpdatedFileGroups(string directoryPath)
        {
            var directoryInfo = new DirectoryInfo(directoryPath);
            var fileInfos = directoryInfo.GetFiles();

            _systemConfiguration.IndexedFiles.Clear();
            // The fixed-name groups use id -1 because their names carry no number; the match is
            // unanchored, so "old_config.TXT" is picked up as well.
            _systemConfiguration.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"CONFIG\.txt", RegexOptions.IgnoreCase))
                    .Select(x => new LibraryIndexedFile()
                    {
                        Id = -1,
                        FilePath = x.FullName,
                        FileLength = x.Length
                    }));

            _defaultFont.IndexedFiles.Clear();
            // Unanchored, so "10.hzk" also matches, because it contains "0.hzk".
            _defaultFont.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"0\.hzk", RegexOptions.IgnoreCase))
                    .Select(x => new LibraryIndexedFile()
                    {
                        Id = 0,
                        FilePath = x.FullName,
                        FileLength = x.Length
                    }));


            _objectConfigs.IndexedFiles.Clear();
            _objectConfigs.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"UnicViewAD\.bin", RegexOptions.IgnoreCase))
                    .Select(x => new LibraryIndexedFile()
                    {
                        Id = -1,
                        FilePath = x.FullName,
                        FileLength = x.Length
                    }));


            _iconsAndFonts.IndexedFiles.Clear();
            // Unlike family J, there is no underscore suffix: the digits must sit directly before
            // the extension, as in "12.ico", while "12_a.ico" is skipped.
            _iconsAndFonts.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"\d+\.(ico|dzk)", RegexOptions.IgnoreCase))
                    .Select(x =>
                    {
                        // The leftmost digit run just before the extension becomes the id:
                        // "a12.ico" gives 12. An oversized digit run makes int.Parse throw.
                        var id = int.Parse(Regex.Match(x.Name, @"(\d+)\.(ico|dzk)",RegexOptions.IgnoreCase).Groups[1].ToString());
                        return new LibraryIndexedFile()
                        {
                            Id = id,
                            FilePath = x.FullName,
                            FileLength = x.Length
                        };
                    }));


            _pictures.IndexedFiles.Clear();
            _pictures.IndexedFiles.AddRange(
                fileInfos.Where(x => Regex.IsMatch(x.Name, @"\d+\.(jpg)", RegexOptions.IgnoreCase))
                    .Select(x =>
                    {
                        // The same rule applies to .jpg: "7.JPG" gives a picture with id 7.
                        var id = int.Parse(Regex.Match(x.Name, @"(\d+)\.(jpg)", RegexOptions.IgnoreCase).Groups[1].ToString());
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
