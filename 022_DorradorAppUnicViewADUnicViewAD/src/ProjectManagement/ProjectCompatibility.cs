/*
 * Holds exact version strings, such as "1.7.2", of older releases marked as incompatible. The list
 * is mutable and has a public setter, so it can be replaced or edited at runtime.
 */
using System.Collections.Generic;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public static class ProjectCompatibility
    {
        public static List<string> IncompatibleOlderVersions { get; set; } = new List<string>()
        {
            "1.0.0",
            "1.0.1",
            "1.1.0",
            "1.2.0",
            "1.3.0",
            "1.3.1",
            "1.4.0",
            "1.5.0",
            "1.5.1",
            "1.5.2",
            "1.5.3",
            "1.5.4",
            "1.5.5",
            "1.5.6",
            "1.6.0",
            "1.7.0",
            "1.7.2",
        };
    }
}
