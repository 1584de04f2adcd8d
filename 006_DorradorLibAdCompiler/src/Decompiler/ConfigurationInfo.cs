using System.Collections.Generic;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// The elements and register settings read back from a compiled project.
    /// </summary>
    public class ConfigurationInfo
    {
        public List<Control> Controls { get; set; } = new List<Control>();

        public List<DisplayVariable> DisplayVariables { get; set; } = new List<DisplayVariable>();

        public List<RegisterData> ConfigurationText { get; set; } = new List<RegisterData>();
    }
}
