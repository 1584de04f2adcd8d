using System;

namespace Dorrador.Lib.ImageManipulation
{
    /// <summary>
    /// Thrown when a resource would be placed past the last id of the display's flash library.
    /// </summary>
    public class MemoryOverflowException : Exception
    {
        public MemoryOverflowException(string message) : base(message)
        {
        }
    }
}
