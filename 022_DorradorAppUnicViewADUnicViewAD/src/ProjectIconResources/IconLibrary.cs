using Dorrador.Lib.HelperClasses.Collections;
using Dorrador.Lib.ImageManipulation;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources
{
    /// <summary>
    /// One icon library: its images live in Icons/&lt;LibraryName&gt;/ and each has a key, a file
    /// name and an icon index (its slot in the generated .ICO file).
    /// </summary>
    [Serializable]
    public class IconLibrary : ISerializable
    {
        public const string IconListImageKeyPrefix = "iconKey";

        public string LibraryName { get; set; }
        public string FolderProjectRoot { get; set; }
        public SerializableDictionary<string, string> ImageNamesDictionary { get; set; }
        public IconKeyIndexes KeyIndexes { get; set; }
        public ImageList ImageList { get; set; }

        /// <summary>
        /// Only ever incremented, so keys of removed images are not handed out again.
        /// </summary>
        public int NextImageKeyIndex { get; set; }

        private string FolderPath => Path.Combine(FolderProjectRoot, GlobalApplicationVariables.FolderIcons, LibraryName);

        public IconLibrary(string folderProjectRoot, string libraryName)
        {
            FolderProjectRoot = folderProjectRoot;
            LibraryName = libraryName;
            ImageNamesDictionary = new SerializableDictionary<string, string>();
            KeyIndexes = new IconKeyIndexes();
            ImageList = new ImageList();
        }

        public string GetImageNameByKey(string key)
        {
            string value;
            ImageNamesDictionary.TryGetValue(key, out value);
            return value;
        }

        public int GetIndexByKey(string key)
        {
            return KeyIndexes[key];
        }

        /// <summary>
        /// Copies the files into the library folder. Each new image takes the lowest free icon
        /// index (the tuple's index is where the caller moves it afterwards). A file name already
        /// in the library is replaced only if the user agrees; it keeps its key and index.
        /// </summary>
        public void AddImages(Tuple<string, int>[] filePaths, Form owner)
        {
            Directory.CreateDirectory(FolderPath);
            bool? overwriteAll = null;
            foreach (var filePath in filePaths.Select(x => x.Item1))
            {
                var fileName = Path.GetFileName(filePath);
                var key = ImageNamesDictionary.FirstOrDefault(x => x.Value == fileName).Key;
                if (key != null)
                {
                    var overwrite = overwriteAll;
                    if (overwrite == null)
                    {
                        using (var dialog = new OverwriteFileDialog(fileName))
                        {
                            overwrite = dialog.ShowDialog(owner) == DialogResult.Yes;
                            if (dialog.RepeatAll) { overwriteAll = overwrite; }
                        }
                    }
                    if (overwrite != true) { continue; }
                    ImageList.Images.RemoveByKey(key);
                }
                else
                {
                    key = IconListImageKeyPrefix + NextImageKeyIndex++;
                    ImageNamesDictionary.Add(key, fileName);
                    KeyIndexes.Add(key, KeyIndexes.GetFirstFreeIndex());
                }

                var destFilePath = Path.Combine(FolderPath, fileName);
                File.Copy(filePath, destFilePath, true);
                ImageList.Images.Add(key, new Bitmap(1, 1).GetUnlockedImage(destFilePath));
            }
        }

        /// <summary>
        /// Forgets the image; the caller deletes its file.
        /// </summary>
        public void RemoveImageByKey(string key)
        {
            ImageNamesDictionary.Remove(key);
            KeyIndexes.Remove(key);
            ImageList.Images.RemoveByKey(key);
        }

        public void RenameLibrary(string newName)
        {
            var oldFolderPath = FolderPath;
            LibraryName = newName;
            if (Directory.Exists(oldFolderPath))
            {
                Directory.Move(oldFolderPath, FolderPath);
            }
        }

        public void DeleteDirectory()
        {
            if (Directory.Exists(FolderPath))
            {
                Directory.Delete(FolderPath, true);
            }
        }

        /// <summary>
        /// Call after FolderProjectRoot is set: the thumbnails are not serialized and are loaded
        /// again from the library folder. A missing file gets a blank thumbnail.
        /// </summary>
        public void InitializeDeserializedImageListKeys()
        {
            ImageList = new ImageList();
            foreach (var pair in ImageNamesDictionary)
            {
                var imagePath = Path.Combine(FolderPath, pair.Value);
                ImageList.Images.Add(pair.Key, File.Exists(imagePath) ? new Bitmap(1, 1).GetUnlockedImage(imagePath) : new Bitmap(1, 1));
            }
        }

        public IconLibrary(SerializationInfo info, StreamingContext ctxt)
        {
            LibraryName = info.GetString("LibraryName");
            ImageNamesDictionary = (SerializableDictionary<string, string>)info.GetValue("ImageNamesDictionary", typeof(SerializableDictionary<string, string>));
            KeyIndexes = (IconKeyIndexes)info.GetValue("KeyIndexes", typeof(IconKeyIndexes));
            NextImageKeyIndex = info.GetInt32("NextImageKeyIndex");
            ImageList = new ImageList();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("LibraryName", LibraryName);
            info.AddValue("ImageNamesDictionary", ImageNamesDictionary);
            info.AddValue("KeyIndexes", KeyIndexes);
            info.AddValue("NextImageKeyIndex", NextImageKeyIndex);
        }
    }

    /// <summary>
    /// The icon index of each image key. An index is held by one key at most.
    /// </summary>
    [Serializable]
    public class IconKeyIndexes : SerializableDictionary<string, int>
    {
        /// <summary>
        /// IcoGenerator.OpenFile reads table entries below 256 KiB only, 8 bytes each.
        /// </summary>
        public const int MaximumIndex = 256 * 1024 / 8 - 1;

        public IconKeyIndexes()
        {
        }

        protected IconKeyIndexes(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public int GetFirstFreeIndex()
        {
            var index = 0;
            while (ContainsValue(index)) { index++; }
            return index;
        }

        /// <summary>
        /// Moves the image at index by step slots, swapping with the image there if any. Returns
        /// false, changing nothing, when no image has the index or the new one is out of range.
        /// </summary>
        public bool MoveIndex(int index, int step)
        {
            var key = Keys.FirstOrDefault(x => this[x] == index);
            var newIndex = index + step;
            if (key == null || newIndex < 0 || newIndex > MaximumIndex)
            {
                return false;
            }

            var otherKey = Keys.FirstOrDefault(x => this[x] == newIndex);
            if (otherKey != null)
            {
                this[otherKey] = index;
            }
            this[key] = newIndex;
            return true;
        }
    }
}
