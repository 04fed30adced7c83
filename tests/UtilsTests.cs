/*
 * Tests the helpers of the Utils class and DataQueue: a queue that can block, hex dumps, a file
 * search over a semicolon-separated directory list, file comparison and image byte conversion.
 * xUnit makes a new instance for each test. Each test therefore gets its own temp directory, named
 * by a GUID, which Dispose deletes afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using Utils;
using Xunit;

namespace GDMC.Tests
{
    public class UtilsTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so the name is a single folder.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        }

        string MakeFile(string relative, string content = "x")
        {
            string path = Path.Combine(Dir, relative);
            // Parent folders are created first, so relative paths with subfolders work.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void DataQueueDequeue()
        {
            // With false the queue does not block, and Dequeue on an empty queue returns null.
            Assert.Null(new DataQueue<string>(false).Dequeue());

            var blocking = new DataQueue<string>();
            // The default queue blocks: Dequeue waits about 100 ms until the other thread
            // enqueues.
            new Thread(() => { Thread.Sleep(100); blocking.Enqueue("late"); }).Start();
            Assert.Equal("late", blocking.Dequeue());
        }

        [Fact]
        public void DataQueueClearKeepsOrderOfWhatStays()
        {
            var queue = new DataQueue<int>(false);
            for (int i = 1; i <= 6; i++) queue.Enqueue(i);
            // Clear removes the items the predicate matches (2, 4, 6) and keeps 1, 3, 5 in order.
            queue.Clear(i => i % 2 == 0);
            Assert.Equal(3, queue.Count);
            Assert.Equal(1, queue.Dequeue());
            Assert.Equal(3, queue.Dequeue());
            Assert.Equal(5, queue.Dequeue());
        }

        [Fact]
        public void HexDumpRows()
        {
            // Eighteen bytes: sixteen printable ones fill the first row, then 0x01 and 'A' start
            // the second.
            byte[] bytes = Encoding.ASCII.GetBytes("0123456789ABCDEF\u0001A");
            string expected =
                "00000000   30 31 32 33 34 35 36 37  38 39 41 42 43 44 45 46  0123456789ABCDEF\r\n" +
                "00000010   01 41" + new string(' ', 45) + "·A" + new string(' ', 14) + "\r\n";
            Assert.Equal(expected, Utils.Utils.HexDump(bytes));
            // A limit of 16 keeps only the first row: 77 characters plus CR LF gives 79.
            Assert.Equal(expected.Substring(0, 79), Utils.Utils.HexDump(bytes, 16));
            Assert.Equal("<null>", Utils.Utils.HexDump(null));
        }

        [Fact]
        public void FindFileOnPath()
        {
            string one = MakeFile("a/sub/one.txt");
            MakeFile("b/Gesperrt/locked.txt");
            string unlocked = MakeFile("c/locked.txt");
            MakeFile("d/1/two.txt");
            MakeFile("d/2/two.txt");
            string single = MakeFile("e/two.txt");
            string a = Path.Combine(Dir, "a"), b = Path.Combine(Dir, "b"), c = Path.Combine(Dir, "c");
            string d = Path.Combine(Dir, "d"), e = Path.Combine(Dir, "e");

            Assert.Equal(one, Utils.Utils.FindFileOnPath(a, "one.txt"));
            // A match under the Gesperrt folder is passed over, so the search continues into c.
            Assert.Equal(unlocked, Utils.Utils.FindFileOnPath(b + ";" + c, "locked.txt"));
            // d holds two matches, so it yields nothing and the single match in e is returned; d
            // alone gives null.
            Assert.Equal(single, Utils.Utils.FindFileOnPath(d + ";" + e, "two.txt"));
            Assert.Null(Utils.Utils.FindFileOnPath(d, "two.txt"));
        }

        [Fact]
        public void CompareFiles()
        {
            string first = MakeFile("1.bin", "abc");
            Assert.True(Utils.Utils.CompareFiles(first, MakeFile("2.bin", "abc")));
            Assert.False(Utils.Utils.CompareFiles(first, MakeFile("3.bin", "abd")));
            Assert.False(Utils.Utils.CompareFiles(first, MakeFile("4.bin", "abcd")));
            // Equal length with one differing byte, a longer file, and a missing file all give
            // false; the missing file gives no exception.
            Assert.False(Utils.Utils.CompareFiles(first, Path.Combine(Dir, "missing.bin")));
        }

        [Fact]
        public void ImageBytesRoundTrip()
        {
            using (var bitmap = new Bitmap(3, 2))
            {
                // One coloured pixel checks that positions survive; PNG is lossless, so the ARGB
                // value can be compared exactly.
                bitmap.SetPixel(2, 1, Color.FromArgb(255, 10, 20, 30));
                byte[] bytes = Utils.Utils.Image2ByteArray(bitmap, ImageFormat.Png);
                using (var image = (Bitmap)Utils.Utils.ByteArray2Image(bytes))
                {
                    Assert.Equal(new Size(3, 2), image.Size);
                    Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), image.GetPixel(2, 1).ToArgb());
                }
            }
            // Bytes that are no image give null rather than an exception.
            Assert.Null(Utils.Utils.ByteArray2Image(Encoding.ASCII.GetBytes("no image")));
        }
    }
}
