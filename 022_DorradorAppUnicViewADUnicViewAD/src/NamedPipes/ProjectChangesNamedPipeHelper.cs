/*
 * Builds one JSON object from a project directory, frame header, display family and display class,
 * then pushes it to one pipe server or to each server in a sequence. The multi-pipe method only
 * loops over the single-pipe one.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Dorrador.App.UnicView.AD.UnicViewAD.NamedPipes
{
    internal static class ProjectChangesNamedPipeHelper
    {
        public static void SendSystemConfigurationToNamedPipes(
            string directory
            , string frameHeader, 
            string displayFamily,
            string displayClass,
            IEnumerable< INamedPipeServer<JObject>> pipes)
        {
            foreach (var pipe in pipes)
            {
                SendSystemConfigurationToNamedPipe(directory, frameHeader, displayFamily, displayClass, pipe);
            }
        }

        public static void SendSystemConfigurationToNamedPipe(
            string directory
            , string frameHeader,
            string displayFamily,
            string displayClass,
            INamedPipeServer<JObject> pipe)
        {
            // The text uses relaxed JSON, with bare keys and single-quoted values, which
            // JObject.Parse accepts. Only the directory is escaped: backslashes first, so the
            // backslashes added before quotes are not doubled. For example, C:\P becomes C:\\P and
            // parses back to C:\P. A single quote in the other three values ends the string early
            // and makes Parse throw.
            var serialisedData = "{";
            serialisedData += $"directory:'{directory.Replace(@"\" , @"\\").Replace("'", @"\'")}'";
            serialisedData += ",";
            serialisedData += $"frameHeader:'{frameHeader}'";
            serialisedData += ",";
            serialisedData += $" family:'{displayFamily}'";
            serialisedData += ",";
            serialisedData += $" class:'{displayClass}'";
            serialisedData += "}";
            pipe.PushMessageToClients(JObject.Parse(serialisedData));
        }
    }
}
