/*
 * Tests the serial project download plug-in against a temporary folder that each test creates and
 * deletes on Dispose. It checks how the output files are grouped for each family. It also checks
 * the library sender's part-by-part transfer, which waits for OK acknowledgements. The sender gets
 * _ready by ref, and the OkAwaiter handlers set it back to true. A fake display that answers each
 * start packet drives those events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;
using SerialProjectDownloadPlugin;
using SerialProjectDownloadPlugin.FileHandling;
using SerialProjectDownloadPlugin.FileSending;
using SerialProjectDownloadPlugin.ProgressReporting;
using Xunit;

namespace TerminalPlugins.Tests
{
    public class ProjectDownloadTests : IDisposable
    {
        /// <summary>
        /// Records each report at once, under a lock because reports may come from other threads,
        /// so assertions made after a send see all of them.
        /// </summary>
        private class SyncProgress : IProgress<object>
        {
            public readonly List<object> Reports = new List<object>();
            public void Report(object value) { lock (Reports) Reports.Add(value); }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own uniquely named
        /// folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Passed by ref to the sender and set back to true by the OK and time-out handlers.
        /// </summary>
        private bool _ready = true;

        public ProjectDownloadTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        private string File(string name, int length = 3)
        {
            var path = Path.Combine(_dir, name);
            // Byte i is i*7 truncated to a byte, so the content varies and a comparison of the
            // handed-over bytes also checks their order.
            System.IO.File.WriteAllBytes(path, Enumerable.Range(0, length).Select(i => (byte)(i * 7)).ToArray());
            return path;
        }

        /// <summary>
        /// Renders a group as "Description:" followed by P or L and the Id of each file, such as
        /// "Pictures:P5". Sorting by path keeps the string independent of the manager's listing
        /// order.
        /// </summary>
        private static string Describe(IFileGroup group) =>
            group.Description + ":" + string.Join(",", group.IndexedFiles.OrderBy(x => x.FilePath)
                .Select(x => (x is IPictureIndexedFile ? "P" : x is ILibraryIndexedFile ? "L" : "?") + x.Id));

        [Fact]
        public void OutputFoldersAreGroupedByFamily()
        {
            // notes.doc lands in no group, while CONFIG.txt and UnicViewAD.bin each give an Id of
            // -1.
            foreach (var name in new[] { "CONFIG.txt", "0.hzk", "UnicViewAD.bin", "12.ico", "5.jpg", "notes.doc" }) File(name);
            var v = FileGroupManagerFactory.CreateFileGroupManager("V", "I").GetUpdatedFileGroups(_dir);
            Assert.Equal(new[] { "System configuration:L-1", "Default font:L0", "Controls, Display Variables and Initial Values:L-1",
                "Icons and custom fonts:L12", "Pictures:P5" }, v.Select(Describe));

            // The family V files are still in the folder, yet the J groups show a single Default
            // font entry and no -1 ids.
            foreach (var name in new[] { "0_font.hzk", "13_a.bin", "14_b.bin", "22_ram.bin", "25_arrow.ico", "7_pic.raw" }) File(name, 2048);
            var j = FileGroupManagerFactory.CreateFileGroupManager("J", "C").GetUpdatedFileGroups(_dir);
            Assert.Equal(new[] { "Default font:L0", "Controls and Display Variables:L13,L14", "Initial RAM values:L22",
                "Icons and custom fonts:L25", "Pictures:P7" }, j.Select(Describe));
            // 13_a.bin and 14_b.bin hold 2048 bytes each: 4096 / 1024 = 4.0.
            Assert.Equal(4.0, j[1].TotalFileLengthInKilobytes);
        }

        [Fact]
        public void AcknowledgedLibraryGoesInOrderedPartsAndMissingAckTimesOut()
        {
            // Just over 262144 bytes, so the file goes in two parts: the test expects start
            // packets for ids 13 and 14.
            var path = File("13_big.bin", 262144 + 100);
            var sender = FileSenderFactory.CreateFileSender("J", "L");
            var starts = new List<short>();
            var handedOver = new List<byte>();
            var timeouts = 0;
            var answer = true;
            // Fake display: answers each start packet with "OK" a little later, as the link would.
            sender.ISerialPacketSent += (s, packet) =>
            {
                // With answer false nothing acknowledges, so the OkAwaiter must time out.
                if (!answer) return;
                starts.AddRange(((StartLibIdSerialPacketFamilyJ)packet).Values);
                // The answer comes from another thread 50 ms later, so the sender can reach its
                // wait before CheckAcknowledgement sees "OK".
                Task.Delay(50).ContinueWith(t =>
                {
                    if (sender.CheckAcknowledgement(new byte[] { 0x4F, 0x4B })) OkAwaiter.StopSuccessfully();
                });
            };
            // Together, the bytes delivered with each OK must equal the whole file.
            EventHandler<OkAwaiterOkReceivedEventArgs> onOk = (s, e) => { handedOver.AddRange(e.Bytes); _ready = true; };
            EventHandler<OkAwaiterOkTimedOutEventArgs> onTimeout = (s, e) => { timeouts++; _ready = true; };
            // These events are static, so the finally block removes the handlers before other
            // tests run.
            OkAwaiter.OkReceived += onOk;
            OkAwaiter.OkTimedOut += onTimeout;
            try
            {
                var progress = new SyncProgress();
                sender.SendLibraryFile(new LibraryIndexedFile { Id = 13, FilePath = path }, ref _ready, progress, CancellationToken.None);
                Assert.Equal(new short[] { 13, 14 }, starts);
                Assert.Equal(System.IO.File.ReadAllBytes(path), handedOver);
                Assert.Contains(progress.Reports, x => (x as ProgressLogMessage)?.Message.Contains("part 2/2") == true);
                Assert.Equal(0, timeouts);

                answer = false;
                // With no answer, the image send ends in exactly one time-out.
                sender.SendImageFile(new PictureIndexedFile { Id = 3, FilePath = File("3_p.raw") }, ref _ready, progress, CancellationToken.None);
                Assert.Equal(1, timeouts);
            }
            finally
            {
                OkAwaiter.OkReceived -= onOk;
                OkAwaiter.OkTimedOut -= onTimeout;
            }
        }
    }
}
