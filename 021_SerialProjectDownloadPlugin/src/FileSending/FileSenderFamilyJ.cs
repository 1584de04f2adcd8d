/*
 * Sends one file to a family-J display as a handshake. The sender raises a start packet carrying
 * the id through ISerialPacketSent, hands the data to OkAwaiter.WaitForOk, then blocks until the
 * caller's readyToSendFiles flag turns true again. Library files go in chunks of 262144 bytes,
 * each announced under its own consecutive id; images go in one piece. Both send methods return at
 * once, sending nothing, if the flag is false on entry.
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
    public class FileSenderFamilyJ : IFileSender
    {
        public event EventHandler<ISerialPacket> ISerialPacketSent;

        public void SendLibraryFile(IIndexedFile indexedFile, ref bool readyToSendFiles,
            IProgress<object> progress, CancellationToken cancellationToken)
        {
            var filePath = indexedFile.FilePath;
            // The file is read before the readiness check, so it is loaded even when the method
            // then returns without sending.
            var fileContent = SafeFileAccessor.GetInMemoryCopyOfFile(indexedFile.FilePath);
            var idNumberToSendNext = indexedFile.Id;

            if (!readyToSendFiles)
            {
                return;
            }

            // A 600000-byte file gives three chunks (262144, 262144, 75712). The log prints Index
            // + 1, so chunk indices start at 0 and the ids sent are Id, Id+1, Id+2.
            var fileChunks = FileChunker.SplitIntoChunks(fileContent.ToArray(), 262144).ToList();
            foreach (var fileChunk in fileChunks)
            {
                // Cancellation is checked only before each chunk; once a chunk has started, the
                // method waits for it to finish.
                if (cancellationToken.IsCancellationRequested)
                {
                    progress.Report(new ProgressStatus(ProgressState.Aborted));
                    return;
                }

                Thread.Sleep(500);

                // The flag is cleared before the start packet goes out, so the wait loop below
                // cannot end on a value left over from the previous transfer.
                readyToSendFiles = false;
                progress.Report(new ProgressStatus(ProgressState.Starting));
                if (fileChunks.Count > 1)
                {
                    progress.Report(new ProgressLogMessage(
                        $"Trying to send \"{Path.GetFileName(filePath)}\" (part {fileChunk.Index + 1}/{fileChunks.Count})..."));
                }
                else
                {
                    progress.Report(new ProgressLogMessage($"Trying to send \"{Path.GetFileName(filePath)}\"..."));
                }

                // The id is cast to short, so the sum must stay within 32767. For example, Id 30
                // with chunk index 2 sends 32.
                ISerialPacketSent?.Invoke(this, new StartLibIdSerialPacketFamilyJ
                {
                    Values = new List<short>
                    {
                        (short) (idNumberToSendNext + fileChunk.Index)
                    }
                });

                // Only the current chunk's bytes are handed over here, not the whole file.
                OkAwaiter.WaitForOk(filePath, fileChunk.Data, progress);

                // hold on until file is completely transferred
                while (!readyToSendFiles)
                {
                    // Nothing in this method sets the flag back to true, so the loop ends only
                    // when outside code writes the caller's variable through the ref. The loop has
                    // no timeout and does not check the cancellation token.
                    Task.Delay(10).Wait();
                }
            }
        }

        public void SendImageFile(IIndexedFile indexedFile, ref bool readyToSendFiles,
            IProgress<object> progress, CancellationToken cancellationToken)
        {
            var filePath = indexedFile.FilePath;
            var fileContent = SafeFileAccessor.GetInMemoryCopyOfFile(indexedFile.FilePath);
            var idNumberToSendNext = indexedFile.Id;

            if (!readyToSendFiles)
            {
                return;
            }

            readyToSendFiles = false;
            progress.Report(new ProgressStatus(ProgressState.Starting));
            progress.Report(new ProgressLogMessage($"Trying to send \"{Path.GetFileName(filePath)}\"..."));

            // Images use the picture start packet with the plain id and no chunk offset.
            ISerialPacketSent?.Invoke(this, new StartPicIdSerialPacket
            {
                Values = new List<short>
                {
                    (short) (idNumberToSendNext)
                }
            });

            OkAwaiter.WaitForOk(filePath, fileContent, progress);

            // hold on until file is completely transferred
            while (!readyToSendFiles)
            {
                Task.Delay(10).Wait();
            }
        }

        public bool CheckAcknowledgement(IEnumerable<byte> bytes)
        {
            // The reply must equal these two bytes exactly; a longer or shorter sequence is
            // rejected.
            byte[] expectedBytes = { 0x4F, 0x4B };
            return bytes.SequenceEqual(expectedBytes);
        }
    }
}
