/*
 * Holds resource errors and warnings together with file-length figures for icon, font and picture
 * data and their totals. The length properties are plain storage; nothing here sums them, so
 * TotalLibraryFileLength and TotalFileLength hold whatever the caller assigns.
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    using System.Collections.Generic;
    using HelperClasses;

    public class CompilationReportResources : CompilationReport
    {
        public List<CompilationErrorResources> Errors { get; set; }
        public List<CompilationWarningResources> Warnings { get; set; }

        public int CustomIconFileLength { get; set; }
        public int CustomFontFileLength { get; set; }
        public int TotalLibraryFileLength { get; set; }
        public int TotalFileLength { get; set; }

        public int PictureFileLength { get; set; }

        #region GetResult

        public void GetResult()
        {
            // Run after the lists are complete: a single error forces Error even with warnings
            // present, and two empty lists yield AllGood.
            Result = Errors.Count > 0
                        ? CompilationReport.CompilationResult.Error
                        : Warnings.Count > 0
                            ? CompilationReport.CompilationResult.Warning
                            : CompilationReport.CompilationResult.AllGood;
        }

        #endregion

        #region Constructor

        public CompilationReportResources()
        {
            Warnings = new List<CompilationWarningResources>();
            Errors = new List<CompilationErrorResources>();
        }

        #endregion
    }
}
