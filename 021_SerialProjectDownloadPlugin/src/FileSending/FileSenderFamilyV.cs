/*
 * Sends one file to a family-V display. Library and image files both go through SendAnyFile and
 * are treated the same way. A start packet carries the file's length and name, the whole content
 * is handed to OkAwaiter.WaitForOk, and the sender then blocks until the caller's readyToSendFiles
 * flag becomes true again. CheckAcknowledgement accepts only an exact match of its sixteen
 * expected bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;
using SerialProjectDownloadPlugin.FileHandling;
using SerialProjectDownloadPlugin.ProgressReporting;

namespace SerialProjectDownloadPlugin.FileSending
{
    public class FileSenderFamilyV : IFileSender
    {
        public event EventHandler<ISerialPacket> ISerialPacketSent;

        public void SendLibraryFile(IIndexedFile indexedFile, ref bool readyToSendFiles, 
            IProgress<object> progress, CancellationToken cancellationToken)
        {
            SendAnyFile(indexedFile, ref readyToSendFiles, progress, cancellationToken);
        }

        public void SendImageFile(IIndexedFile indexedFile, ref bool readyToSendFiles, 
            IProgress<object> progress, CancellationToken cancellationToken)
        {
            SendAnyFile(indexedFile, ref readyToSendFiles, progress, cancellationToken);
        }

        public bool CheckAcknowledgement(IEnumerable<byte> bytes)
        {
            byte[] expectedBytes = { 0x50, 0x6C, 0x65, 0x61, 0x73, 0x65, 0x20, 0x54, 0x78, 0x20, 0x66, 0x69, 0x6C, 0x65, 0x20, 0x21 };
            return bytes.SequenceEqual(expectedBytes);
        }

        private void SendAnyFile(IIndexedFile indexedFile, ref bool readyToSendFiles,
            IProgress<object> progress, CancellationToken cancellationToken)
        {
            var filePath = indexedFile.FilePath;
            // The file is read before the readiness check, so an early return still loads it.
            var fileContent = SafeFileAccessor.GetInMemoryCopyOfFile(indexedFile.FilePath);

            if (!readyToSendFiles)
            {
                return;
            }

            Thread.Sleep(500);

            // The flag is cleared before the packet is raised, so the wait loop at the end waits
            // for a fresh signal rather than a stale true.
            readyToSendFiles = false;
            progress.Report(new ProgressStatus(ProgressState.Starting));
            progress.Report(new ProgressLogMessage($"Trying to send \"{Path.GetFileName(filePath)}\"..."));

            // FileLength 70000 (0x00011170) becomes bytes 00 01 11 70. Only the low 32 bits of the
            // length are sent.
            var lengthBytes = new[]
            {
                    (byte) ((indexedFile.FileLength >> 24) & 0xFF),
                    (byte) ((indexedFile.FileLength >> 16) & 0xFF),
                    (byte) ((indexedFile.FileLength >> 8) & 0xFF),
                    (byte) ((indexedFile.FileLength) & 0xFF)

            }; // this is the file length, encoded as a big endian int, and split into 4 bytes 

            // Each character becomes one byte holding only its low eight bits, so characters
            // outside that range do not arrive unchanged.
            var fileNameBytes = Path.GetFileName(filePath)?.ToCharArray().Select(x => (byte)x).ToArray(); // cast to byte array

            ISerialPacketSent?.Invoke(this, new StartLibIdSerialPacketFamilyV
            {
                Values = new List<byte[]>
                {
                    lengthBytes,
                    fileNameBytes
                }
            });
            OkAwaiter.WaitForOk(filePath, fileContent, progress);

            // hold on until file is completely transferred
            while (!readyToSendFiles)
            {
                // The loop polls every 10 ms with no timeout; it ends only when code outside this
                // method sets the caller's variable to true through the ref.
                Task.Delay(10).Wait();
            }
        }
    }
}
