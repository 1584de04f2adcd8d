using System;

namespace Dorrador.Lib.HelperClasses
{
    /// <summary>
    /// Base of the reports of each compile step: its result and when it ran.
    /// </summary>
    public class CompilationReport
    {
        /// <summary>
        /// Success and Successful are other names of AllGood.
        /// </summary>
        public enum CompilationResult
        {
            AllGood,
            Success = AllGood,
            Successful = AllGood,
            Warning,
            Error
        }

        public CompilationResult Result { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    public class CompilationError
    {
        public int ErrorCode { get; set; }
        public string Message { get; set; }

        public override string ToString()
        {
            return ErrorCode + ": " + Message;
        }
    }

    public class CompilationWarning
    {
        public int WarningCode { get; set; }
        public string Message { get; set; }

        public override string ToString()
        {
            return WarningCode + ": " + Message;
        }
    }
}
