using System;

//R# issues warnings when declaring classes as unused. The following file removes those warnings.
namespace Dorrador.Lib.AdCompiler.Properties
{
    [Flags]
    public enum ImplicitUseKindFlags
    {
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
        /// <summary>
        /// Flags combine bitwise; Default is 7, covering access, assign and fixed constructor
        /// instantiation.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature
    }
}
