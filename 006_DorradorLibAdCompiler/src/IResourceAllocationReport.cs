/*
 * Allocated resource identified by file name, path and short id.
 */
namespace Dorrador.Lib.AdCompiler {
    public interface IResourceAllocationReport {

        string FileName { get; set; }

        string FilePath { get; set; }

        short Id { get; set; }
    }
}
