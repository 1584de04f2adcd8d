/*
 * Holds a project's icon libraries together with the project root folder, under which each library
 * keeps its image files. Create, rename, remove and lookup all work on the IconLibraries list,
 * with GetIconLibrary as the shared lookup by name. GenerateIcoFiles loads each library's images
 * and orders them by index. It then finds groups of pixel-identical images and hands both to
 * IcoGenerator, which writes one .ICO file per library. The class serializes itself through
 * ISerializable, storing the root folder and the library list under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ico;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources
{
    [Serializable]
    public class ProjectIconResourcesManager : ISerializable
    {

        public string FolderProjectRoot { get; set; }
        public List<IconLibrary> IconLibraries { get; set; }

        /// <summary>
        /// Returns false and changes nothing when a library with that name already exists. A new
        /// library is rooted at FolderProjectRoot.
        /// </summary>
        public bool CreateLibrary(string libraryName)
        {
            if (GetIconLibrary(libraryName) != null)
            {
                return false;
            }

            IconLibrary iconLibrary = new IconLibrary(FolderProjectRoot, libraryName);
            IconLibraries.Add(iconLibrary);
            return true;
        }

        public void RenameLibrary(string currentName, string newName)
        {
            // Expects currentName to match an existing LibraryName exactly, since the result of
            // FirstOrDefault is used without a null check.
            IconLibraries.FirstOrDefault(x => x.LibraryName == currentName).RenameLibrary(newName);
        }

        public bool RemoveLibrary(string libraryName)
        {
            // Returns false when no library has that name. Otherwise the library's directory is
            // deleted before the entry leaves the list.
            IconLibrary iconLibrary = GetIconLibrary(libraryName);
            if (iconLibrary == null)
            {
                return false;
            }

            iconLibrary.DeleteDirectory();
            IconLibraries.Remove(iconLibrary);
            return true;
        }

        public IconLibrary GetIconLibrary(string libraryName)
        {
            // Also accepts a file name: "Arrows.ICO" is looked up as "Arrows", while "Arrows" has
            // no extension and is used as is.
            if (Path.HasExtension(libraryName))
            {
                libraryName = Path.GetFileNameWithoutExtension(libraryName);
            }
            return IconLibraries.Find(x => x.LibraryName == libraryName);
        }

        public string GetDefaultImagePath()
        {
            return GlobalApplicationVariables.DefaultIconePath;
        }

        /// <summary>
        /// Groups pixel-identical images. Each image is compared only with those after it, and
        /// images of different size never count as equal. The pixel scan stops at the first color
        /// that differs. An image whose index some collection already reports through Contains is
        /// not used as a new root. For indexes 1, 2, 3 where 1 and 3 match, p=1 creates a
        /// collection rooted at 1 that holds 3. The cost grows with the square of the image count
        /// times the pixel count.
        /// </summary>
        private List<Dorrador.Lib.Ico.IconDuplicatesCollection> FindDuplicates(IReadOnlyList<NumberedBitmap> numberedImages)
        {
            List<Dorrador.Lib.Ico.IconDuplicatesCollection> result = new List<Dorrador.Lib.Ico.IconDuplicatesCollection>();
            for (int p = 0; p < numberedImages.Count; p++)
            {
                NumberedBitmap image = numberedImages[p];
                if (result.FirstOrDefault(x => x.Contains(image.Index)) != null)
                {
                    continue;
                }

                for (int d = p; d < numberedImages.Count; d++)
                {
                    if (d == p)
                    {
                        continue;
                    }

                    NumberedBitmap otherImage = numberedImages[d];

                    int width1 = image.Image.Width;
                    int height1 = image.Image.Height;
                    int width2 = otherImage.Image.Width;
                    int height2 = otherImage.Image.Height;

                    if (width1 != width2 || height1 != height2)
                    {
                        continue;
                    }

                    bool hasImageDiff = false;
                    for (int i = 0; i < width1; i++)
                    {
                        if (hasImageDiff)
                        {
                            break;
                        }

                        for (int j = 0; j < height1; j++)
                        {
                            Color color1 = image.Image.GetPixel(i, j);
                            Color color2 = otherImage.Image.GetPixel(i, j);

                            if (color1 == color2)
                            {
                                continue;
                            }

                            hasImageDiff = true;
                            break;
                        }
                    }

                    if (hasImageDiff)
                    {
                        continue;
                    }

                    // The first match for p creates its collection; later matches add to it.
                    Dorrador.Lib.Ico.IconDuplicatesCollection collection = result.FirstOrDefault(x => x.RootIndex == numberedImages[p].Index);
                    if (collection == null)
                    {
                        Dorrador.Lib.Ico.IconDuplicatesCollection c = new Dorrador.Lib.Ico.IconDuplicatesCollection(numberedImages[p].Index);
                        c.AddDuplicatedIndex(numberedImages[d].Index);
                        result.Add(c);
                        continue;
                    }

                    collection.AddDuplicatedIndex(numberedImages[d].Index);
                }

            }

            return result;
        }

        public List<string> GenerateIcoFiles(bool useLegacyStartAddress)
        {
            List<string> paths = new List<string>();
            // Libraries are iterated over a copy of the list rather than over IconLibraries
            // itself.
            List<IconLibrary> iconLibrariesCopy = new List<IconLibrary>();

            foreach (IconLibrary library in IconLibraries)
            {
                iconLibrariesCopy.Add(library);
            }

            foreach (IconLibrary library in iconLibrariesCopy)
            {
                List<NumberedBitmap> images = new List<NumberedBitmap>();
                foreach (string id in library.ImageNamesDictionary.Keys)
                {
                    Bitmap bitmap = new Bitmap(1, 1);
                    string imageName = library.GetImageNameByKey(id);
                    string imagePath = Path.Combine(FolderProjectRoot, GlobalApplicationVariables.FolderIcons, library.LibraryName, imageName);
                    bitmap = bitmap.GetUnlockedImage(imagePath);
                    int index = library.GetIndexByKey(id);
                    images.Add(new NumberedBitmap(bitmap, index));
                }

                // Orders the images by ascending Index, so FindDuplicates and IcoGenerator receive
                // them lowest index first.
                Comparison<NumberedBitmap> comparison = delegate (NumberedBitmap x, NumberedBitmap y)
                {
                    return x.Index > y.Index ? 1 : -1;
                };

                images.Sort(comparison);

                List<Dorrador.Lib.Ico.IconDuplicatesCollection> dups = FindDuplicates(images);

                // Each library's file is written as <LibraryName>.ICO inside that library's folder
                // under the icons folder. The returned paths follow library order.
                string path = Path.Combine(FolderProjectRoot, GlobalApplicationVariables.FolderIcons, library.LibraryName, library.LibraryName + ".ICO");
                IcoGenerator.GenerateIcoFile(images, path, useLegacyStartAddress, dups);
                paths.Add(path);
            }
            return paths;
        }

        public ProjectIconResourcesManager(string folderProjectRoot)
        {
            FolderProjectRoot = folderProjectRoot;
            IconLibraries = new List<IconLibrary>();
        }

        /// <summary>
        /// Deserialization constructor. It reads the same two keys that GetObjectData writes, so
        /// renaming a key in one place means renaming it in the other.
        /// </summary>
        public ProjectIconResourcesManager(SerializationInfo info, StreamingContext ctxt)
        {
            FolderProjectRoot = (string)info.GetValue("FolderProjectRoot", typeof(string));
            IconLibraries = (List<IconLibrary>)info.GetValue("IconLibraries", typeof(List<IconLibrary>));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("FolderProjectRoot", FolderProjectRoot);
            info.AddValue("IconLibraries", IconLibraries, typeof(List<IconLibrary>));
        }
    }
}
