using System;

//R# issues warnings when declaring classes as unused. The following file removes those warnings.
namespace Dorrador.Lib.AdCompiler.Properties
{
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = 1,
        Itself = Default,
        Members = 2,
        /// <summary>
        /// WithMembers is 3, marking the type itself and its members.
        /// </summary>
        WithMembers = Itself | Members
    }
}
