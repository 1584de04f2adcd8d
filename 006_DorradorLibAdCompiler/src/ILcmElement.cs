/*
 * Cloneable element with name, Area, PicId and OrderIndex, plus firmware-support checks and
 * localized text.
 */
using Dorrador.Lib.HelperClasses;
using System;

namespace Dorrador.Lib.AdCompiler
{
    public interface ILcmElement : ICloneable, ICheckIsImplemented, IGetLocalizedResources
    {
        string Name { get; set; }

        Area Area { get; set; }

        int PicId { get; set; }

        int OrderIndex { get; set; }
    }
}
