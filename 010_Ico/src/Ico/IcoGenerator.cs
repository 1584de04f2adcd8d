/*
 * Reads and writes a binary icon container of 8-byte header entries, each at offset index × 8,
 * followed by 16-bit pixel data that the entries point to. OpenFile scans headers from the start
 * until it reaches the lowest pixel address, then loads each image's pixels into its IconInfo. The
 * GenerateIcoFile overloads either write given IconInfo objects or first lay out NumberedBitmaps:
 * sorted by Index, placed after the header area, with duplicates optionally sharing one address.
 * WriteIcoFile is the single writer and seeks to each header slot and image address on its own.
 */
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageTypeConverter;
using Dorrador.Lib.Ico;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Ico
{
    public static class IcoGenerator
    {
        public static List<IconInfo> OpenFile (string filePath)
        {
            // A null path, or one ending in a directory separator, has no file name and is
            // rejected before any file access.
            if (string.IsNullOrEmpty (Path.GetFileName (filePath)))
                throw new ArgumentException ("Nome de arquivo vazio.");
            var memReader = default(BinaryReader);

            try
            {
                memReader = new BinaryReader (File.OpenRead (filePath));
            }
            catch (Exception)
            {
                // Any failure to open the file surfaces as FileNotFoundException, without the
                // original exception.
                throw new FileNotFoundException ();
            }

            //Importação
            var info = new List<IconInfo> ();
            uint imageAddress = uint.MaxValue; //Inicializar com máximo antes do loop
            while (memReader.BaseStream.Position < memReader.BaseStream.Length)
            {
                try // Só vai até onde mandar
                {
                    // Arguments are evaluated left to right, so the index comes from the position
                    // before the 8 bytes are read (offset 16 gives index 2). The stored address
                    // counts 16-bit words, hence the doubling to bytes.
                    uint previousPos = (uint)memReader.BaseStream.Position;
                    //Ler dados de um ícone
                    var newInfo = new IconInfo (
                        (ushort)(memReader.BaseStream.Position / 8),
                        memReader.ReadByte (),
                        memReader.ReadByte (),
                        EndiannessConverter.ReverseBytes (memReader.ReadUInt32 ()) * 2,
                        EndiannessConverter.ReverseBytes (memReader.ReadUInt16 ()));

                    uint newImageAddress = newInfo.ImageAddress;
                    newInfo.SourceFileInformation = $"{filePath}_{newInfo.IconIndex}";

                    // An all-zero entry is skipped, and entries at offsets from 256 KB (262144
                    // bytes, index 32768) on are never accepted, nor any at or past the lowest
                    // accepted image address, where the pixel data begins.
                    if (newInfo.ValidInfo () && previousPos < 256 * 1024 && previousPos < imageAddress)
                    {
                        info.Add (newInfo);
                        // If the first entry points to byte 8192, entries up to offset 8184 (index
                        // 1023) can be accepted, and the iteration at 8192 breaks.
                        imageAddress = Math.Min (imageAddress, newImageAddress);
                    }
                    else if (previousPos >= imageAddress)
                    {
                        //Chegamos na parte onde só vem dados de imagem
                        break;
                    }
                }
                catch (Exception)
                {
                    // A read that throws drops that entry, and the loop tests the position again.
                    continue;
                }
            }

            //Ler imagens de cada ícone
            //AVISO! Atualmente esse processo é fundamental para a interface trabalhar com o ícone
            foreach (var currentInfo in info)
            {
                var shortList = new List<Int16> ();
                // Each image is ImageLength 16-bit values starting at its byte address.
                memReader.BaseStream.Seek (currentInfo.ImageAddress, SeekOrigin.Begin);
                for (int j = 0; j < currentInfo.ImageLength; j++)
                {
                    shortList.Add (EndiannessConverter.ReverseBytes (memReader.ReadInt16 ()));
                }
                //Converter para array 2D
                Int16 [,] shortArray = new Int16 [currentInfo.ImageWidth, currentInfo.ImageHeight];
                for (int y = 0; y < currentInfo.ImageWidth; y++)
                {
                    for (int x = 0; x < currentInfo.ImageHeight; x++)
                    {
                        // Values are stored row by row, so element [column, row] comes from column
                        // + row × width. For a 4×2 image, [1,1] is value 5; here y counts columns
                        // and x counts rows.
                        shortArray [y, x] = shortList [y + x * currentInfo.ImageWidth];
                    }
                }
                //Guardar na info
                currentInfo.BynaryImage = shortArray;
            }

            memReader.Close ();
            return info;
        }

        public static void GenerateIcoFile (List<IconInfo> iconInfos, string outputPath)
        {
            WriteIcoFile (iconInfos, outputPath);
        }

        public static void GenerateIcoFile (
            List<NumberedBitmap> numberedBitmaps,
            string outputPath,
            bool useLegacyStartAddress,
            List<IconDuplicatesCollection> duplicates = null)
        {
            if ((numberedBitmaps == null) || (numberedBitmaps.Count == 0))
            {
                // With nothing to write, the output file is still created, empty.
                WriteIcoFile (new List<IconInfo> (), outputPath);
                return;
            }

            // Minimum byte address for pixel data: 131072 with the legacy layout, otherwise 8192.
            var startAddress = useLegacyStartAddress ? 0x2 * 1024 * 64 : 0x2 * 1024 * 4;
            // Sorts the caller's list in place, so the highest Index is last and images are laid
            // out in ascending index order.
            numberedBitmaps.Sort ((x, y) => x.Index.CompareTo (y.Index));
            // Puts pixel data past the highest index's header with a margin. Last index 2000 gives
            // (1000 + 2) × 16 = 16032, beyond that header's end at 16008 and above 8192, so 16032
            // is kept.
            var addressByIndex = ((numberedBitmaps.Last ().Index / 2) + 2) * 16;
            if (addressByIndex < startAddress)
                addressByIndex = startAddress;

            WriteIcoFile (
                (duplicates == null)
                ? GenerateIconInfos (numberedBitmaps, addressByIndex)
                : GenerateIconInfos (numberedBitmaps, addressByIndex, duplicates),
                outputPath);
        }

        private static List<IconInfo> GenerateIconInfos (List<NumberedBitmap> numberedBitmaps, int startAddress)
        {
            var newIconInfos = new List<IconInfo> ();
            int imageStartAddress = startAddress;
            foreach (NumberedBitmap numberedBitmap in numberedBitmaps)
            {
                // Images are packed back to back; each takes width × height × 2 bytes, so a 16×16
                // bitmap moves the next address on by 512.
                newIconInfos.Add (ConvertBitmapToIconInfo (numberedBitmap.Image, numberedBitmap.Index, imageStartAddress));
                //Incrementar imagem
                imageStartAddress += numberedBitmap.Image.Width * numberedBitmap.Image.Height * 2;
            }
            return newIconInfos;
        }

        private static List<IconInfo> GenerateIconInfos (
            List<NumberedBitmap> numberedBitmaps,
            int startAddress,
            IReadOnlyCollection<IconDuplicatesCollection> duplicates)
        {
            var newIconInfos = new List<IconInfo> ();
            int imageStartAddress = startAddress;

            foreach (NumberedBitmap numberedBitmap in numberedBitmaps)
            {
                // Only the first group listing this Index counts; a root is not in its own list,
                // so it is laid out normally.
                var tupleIndex = duplicates.FirstOrDefault (x => x.Contains (numberedBitmap.Index));
                if (tupleIndex != null)
                {
                    // Reuses the root's address without advancing imageStartAddress. The root must
                    // already be in newIconInfos, which after sorting means a lower Index;
                    // otherwise First throws InvalidOperationException.
                    int address = (int)newIconInfos.First (x => x.IconIndex == tupleIndex.RootIndex).ImageAddress;
                    newIconInfos.Add (ConvertBitmapToIconInfo (numberedBitmap.Image, numberedBitmap.Index, address));
                }
                else
                {
                    newIconInfos.Add (ConvertBitmapToIconInfo (numberedBitmap.Image, numberedBitmap.Index, imageStartAddress));
                    //Incrementar imagem
                    imageStartAddress += numberedBitmap.Image.Width * numberedBitmap.Image.Height * 2;
                }
            }
            return newIconInfos;
        }

        public static IconInfo ConvertBitmapToIconInfo (Bitmap sourceImage, int iconId, int address)
        {
            // The alpha color is the top-left pixel converted to 16 bits, and the constructor
            // takes size and pixels from the bitmap.
            return new IconInfo (
                (ushort)iconId,
                (uint)address,
                (ushort)Dorrador.Lib.ImageTypeConverter.ColorConverter.PixelBmp24ToBmp16 (sourceImage.GetPixel (0, 0)),
                sourceImage);
        }

        //WriteICO modificado para escrever individualmente os ícones
        private static void WriteIcoFile (List<IconInfo> iconList, string outputPath)
        {
            //Criar stream de escrita
            BinaryWriter binWriter = new BinaryWriter (File.Open (outputPath, FileMode.Create));

            //Escrever cada ícone
            foreach (IconInfo currentIcon in iconList)
            {
                //Escrever informações do ícone
                binWriter.BaseStream.Seek (currentIcon.IconIndex * 8, SeekOrigin.Begin);
                // Each entry goes to its own index slot, not in list order: width and height as
                // single bytes, then address and alpha, 8 bytes in all.
                binWriter.Write (currentIcon.ImageWidth);
                binWriter.Write (currentIcon.ImageHeight);
                // Stored in 16-bit words, the inverse of OpenFile's doubling: byte address 8192 is
                // stored as 4096.
                binWriter.Write (EndiannessConverter.ReverseBytes (currentIcon.ImageAddress / 2));
                binWriter.Write (EndiannessConverter.ReverseBytes (currentIcon.AlphaColor));
                //Posicionar na seção de dados
                binWriter.BaseStream.Seek (currentIcon.ImageAddress, SeekOrigin.Begin);
                //Escrever imagem
                Int16 [,] imageArray = currentIcon.BynaryImage;
                // Rows are written top to bottom, each left to right, matching the row-by-row
                // layout OpenFile reads back.
                for (int iy = 0; iy < currentIcon.ImageHeight; iy++)
                {
                    for (int ix = 0; ix < currentIcon.ImageWidth; ix++)
                    {
                        binWriter.Write (EndiannessConverter.ReverseBytes (imageArray [ix, iy]));
                    }
                }
            }

            binWriter.Close ();
        }
    }
}
