/*
 * Keeps a project's background images as a set of thumbnails in an ImageList and a matching
 * dictionary from generated image key to file name, both indexed by the same key. Adding copies
 * the source file into the project's background-images folder, and when a name is already present
 * it asks the user whether to overwrite, with the answer able to carry across a whole batch.
 * Removal by key raises an event so listeners can drop references to that key, and the default
 * background image can't be removed. On serialization only the keys, the dictionary and the next
 * key index are stored. After deserializing, InitializeDeserializedImageListKeys rebuilds the
 * thumbnails from disk.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.ImageManipulation;
using Dorrador.Lib.HelperClasses.Collections;
using Size = System.Drawing.Size;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources
{
    [Serializable]
    public class ProjectImageResourcesManager : ISerializable
    {
        /// <summary>
        /// Thumbnails keyed by the same strings used in ImageNamesDictionary; every add and remove
        /// touches both so they stay in step.
        /// </summary>
        public ImageList ImageList { get; set; }
        /// <summary>
        /// Maps image key to bare file name (no folder), which is what duplicate detection and
        /// lookups compare against.
        /// </summary>
        public SerializableDictionary<string, string> ImageNamesDictionary { get; set; }
        public string FolderProjectRoot { get; set; }

        /// <summary>
        /// This tells the logic in AddImage(...) to use its properties for subsequent actions so that the user is not prompted further after the initial choice (first prompt when first AddImage(...) call is made).
        /// </summary>
        public bool RepeatForAllCurrentFiles { get; set; }

        public bool Overwriting { get; set; }
        public bool ExistingFile { get; set; }

        /// <summary>
        /// Within this class it is only ever incremented, so a key freed by removal is not handed
        /// out again.
        /// </summary>
        public int NextImageKeyIndex { get; set; }

        /// <summary>
        /// Raised only by RemoveImageByKey; RemoveImageByName removes silently.
        /// </summary>
        public event EventHandler<ImageResourceRemovedEventArgs> ImageRemovedEventHandler;

        public void AddImage(string sourceFilePath, Form owner)
        {
            string fileName = Path.GetFileName(sourceFilePath);
            // The copy always lands in the project's background-images folder under the source's
            // file name, so two sources with the same name map to one destination.
            string destFilePath = Path.Combine(Path.Combine(FolderProjectRoot,GlobalApplicationVariables.FolderBackgroundImages), fileName);

            if (!File.Exists(sourceFilePath))
            {
                MessageBox.Show($"File {sourceFilePath} not found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Duplicates are detected by file name alone, so a same-named file from another folder
            // counts as existing.
            ExistingFile = this.ImageNamesDictionary.ContainsValue(fileName);

            //Prompt
            if (!RepeatForAllCurrentFiles && ExistingFile)
            {
                // The wait splash is closed while the modal prompt is up and reopened on the owner
                // afterwards.
                WaitCircularForm.CloseForm();
                using (var overwriteFileDialog = new OverwriteFileDialog(fileName))
                {
                    var dialogResult = overwriteFileDialog.ShowDialog();
                    WaitCircularForm.ShowSplashScreen(owner);

                    // Overwriting is set on each prompt, so a Yes with "repeat all"
                    // carries over to every later duplicate in the same batch.
                    RepeatForAllCurrentFiles = overwriteFileDialog.RepeatAll;//Will be used now, and possibly on subsequent images

                    if (dialogResult == DialogResult.Yes)
                    {
                        Overwriting = true;//Will be used now, and possibly on subsequent images
                    }
                    else
                    {
                        Overwriting = false;
                    }
                }
            }

            string key = "";
            try
            {
                // An existing file with Overwriting false is skipped entirely: nothing is copied
                // or added.
                if (ExistingFile)
                {
                    if (Overwriting)
                    {
                        // The old entry is removed and the new thumbnail re-added under the same
                        // key, so anything holding that key keeps pointing at the replaced image;
                        // no removal event is raised here.
                        key = RemoveImageByName(fileName);
                        if (key == "")
                        {
                            // An empty key means the name is the default background image, so the
                            // overwrite is abandoned.
                            return;
                        }
                        File.Copy(sourceFilePath, destFilePath, true);
                        Bitmap imageThumbnail = new Bitmap(1, 1);
                        imageThumbnail = imageThumbnail.GetUnlockedImage(destFilePath);
                        this.ImageList.Images.Add(key, imageThumbnail);
                        this.ImageNamesDictionary.Add(key, fileName);
                    }
                      
                }
                else
                {
                    // For example, with NextImageKeyIndex at 3 the key is "imageKey3" and the
                    // index becomes 4; the constructor's default image, added first at index 0,
                    // gets "imageKey0", the protected default key.
                    key = BackgroundImageListImageKeyPrefix + this.NextImageKeyIndex++;
                    File.Copy(sourceFilePath, destFilePath, true);
                    Bitmap imageThumbnail = new Bitmap(1, 1);
                    imageThumbnail = imageThumbnail.GetUnlockedImage(destFilePath);
                    this.ImageList.Images.Add(key, imageThumbnail);
                    this.ImageNamesDictionary.Add(key, fileName);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void AddImages(String[] filePaths, Form owner)
        {
            // Flags are reset before and after the batch so one batch's overwrite choice does not
            // leak into the next.
            Overwriting = false;
            ExistingFile = false;
            foreach (var filePath in filePaths)
            {
                AddImage(filePath, owner);
            }

            RepeatForAllCurrentFiles = false;
            Overwriting = false;
            ExistingFile = false;
        }

        /// <summary>
        /// Returns the removed key, or "" when the name is unknown or is the default background
        /// image.
        /// </summary>
        public string RemoveImageByName(string fileName)
        {
            if (!this.ImageNamesDictionary.ContainsValue(fileName))
            {
                return "";
            }

            if (fileName == GlobalApplicationVariables.DefaultBackgroundImage)
            {
                return "";//Can't remove default name.
            }

            // The ContainsValue check above guarantees a match, so Key is not null here.
            string key = this.ImageNamesDictionary.FirstOrDefault(x => x.Value == fileName).Key;
            this.ImageNamesDictionary.Remove(key);
            this.ImageList.Images.RemoveByKey(key);
            return key;
        }

        public void RemoveImageByKey(string imageKey)
        {
            if (!this.ImageNamesDictionary.ContainsKey(imageKey))
            {
                return;
            }

            // The default image always has key "imageKey0" and is protected from removal.
            if (imageKey == DefaultBackgroundImageListImagageKey)
            {
                return;//Can't remove default background image.
            }

            this.ImageNamesDictionary.Remove(imageKey);
            this.ImageList.Images.RemoveByKey(imageKey);
            //fire event!! Needed to update ScreenList references to background images.
            ImageRemovedEventHandler?.Invoke(this, new ImageResourceRemovedEventArgs(imageKey));
        }

        public string GetDefaultImagePath()
        {
            return GlobalApplicationVariables.DefaultBackgroundImagePath;
        }

        /// <summary>
        /// Returns null when the key is not present.
        /// </summary>
        public string GetImageNameByKey(string key)
        {
            string value;
            ImageNamesDictionary.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// Returns null when no entry has this file name, since the default KeyValuePair has a null
        /// key.
        /// </summary>
        public string GetImageKeyByName(string fileName)
        {
            return ImageNamesDictionary.FirstOrDefault(x => x.Value == fileName).Key;
        }

        public const string BackgroundImageListImageKeyPrefix = "imageKey";

        public const string DefaultBackgroundImageListImagageKey = BackgroundImageListImageKeyPrefix + "0";

        public static Size BackgroundImageListThumbnailSize = new Size(64, 32);

        /// <summary>
        /// Filled only by the deserializing constructor and consumed by
        /// InitializeDeserializedImageListKeys.
        /// </summary>
        private readonly StringCollection _deserializedImageListKeys;

        public ProjectImageResourcesManager(String folderProjectRoot, Form owner)
        {
            this.FolderProjectRoot = folderProjectRoot;

            this.ImageList = new ImageList
            {
                ImageSize = BackgroundImageListThumbnailSize,
            };

            this.ImageNamesDictionary = new SerializableDictionary<string, string>();

            AddImage(GlobalApplicationVariables.DefaultBackgroundImagePath, owner);
        }

        #region IConstructable Members

        public ProjectImageResourcesManager(SerializationInfo info, StreamingContext ctxt)
        {
            // Thumbnails are not serialized; the list starts empty and is refilled from disk by
            // InitializeDeserializedImageListKeys.
            this.ImageList = new ImageList
            {
                ImageSize = BackgroundImageListThumbnailSize,
                ColorDepth = ColorDepth.Depth16Bit
            };
            // These entry names must match those written in GetObjectData.
            this._deserializedImageListKeys = (StringCollection)info.GetValue("ImageListKeys", typeof(StringCollection));
            this.ImageNamesDictionary = (SerializableDictionary<string, string>)info.GetValue("ImagePathsDictionary", typeof(SerializableDictionary<string, string>));
            this.NextImageKeyIndex = (int)info.GetValue("NextImageKeyIndex", typeof(int));
        }

        /// <summary>
        /// Must run after deserialization and after FolderProjectRoot has been assigned, since the
        /// deserializing constructor does not restore that folder.
        /// </summary>
        public void InitializeDeserializedImageListKeys()
        {
            StringBuilder missingImageList = new StringBuilder();
            //check if image exists
            foreach (string key in this._deserializedImageListKeys)
            {
                string imageName = "";
                Bitmap imageThumbnail = new Bitmap(1, 1);
                ImageNamesDictionary.TryGetValue(key, out imageName);

                string imagePath = Path.Combine(FolderProjectRoot,GlobalApplicationVariables.FolderBackgroundImages, imageName);
                if (!File.Exists(imagePath))
                {
                    //image missing
                    missingImageList.AppendLine(imageName);
                    // A missing file still gets an entry under its original key, using the default
                    // image, so references to that key keep resolving.
                    imageThumbnail = imageThumbnail.GetUnlockedImage(GetDefaultImagePath());//for missing images use default project background image as image thumbnail
                }
                else
                {
                    imageThumbnail = imageThumbnail.GetUnlockedImage(imagePath);
                }
                this.ImageList.Images.Add(key, imageThumbnail);
            }
            // All missing names are reported together in one warning rather than one box per file.
            if (!string.IsNullOrEmpty(missingImageList.ToString()))
            {
                var message = "Image file(s) missing.\n\nTo restore Project integrity, please add the following file(s) to the \"Images\" folder, and reopen the project:\n\n" + missingImageList;

                MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys are written in ImageList order, and InitializeDeserializedImageListKeys re-adds
            // them in that same order.
            info.AddValue("ImageListKeys", this.ImageList.Images.Keys, typeof(StringCollection));
            info.AddValue("ImagePathsDictionary", this.ImageNamesDictionary, typeof(Dictionary<string, string>));
            info.AddValue("NextImageKeyIndex", this.NextImageKeyIndex, typeof(int));
        }

        #endregion
    }

    /// <summary>
    /// Carries the key of the image that RemoveImageByKey just removed, so subscribers can clear
    /// references to it.
    /// </summary>
    public class ImageResourceRemovedEventArgs : EventArgs
    {
        public string ImageKey { get; }

        public ImageResourceRemovedEventArgs(string imageKey)
        {
            ImageKey = imageKey;
        }
    }
}
