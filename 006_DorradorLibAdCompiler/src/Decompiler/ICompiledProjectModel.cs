/*
 * Getter-only view of a compiled project: a configuration plus lists of screen images, icon
 * libraries, fonts.
 */
using System.Collections.Generic;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    public interface ICompiledProjectModel
    {
        ConfigurationInfo ConfigurationInfo { get; }

        List<ScreenImageInfo> ScreenImageInfos { get; }

        List<IconLibraryInfo> IconLibraryInfos { get; }

        List<FontInfo> FontInfos { get; }
    }
}
