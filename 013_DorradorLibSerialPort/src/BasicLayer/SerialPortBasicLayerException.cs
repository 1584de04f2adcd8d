/*
 * Carries a ResultCodes value and takes its message text from a fixed table, indexed by the code's
 * numeric value.
 */
using System;

namespace Dorrador.Lib.SerialPort.BasicLayer
{
    public class SerialPortBasicLayerException : Exception
    {
        public ResultCodes ResultCode { get; set; }
        /// <summary>
        /// This hides Exception.Message, so code that holds the object as an Exception reads the
        /// base message instead of this text.
        /// </summary>
        public new string Message { get; private set; }
        private static readonly string[] Messages =
            {
                "Port already open.",
                "Port already closed.",
                "Port doesn't exist.",
                "Access denied.",
                "Invalid characters.",
                "Odd hex data length.",
                "File doesn't exist."
            };

        public SerialPortBasicLayerException(ResultCodes resultCode)
        {
            ResultCode = resultCode;
            // The table is indexed by the enum's integer value, so its order must follow
            // ResultCodes.
            Message = Messages[Convert.ToInt32(ResultCode)];
        }
    }
}
