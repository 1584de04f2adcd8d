/*
 * Records failures and debug messages in two ways: a local log file and an HTTP form post.
 * WriteToLogFile builds an exception record and appends it to the exception log, retrying on I/O
 * errors, and then always posts the exception to the exception endpoint. The two debug writers
 * append a shorter record to the debug log and post to the debug endpoint only when writeToRemote
 * is true. WriteToDebugLogFileAsync awaits its post, while WriteToDebugLogFile blocks on it. Both
 * endpoint URLs come from application settings. Each post sets process-wide ServicePointManager
 * options before uploading.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.IO;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler
{
    /// <summary>
    /// Holds no mutable state of its own, so every call collects product, license and system
    /// details again at the moment it runs.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Number of attempts each file writer makes. There is no delay between attempts, so all 20
        /// can fail in quick succession. If they all fail, the record is dropped and only the Trace
        /// messages remain.
        /// </summary>
        private const int MaximumTries = 20;
        /// <summary>
        /// Read from Properties.Settings on every access, so a changed setting takes effect on the
        /// next post.
        /// </summary>
        private static string PostExceptionUrl => Properties.Settings.Default.PostExceptionUrl;
        private static string PostDebugUrl => Properties.Settings.Default.PostDebugUrl;

        /// <summary>
        /// Writes the exception record to the local file first and then posts it remotely. The post
        /// runs even when every file attempt failed. isTerminating is recorded as text in both
        /// places.
        /// </summary>
        internal static void WriteToLogFile(Exception exception, bool isTerminating = false)
        {
            // Sets the maximum number of writing attempts to the exception log file
            var numRemainingTries = MaximumTries;

            // Collected once before the retry loop, so every attempt writes identical values.
            var product = System.Windows.Forms.Application.ProductName;
            var version = System.Windows.Forms.Application.ProductVersion;
            // Null-conditional access gives null when no license is loaded. String interpolation
            // then renders an empty "License key:" field.
            var serialKey = Program.License?.SerialKey;
            // The OS version string followed by the installed UI culture name, for example "...
            // en-US".
            var system = Environment.OSVersion.VersionString + " " + CultureInfo.InstalledUICulture?.ToString();
            // Taken when the call starts, so the logged time is the time of the failure, not of a
            // later successful retry.
            var date = DateTime.Now;

            // Type and message are joined with a newline, so the Message field in the file spans
            // two lines.
            var eData = $"T: {exception.GetType()}{Environment.NewLine}M: {exception.Message}";
            var eTargetSite = exception.TargetSite != null ? exception.TargetSite.ToString() : "";
            var eStackTrace = exception.StackTrace != null ? exception.StackTrace : "";
            var eInner = exception.InnerException;
            var eIsTerminating = isTerminating.ToString();

            // Ends on the first successful write through break, or after MaximumTries caught
            // failures.
            while (numRemainingTries > 0)
            {
                try
                {
                    // Tries writing the exception log file
                    using (var w = new StreamWriter(GlobalApplicationVariables.ExceptionLogPath, true))
                    {
                        w.WriteLine("######################################");
                        // The DateTime is formatted with the current culture, so the stamp's
                        // layout varies between machines.
                        w.WriteLine($"# Error time: {date} #");
                        w.WriteLine("######################################");
                        w.WriteLine($"Application: {product}, version {version}");
                        w.WriteLine($"License key: {serialKey}");
                        w.WriteLine($"System: {system}");

                        var source = exception.Source;
                        w.WriteLine($"Exception Source: {source}");

                        // The inner exception is interpolated through its ToString, which includes
                        // its own type, message and stack trace. It is empty when there is none.
                        w.WriteLine($"Inner exception: {eInner}");
                        w.WriteLine($"Data:");
                        // Writes each entry of the exception's Data dictionary on its own line.
                        foreach (var data in exception.Data) w.WriteLine(data);

                        w.WriteLine($"Message: {eData}");
                        w.WriteLine($"TargetSite: {eTargetSite}");
                        w.WriteLine($"StackTrace: {eStackTrace}");
                        w.WriteLine($"Runtime terminating: {eIsTerminating}");
                        w.WriteLine();
                        w.WriteLine();
                        w.Close();
                    }

                    // Writing succeeded (no exception occured), break out of the loop
                    break;
                }
                catch (Exception e)
                {
                    // Trace that writing failed
                    Trace.WriteLine(e.Message);

                    // Decrement the number of tries remaining
                    numRemainingTries--;
                }
            }

            // Push to database
            var result = InsertIntoDatabase(exception, isTerminating);
            // A synchronous network call that blocks the caller until it completes. The result is
            // false both on a network failure and on a reply that lacks "true".
            Trace.WriteLine("Exception information sent to database: " + result.ToString());
        }

        // Use REST API to log
        internal async static Task WriteToDebugLogFileAsync(string message, bool writeToRemote = false)
        {
            // Sets the maximum number of writing attempts to the debug log file
            var numRemainingTries = MaximumTries;

            // The same header fields as the exception log, gathered once before the retries.
            var product = Application.ProductName;
            var version = Application.ProductVersion;
            var serialKey = Program.License?.SerialKey;
            var system = Environment.OSVersion.VersionString + " " + CultureInfo.InstalledUICulture?.ToString();
            var date = DateTime.Now;

            // The same bounded retry as the exception writer. The file write stays synchronous
            // even in this async method.
            while (numRemainingTries > 0)
            {
                try
                {
                    // Tries writing the debug log file
                    using (var w = new StreamWriter(GlobalApplicationVariables.DebugLogPath, true))
                    {
                        w.WriteLine("######################################");
                        w.WriteLine($"# Log time: {date} #");
                        w.WriteLine("######################################");
                        w.WriteLine($"Application: {product}, version {version}");
                        w.WriteLine($"License key: {serialKey}");
                        w.WriteLine($"System: {system}");
                        w.WriteLine($"Message: {message}");
                        w.WriteLine();
                        w.WriteLine();
                        w.Close();
                    }

                    // Writing succeeded (no exception occured), break out of the loop
                    break;
                }
                catch (Exception e)
                {
                    // Trace that writing failed
                    Trace.WriteLine(e.Message);

                    // Decrement the number of tries remaining
                    numRemainingTries--;
                }
            }

            // Only the remote post is awaited. Without writeToRemote the method does all its work
            // synchronously and returns an already-completed task.
            if (writeToRemote)
            {
                // Push to database
                var result = await LogToDebugDatabaseAsync(message);
                // Reports whether the debug endpoint's reply contained "true".
                Trace.WriteLine("Debug information sent to database: " + result.ToString());
            }
        }

        // Use WebClient.UploadValues method
        internal static void WriteToDebugLogFile(string message, bool writeToRemote = false)
        {
            // Sets the maximum number of writing attempts to the debug log file
            var numRemainingTries = MaximumTries;

            var product = Application.ProductName;
            var version = Application.ProductVersion;
            var serialKey = Program.License?.SerialKey;
            var system = Environment.OSVersion.VersionString + " " + CultureInfo.InstalledUICulture?.ToString();
            var date = DateTime.Now;

            while (numRemainingTries > 0)
            {
                try
                {
                    // Tries writing the debug log file
                    using (var w = new StreamWriter(GlobalApplicationVariables.DebugLogPath, true))
                    {
                        w.WriteLine("######################################");
                        w.WriteLine($"# Log time: {date} #");
                        w.WriteLine("######################################");
                        w.WriteLine($"Application: {product}, version {version}");
                        w.WriteLine($"License key: {serialKey}");
                        w.WriteLine($"System: {system}");
                        w.WriteLine($"Message: {message}");
                        w.WriteLine();
                        w.WriteLine();
                        w.Close();
                    }

                    // Writing succeeded (no exception occured), break out of the loop
                    break;
                }
                catch (Exception e)
                {
                    // Trace that writing failed
                    Trace.WriteLine(e.Message);

                    // Decrement the number of tries remaining
                    numRemainingTries--;
                }
            }

            // This is the blocking counterpart of the async writer's remote step.
            if (writeToRemote)
            {
                // Blocks until the debug endpoint answers or the upload fails.
                var result = LogToDebugDatabase(message);
                Trace.WriteLine("Debug information sent to database: " + result.ToString());
            }
        }

        // Reference: https://social.msdn.microsoft.com/Forums/vstudio/en-US/f93801b6-ef32-4ca3-a71d-a077fc488beb
        private static bool InsertIntoDatabase(Exception e, bool isTerminating)
        {
            // Every failure, including a missing URL or a network error, is swallowed here and
            // returned as false.
            try
            {
                // A fixed label sent as the user field in every exception post.
                var user = "UnicView AD User";
                var application = Application.ProductName;
                var version = Application.ProductVersion;
                var serial = Program.License?.SerialKey;
                var machineCode = Program.License?.MachineCode;
                var system = Environment.OSVersion.VersionString + " " + CultureInfo.InstalledUICulture?.ToString();
                var date = DateTime.Now.ToString();

                var eData = e.Data.ToString();
                // Unlike the file record, the message is split as " M: " with a leading space.
                var eMessage = "T: " + e.GetType()?.ToString() + Environment.NewLine + " M: " + e.Message;
                var eTargetSite = e.TargetSite != null ? e.TargetSite.ToString() : "";
                var eStackTrace = e.StackTrace != null ? e.StackTrace : "";
                var eIsTerminating = isTerminating.ToString();

                using (WebClient webClient = new WebClient())
                {
                    // ServicePointManager settings are process-wide. They affect every connection
                    // opened later in the process, not only this upload, so they are set before
                    // UploadValues is called.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // These form field names are what the exception endpoint receives. Note that
                    // the serial travels as "serial" here but as "serialKey" in the debug posts.
                    NameValueCollection parameters = new NameValueCollection
                    {
                        {"user", user},
                        {"application", application},
                        {"version", version},
                        {"serial", serial},
                        {"machineCode", machineCode},
                        {"system", system},
                        {"date", date},
                        {"eData", eData},
                        {"eMessage", eMessage},
                        {"eTargetSite", eTargetSite},
                        {"eStackTrace", eStackTrace},
                        {"isTerminating", eIsTerminating}
                    };

                    // Sends the collection as an application/x-www-form-urlencoded POST body and
                    // returns the raw response bytes.
                    byte[] responseBytes = webClient.UploadValues(PostExceptionUrl, "POST", parameters);
                    var response = System.Text.Encoding.UTF8.GetString(responseBytes);
                    // Success means the text "true" appears anywhere in the UTF-8 response, not
                    // that the whole response equals it.
                    return response.Contains("true") ? true : false;
                }
            }
            catch
            {
                // A bare catch, so failures here leave no trace at all.
                return false;
            }
        }

        // https://stackoverflow.com/a/33586196 for WebClient usage
        // Use UploadValuesTaskAsync
        public async static Task<bool> LogToDebugDatabaseAsync(string message)
        {
            try
            {
                // The same fixed user label as the exception post.
                var user = "UnicView AD User";
                var application = Application.ProductName;
                var version = Application.ProductVersion;
                // The ?? "" keeps both license fields present as empty strings when no license is
                // loaded.
                var serialKey = Program.License?.SerialKey ?? "";
                var machineCode = Program.License?.MachineCode ?? "";
                var system = Environment.OSVersion.VersionString + " " + CultureInfo.InstalledUICulture?.ToString();
                var date = DateTime.Now.ToString();

                using (WebClient client = new WebClient())
                {
                    // The same process-wide TLS and Expect100Continue settings as the exception
                    // post.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    var values = new NameValueCollection
                    {
                        {"user", user},
                        {"application", application},
                        {"version", version},
                        {"serialKey", serialKey},
                        {"machineCode", machineCode},
                        {"system", system},
                        {"date", date},
                        {"message", message},
                    };

                    // The WebClient is disposed only after the awaited upload finishes, because
                    // the await sits inside the using block.
                    byte[] response = await client.UploadValuesTaskAsync(PostDebugUrl, "POST", values);
                    var responseString = System.Text.Encoding.UTF8.GetString(response);
                    // Uses the same substring test for "true" as the exception post.
                    return responseString.Contains("true") ? true : false;
                }
            }
            catch (Exception e)
            {
                // Failures go to Console, not Trace like the file-write failures, so they do not
                // reach Trace listeners.
                Console.WriteLine(e);
                return false;
            }
        }

        // https://stackoverflow.com/a/33586196 for WebClient usage
        // Use UploadValues
        public static bool LogToDebugDatabase(string message)
        {
            // Identical to the async version except that the upload blocks the calling thread.
            try
            {
                var user = "UnicView AD User";
                var application = Application.ProductName;
                var version = Application.ProductVersion;
                var serialKey = Program.License?.SerialKey ?? "";
                var machineCode = Program.License?.MachineCode ?? "";
                var system = Environment.OSVersion.VersionString + " " + CultureInfo.InstalledUICulture?.ToString();
                var date = DateTime.Now.ToString();

                using (WebClient client = new WebClient())
                {
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    var values = new NameValueCollection
                    {
                        {"user", user},
                        {"application", application},
                        {"version", version},
                        {"serialKey", serialKey},
                        {"machineCode", machineCode},
                        {"system", system},
                        {"date", date},
                        {"message", message},
                    };

                    // A synchronous upload. On a UI thread it freezes the window until the server
                    // responds or the request fails.
                    byte[] response = client.UploadValues(PostDebugUrl, "POST", values);
                    var responseString = System.Text.Encoding.UTF8.GetString(response);
                    return responseString.Contains("true") ? true : false;
                }
            }
            catch (Exception e)
            {
                // Errors are printed to Console and reported to the caller only as false.
                Console.WriteLine(e);
                return false;
            }
        }
    }
}
