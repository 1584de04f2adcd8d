/*
 * Contract turning a folder path into a compiled project model.
 */
namespace Dorrador.Lib.AdCompiler.Decompiler
{
    public interface ICompiledAdFileReader
    {
        ICompiledProjectModel ReadFolder(string folderPath);
    }
}
