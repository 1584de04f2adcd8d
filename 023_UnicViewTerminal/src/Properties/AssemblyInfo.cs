using System.Reflection;
using System.Windows;

[assembly: AssemblyTitle("UnicView Terminal")]
[assembly: AssemblyProduct("UnicView Terminal")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
