/*
 * Gathers display-variable errors and warnings, their count and a RamMap list of 16-bit values.
 * The constructor creates only the two lists, so RamMap stays null until a caller assigns it, and
 * GetResult must run after the lists are filled.
 */
using Dorrador.Lib.AdCompiler.DisplayVariables;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;
    using System.Collections.Generic;

    public class CompilationReportDisplayVariables14 : CompilationReport
    {
        public int DisplayVariableQuantity { get; set; }
        public List<CompilationErrorDisplayVariables14> Errors { get; set; }
        public List<CompilationWarningDisplayVariables14> Warnings { get; set; }
        public List<ushort> RamMap { get; set; }
        
        #region GetResult
        
        public void GetResult()
        {
            // Same ranking as the other reports: one error with any number of warnings gives
            // Error, zero errors and one warning give Warning, both empty give AllGood.
            Result = Errors.Count > 0
                        ? CompilationReport.CompilationResult.Error
                        : Warnings.Count > 0
                            ? CompilationReport.CompilationResult.Warning
                            : CompilationReport.CompilationResult.AllGood;
        }

        #endregion

        #region Constructor

        public CompilationReportDisplayVariables14()
        {
            Warnings = new List<CompilationWarningDisplayVariables14>();
            Errors = new List<CompilationErrorDisplayVariables14>();
        }
        #endregion
    }
}
