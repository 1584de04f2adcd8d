/*
 * Records an exception in two places. It appends a text block to the log file at
 * GlobalApplicationVariables.ExceptionLogPath, then posts the same details as form fields to
 * ErrorReportRequestUrl. The file write is retried and the upload result is only traced, so
 * neither failure reaches the caller.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler
{
    public static class ErrorLogger
    {
        /// <summary>
        /// Attempts at opening and appending to the log file before giving up.
        /// </summary>
        const int MaximumTries = 20;

        public static string ErrorReportRequestUrl { get; set; }

        internal static void WriteToLogFile(Exception exception, bool isTerminating)
        {
            // A null exception writes and sends nothing, so callers may pass an InnerException
            // without checking it.
            if (exception == null)
                return;

            int tries = MaximumTries;
            // Each failed attempt, such as the file being held by another process, is traced and
            // counted. After 20 failures the loop ends and the upload still runs.
            while (tries > 0)
            {
                try
                {
                    // The true argument appends, so earlier entries in the log stay.
                    using (var writer = new StreamWriter(GlobalApplicationVariables.ExceptionLogPath, true))
                    {
                        writer.WriteLine("### ### ### ### ### ### ###");

                        writer.WriteLine("Error time: " + DateTime.Now);

                        writer.WriteLine("Source: " + exception.Source);

                        writer.WriteLine("Data:");
                        foreach (var ex in exception.Data)
                        {
                            writer.WriteLine(ex);
                        }


                        writer.WriteLine("Message: " + exception.Message);

                        writer.WriteLine("TargetSite: " + exception.TargetSite);

                        writer.WriteLine("StackTrace: " + exception.StackTrace);

                        writer.WriteLine("Runtime terminating: {0}", isTerminating);
                        writer.WriteLine();
                        writer.Close();
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    tries--;
                    continue;
                }
                break;
            }

            //Try to send information to database
            var informationSent = InsertIntoDatabase(exception, isTerminating);
            Trace.WriteLine("Exception information sent to database: " + informationSent);
        }

        /// <summary>
        /// Posts the exception fields and returns true only when the response text contains "true".
        /// Any exception while gathering or sending yields false, including the one thrown when
        /// ErrorReportRequestUrl is unset.
        /// </summary>
        private static bool InsertIntoDatabase(Exception e, bool isTerminating)
        {

            try
            {
                string user = "UnicView AD User";
                string application = Application.ProductName;
                string version = Application.ProductVersion;
                string serial = Program.LicenseInfo.SerialKey;
                string system = System.Environment.OSVersion.VersionString + " " + CultureInfo.InstalledUICulture;
                string date = DateTime.Now.ToString();

                string exceptionData = e.Data.ToString();
                // The type name and the message go in one field, separated by a new line.
                string exceptionMessage = ("T: " + e.GetType() + Environment.NewLine + " M: " + e.Message);
                // TargetSite and StackTrace can be null, so empty strings are sent in their place.
                string exceptionTargetSite = e.TargetSite != null ? e.TargetSite.ToString() : "";

                string exceptionStackTrace = e.StackTrace != null ? e.StackTrace : "";
                string runtimeTerminating = isTerminating.ToString();

                using (WebClient wb = new WebClient())
                {
                    NameValueCollection data = new NameValueCollection
                {
                    { "user", user },
                    { "application", application },
                    { "version", version },
                    { "serial", serial },
                    { "system", system },
                    { "date", date },

                    { "eData", exceptionData },
                    { "eMessage", exceptionMessage },
                    { "eTargetSite", exceptionTargetSite },
                    { "eStackTrace", exceptionStackTrace },
                    { "isTerminating", runtimeTerminating },
                };

                    byte[] response = wb.UploadValues(ErrorReportRequestUrl, "POST", data);

                    // This is a substring test, so any response containing true counts as sent.
                    return Encoding.UTF8.GetString(response).Contains("true");
                }
            }
            catch { return false; }
        }

    }
}
