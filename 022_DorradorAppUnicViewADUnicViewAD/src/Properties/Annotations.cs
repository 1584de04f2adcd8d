/*
 * Bit-flag enums for implicit-use kinds and targets. Default in the kinds enum is
 * Access|Assign|InstantiatedWithFixedConstructorSignature = 1|2|4 = 7, and WithMembers is
 * Itself|Members = 1|2 = 3.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Properties
{
    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members
    }
}
