using System;

namespace Dorrador.Lib.HelperClasses
{
    /// <summary>
    /// A result or error code with its text, raised by long-running operations.
    /// </summary>
    public class ProcessEventArgs : EventArgs
    {
        public int Code { get; }
        public string Message { get; }

        public ProcessEventArgs(int code, string message)
        {
            Code = code;
            Message = message;
        }
    }
}
