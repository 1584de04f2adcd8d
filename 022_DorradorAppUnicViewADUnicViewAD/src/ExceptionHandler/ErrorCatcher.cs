/*
 * Routes exceptions from the AppDomain unhandled-exception event and the Windows Forms
 * thread-exception event into one path. Each handler traces the exception text, then
 * HandleUnhandledException logs it and shows an error box whose wording and title depend on
 * whether the runtime is terminating.
 */
using System;
using System.Threading;
using System.Windows.Forms;


// Needs to point to the exception logger class of the project

namespace Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler
{
    public static class ErrorCatcher
    {
        internal static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
            System.Diagnostics.Trace.WriteLine((args.ExceptionObject?.ToString() + " @ UnhandledExceptionHandler"));
            HandleUnhandledException((Exception) args.ExceptionObject, args.IsTerminating);
        }

        internal static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs args)
        {
            System.Diagnostics.Trace.WriteLine((args.Exception?.ToString() + " @ ThreadExceptionHandler"));
            // Thread exceptions are always passed as non-terminating, so the box says execution
            // continues.
            HandleUnhandledException(args.Exception, false);
        }

        internal static void HandleUnhandledException(Exception e, bool isTerminating)
        {
            // Logging comes before the modal box, so the record is written before the user is
            // asked for anything.
            Logger.WriteToLogFile(e, isTerminating);

            string messageToDisplay;
            string messageBoxTitle;

            if (isTerminating)
            {
                messageToDisplay = "Uhandled error occurred. Terminating execution.\nAppending to error file.";
                messageBoxTitle = "Fatal Error";
            }
            else
            {
                messageToDisplay = "Uhandled error occurred. Continuing execution.\nAppending to error file.";
                messageBoxTitle = "Error";
            }
            MessageBox.Show(messageToDisplay, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
