/*
 * Gathers control compilation errors and warnings with a control count; the constructor creates
 * both lists empty, callers add entries, then call GetResult to set Result.
 */
using Dorrador.Lib.AdCompiler.Controls;

namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;
    using System.Collections.Generic;

    public class CompilationReportControls13 : CompilationReport
    {
        public int ControlQuantity { get; set; }
        public List<CompilationErrorControls13> Errors { get; set; }
        public List<CompilationWarningControls13> Warnings { get; set; }

        #region GetResult

        public void GetResult()
        {
            // Any error gives Error even when warnings exist; otherwise any warning gives Warning;
            // otherwise AllGood. Result is not recomputed when the lists change later, so call
            // this again after adding entries.
            Result = Errors.Count > 0
                        ? CompilationReport.CompilationResult.Error
                        : Warnings.Count > 0
                            ? CompilationReport.CompilationResult.Warning
                            : CompilationReport.CompilationResult.AllGood;
        }

        #endregion

        #region Constructor

        public CompilationReportControls13()
        {
            Warnings = new List<CompilationWarningControls13>();
            Errors = new List<CompilationErrorControls13>();
        }

        #endregion
    }
}
