/*
 * Assigns flash library ids to resources and dispatches file preparation to a strategy chosen by
 * display family. Images keep the ids given in their tuples, while icon libraries and fonts get
 * consecutive ids starting at FirstFreeLibId, one id for each started block of LibIdLength bytes.
 * InsertIds then hands the reports, together with LastFreeLibId as the id ceiling, to the chosen
 * strategy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc.InsertIdsStrategies;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    public static class ResourceIdAllocator
    {
        private const int FirstFreeLibId = 24; //Das primeiras 23 posições da flashlib só a 14 é usada, as restantes é para apagar
        /// <summary>
        /// Highest usable library id; the strategies drop or reject icon and font reports with a
        /// larger id.
        /// </summary>
        private const int LastFreeLibId = 127;
        /// <summary>
        /// Bytes covered by one library id, as used in the slot count below.
        /// </summary>
        private const int LibIdLength = 262144;

        /// <summary>
        /// Wraps each tuple as an image report: Item1 is the id, Item2 the path, Item3 the
        /// resolution, Item4 the colorizing colour and Item5 the colorizing alpha. Ids are taken as
        /// given, with no range check; an empty list gives an empty result.
        /// </summary>
        public static List<ResourceAllocationReport> AllocateImages(
            List<Tuple<short, string, Size, Color, int>> backgroundImageInfos)
        {
            var resourceAllocationReports = new List<ResourceAllocationReport>();
            foreach (var backgroundImageTuple in backgroundImageInfos)
            {
                var id = backgroundImageTuple.Item1;
                var filePath = backgroundImageTuple.Item2;
                var filename = Path.GetFileName(filePath);
                var size = backgroundImageTuple.Item3;
                var colorizingColor = backgroundImageTuple.Item4;
                var colorizingAlpha = backgroundImageTuple.Item5;

                resourceAllocationReports.Add(new ImageResourceAllocationReport
                {
                    FileName = filename, FilePath = filePath, Id = id, Resolution = size, ColorizingColor = colorizingColor, ColorizingAlpha = colorizingAlpha
                });
            }
            return resourceAllocationReports;
        }

        public static List<ResourceAllocationReport> AllocateIconLibrariesAndFonts(string[] filePaths, short nextFreeId = FirstFreeLibId)
        {
            var resourceAllocationReports = new List<ResourceAllocationReport>();
            var id = nextFreeId;
            foreach (var filePath in filePaths)
            {
                var fileSize = File.OpenRead(filePath).Length;
                // One id per started block: a 600000-byte file gives 1 + 2 = 3 ids, and a file of
                // exactly 262144 bytes gives 2.
                var libLength = 1 + (int)fileSize / LibIdLength;
                // Extensions are matched case-sensitively, so only .ICO, .dzk and .hzk are
                // accepted; any other spelling, such as .ico, throws and ends the whole
                // allocation.
                switch (Path.GetExtension(Path.GetFileName(filePath)))
                {
                    case ".ICO":
                        {
                            resourceAllocationReports.Add(new IconResourceAllocationReport
                            {
                                FileName = Path.GetFileName(filePath),
                                FilePath = filePath,
                                Id = id,
                                Length = libLength
                            });
                            break;
                        }
                    case ".dzk":
                        {
                            resourceAllocationReports.Add(new FontResourceAllocationReport
                            {
                                FileName = Path.GetFileName(filePath),
                                FilePath = filePath,
                                Id = id,
                                Length = libLength
                            });
                            break;
                        }
                    case ".hzk":
                        {
                            // These fonts take id 0 and skip the id advance below, so the next
                            // file gets the id this one would have had.
                            resourceAllocationReports.Add(new FontResourceAllocationReport
                            {
                                FileName = Path.GetFileName(filePath),
                                FilePath = filePath,
                                Id = 0,
                                Length = 12
                            });
                            continue;
                        }
                    default:
                        throw new ArgumentException("Extensão não reconhecida.");
                }
                // Files needing more than 127 ids leave the counter unchanged. For example,
                // starting at 24, a 3-id file takes 24 and moves the next id to 27.
                if (libLength <= LastFreeLibId)
                { //verificar se o ficheiro cabe na memoria, para ajustar o numero do idd
                    id += (short)libLength;
                }
            }
            return resourceAllocationReports;
        }

        public static void InsertIds(List<ResourceAllocationReport> resourceAllocationReports, string outputDirectory,
            string rgb565Folder, SystemConfiguration.Rotations rotation, DisplayInformation displayInformation, bool highQuality)
        {            
            IInsertIdStrategy insertIdStrategy;
            switch (displayInformation.DisplayFamily)
            {
                // Family and class are compared as exact strings; any other family, including a
                // null one, falls back to the D strategy.
                case "D":
                    insertIdStrategy = new InsertIdStrategyFamilyD();
                    break;
                case "V":
                    insertIdStrategy = new InsertIdStrategyFamilyV();
                    break;
                case "J":
                    if (displayInformation.DisplayClass == "L")
                        insertIdStrategy = new InsertIdStrategyFamilyJClassL();
                    else
                        insertIdStrategy = new InsertIdStrategyFamilyJClassC();
                    break;
                default:
                    insertIdStrategy = new InsertIdStrategyFamilyD();
                    break;
            }
            insertIdStrategy.InsertIds(resourceAllocationReports, outputDirectory, rgb565Folder, rotation, LastFreeLibId, highQuality);
        }
    }
}
