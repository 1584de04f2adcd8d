/*
 * Holds what a reader produced from a folder of compiled files: the configuration plus lists of
 * screen images, icon libraries and fonts. Nothing changes after construction, because every
 * property is get-only and is set only in the constructor.
 */
using System.Collections.Generic;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// What a reader found in a folder of compiled files.
    /// </summary>
    public class CompiledProjectModel : ICompiledProjectModel
    {
        public ConfigurationInfo ConfigurationInfo { get; }

        public List<ScreenImageInfo> ScreenImageInfos { get; }

        public List<IconLibraryInfo> IconLibraryInfos { get; }

        public List<FontInfo> FontInfos { get; }

        /// <summary>
        /// The lists are stored as the references passed in, so a caller that later changes one of
        /// those lists also changes what this model reports.
        /// </summary>
        public CompiledProjectModel(ConfigurationInfo configurationInfo, List<ScreenImageInfo> screenImageInfos,
                                    List<IconLibraryInfo> iconLibraryInfos, List<FontInfo> fontInfos)
        {
            ConfigurationInfo = configurationInfo;
            ScreenImageInfos = screenImageInfos;
            IconLibraryInfos = iconLibraryInfos;
            FontInfos = fontInfos;
        }
    }
}
