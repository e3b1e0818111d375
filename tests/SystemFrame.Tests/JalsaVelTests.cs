/*
 * Exercises the JalsaVel helpers against real files and a local socket server. Each test works in
 * its own temporary folder, which the constructor creates and Dispose removes. The HTTP tests
 * start an EchoServer on a free loopback port so each request can be checked by the method, path
 * and body echoed back. Archive tests build zip content, extract it through several routines and
 * compare the files. File, folder, log and config tests check both return values and the disk, and
 * the QR tests check image sizes and the colour at the image centre.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using JalsaVel;
using SystemHelpLibrary.Common;
using Xunit;

namespace SystemFrame.Tests
{
    // Jobs 13-17: the JalsaVel utilities (zip/rar, files, text, HTTP, QR codes, hardware id, provinces).
    public class JalsaVelTests : IDisposable
    {
        /// <summary>
        /// A fresh folder name per test instance, so repeated or parallel runs never share files.
        /// </summary>
        readonly string tmp = Path.Combine(Path.GetTempPath(), "jv_" + Guid.NewGuid().ToString("N"));

        public JalsaVelTests() { Directory.CreateDirectory(tmp); }

        /// <summary>
        /// Cleanup errors are swallowed, so a file still in use cannot fail a test whose asserts
        /// already passed.
        /// </summary>
        public void Dispose() { try { Directory.Delete(tmp, true); } catch { } }

        /// <summary>
        /// Joins the parts under the temp folder; for example, P("src", "sub") gives tmp/src/sub.
        /// </summary>
        string P(params string[] parts) { return Path.Combine(tmp, Path.Combine(parts)); }

        // A one-at-a-time HTTP server on 127.0.0.1: answers "<method> <path> <body>", or 404 for paths ending in /missing.zip;
        // under /nolength/ it sends no Content-Length and ends the body by closing.
        sealed class EchoServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, and Port reads the chosen number back after
            /// Start.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
            /// <summary>
            /// The accept loop runs on a pool thread and handles one client at a time until Dispose
            /// stops the listener.
            /// </summary>
            public EchoServer() { listener.Start(); Task.Run(() => Loop()); }
            void Loop()
            {
                while (true)
                {
                    TcpClient c;
                    // Once the listener is stopped, AcceptTcpClient throws here, which is the only
                    // way out of the loop.
                    try { c = listener.AcceptTcpClient(); } catch { return; }
                    using (c)
                    using (var s = c.GetStream())
                    {
                        // The request is read one byte at a time until the blank line that ends
                        // the headers, or until the stream ends.
                        var head = new List<byte>();
                        int b;
                        while (!Encoding.ASCII.GetString(head.ToArray()).EndsWith("\r\n\r\n") && (b = s.ReadByte()) >= 0) head.Add((byte)b);
                        string h = Encoding.ASCII.GetString(head.ToArray());
                        Match m = Regex.Match(h, @"content-length:\s*(\d+)", RegexOptions.IgnoreCase);
                        // The body length comes from Content-Length when present; without that
                        // header the body is taken as empty.
                        byte[] body = new byte[m.Success ? int.Parse(m.Groups[1].Value) : 0];
                        // This loops because one Read can return fewer bytes than asked for, and
                        // it stops early if the client closes.
                        for (int n = 0, r; n < body.Length && (r = s.Read(body, n, body.Length - n)) > 0; n += r) { }
                        // Splitting the request line on spaces puts the method in [0] and the path
                        // in [1]. The payload then echoes both with the body, e.g. "POST
                        // /GetMatchTable Course=abc".
                        string[] line = h.Split(' ');
                        byte[] payload = Encoding.UTF8.GetBytes(line[0] + " " + line[1] + " " + Encoding.UTF8.GetString(body));
                        string status = line[1].EndsWith("/missing.zip") ? "404 Not Found" : "200 OK";
                        // Under /nolength/ the header is left out, so the client can only find the
                        // end of the body when the using block closes the connection.
                        string length = line[1].Contains("/nolength/") ? "" : "Content-Length: " + payload.Length + "\r\n";
                        byte[] resp = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\n" + length + "Connection: close\r\n\r\n");
                        s.Write(resp, 0, resp.Length);
                        s.Write(payload, 0, payload.Length);
                    }
                }
            }
            public void Dispose() { listener.Stop(); }
        }

        /// <summary>
        /// Starts and stops a listener to get a port number that, right afterwards, has nothing
        /// listening, so connecting to it is refused.
        /// </summary>
        static int ClosedPort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Job 13: a folder zipped by ZipFloClass comes back whole through both unzip paths.
        [Fact]
        public void ZipFolder_UnzipsBackThroughUnZipAndUncompress()
        {
            Directory.CreateDirectory(P("src", "sub"));
            File.WriteAllText(P("src", "a.txt"), "根目录");
            File.WriteAllText(P("src", "sub", "b.txt"), "子目录");
            new ZipFloClass().ZipFile(P("src"), P("f.zip"));

            // Both extract routines must rebuild the subfolder with its file. unZipFile is
            // expected to return "a.txt" as its text result.
            FileManage.UnZip(P("f.zip"), P("up"));
            FileManage.uncompress(P("f.zip"), P("un"));
            Assert.Equal("a.txt", new UnZipFloClass().unZipFile(P("f.zip"), P("root")));

            foreach (string d in new[] { "up", "un" })
            {
                Assert.Equal("根目录", File.ReadAllText(P(d, "a.txt")));
                Assert.Equal("子目录", File.ReadAllText(P(d, "sub", "b.txt")));
            }
        }

        [Fact]
        public void Unzip_SkipsEntriesThatLeaveTheTargetFolder()
        {
            // Two entry names climb out of the target with "..", one directly and one through a
            // subfolder; the third entry is ordinary.
            using (var s = new ZipOutputStream(File.Create(P("evil.zip"))))
                foreach (string name in new[] { "../evil.txt", "d/../../evil2.txt", "ok.txt" })
                {
                    s.PutNextEntry(new ZipEntry(name));
                    s.Write(new byte[] { 65 }, 0, 1);
                }
            // Extracting into x/in and y/in means a "../" entry would land in x or y, which is
            // where the asserts look for it.
            Directory.CreateDirectory(P("x", "in"));
            Directory.CreateDirectory(P("y", "in"));

            FileManage.uncompress(P("evil.zip"), P("x", "in"));
            FileManage.UnZip(P("evil.zip"), P("y", "in"));

            foreach (string d in new[] { "x", "y" })
            {
                Assert.True(File.Exists(P(d, "in", "ok.txt")));
                Assert.False(File.Exists(P(d, "evil.txt")));
                Assert.False(File.Exists(P(d, "evil2.txt")));
            }
        }

        [Fact]
        public void UnZipFile_ReportsErrorsAsText()
        {
            // A missing archive gives a text result starting with "1; " rather than an exception.
            Assert.StartsWith("1; ", new UnZipFloClass().unZipFile(P("none.zip"), P("out")));
        }

        // Job 13: RAR extraction (Data/sample.rar is a stored RAR4 written by a small script).
        [Fact]
        public void UnRar_ExtractsSampleWithFolders()
        {
            // The sample archive is read from the Data folder next to the test assembly.
            string rar = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "sample.rar");

            Assert.True(FileManage.UnRar(rar, P("rar", "out")));

            Assert.Equal("hello rar", File.ReadAllText(P("rar", "out", "a.txt")));
            Assert.Equal("第二个文件", File.ReadAllText(P("rar", "out", "sub", "b.txt")));
        }

        [Fact]
        public void UnRar_FailsOnNonRarAndThrowsOnNull()
        {
            File.WriteAllText(P("not.rar"), "plain text, not an archive");

            // A file that is not RAR and a file that does not exist both give false, while a null
            // path throws ArgumentNullException.
            Assert.False(FileManage.UnRar(P("not.rar"), P("out")));
            Assert.False(FileManage.UnRar(P("missing.rar"), P("out")));
            Assert.Throws<ArgumentNullException>(() => FileManage.UnRar(null, P("out")));
        }

        // Job 14: file helpers.
        [Fact]
        public void FileHelpers_WriteReadSizeDelete()
        {
            Assert.True(FileManage.WriteFile(tmp, "a.txt", "内容abc", false));
            Assert.True(FileManage.WriteFile(P("b.txt"), "ansi", true));

            Assert.Equal("内容abc", FileManage.ReadFile(tmp, "a.txt", false));
            Assert.Equal("ansi", FileManage.ReadFile("", P("b.txt"), true));
            // The file is held open with FileShare.Read, so ReadFile must still succeed while
            // another reader has it.
            using (new FileStream(P("b.txt"), FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.Equal("ansi", FileManage.ReadFile(P("b.txt"), true));
            // The expected 5 equals the character count of "内容abc".
            Assert.Equal(5, FileManage.GetFileSize(P("a.txt")));
            Assert.True(FileManage.Exist(P("a.txt")));
            // Exist is false for a folder, so only files count.
            Assert.False(FileManage.Exist(tmp));
            Assert.True(FileManage.IsModifiedToday(P("a.txt")));
            Assert.True(FileManage.DeleteFile(P("a.txt")));
            // After deletion, reading gives an empty string and IsModifiedToday gives false, with
            // no exception.
            Assert.Equal("", FileManage.ReadFile(P("a.txt"), false));
            Assert.False(FileManage.IsModifiedToday(P("a.txt")));
            // Writing into a folder that does not exist returns false.
            Assert.False(FileManage.WriteFile(P("no", "dir", "c.txt"), "x", false));
        }

        [Fact]
        public void FolderHelpers_CreateMoveAndDeleteTree()
        {
            Assert.True(FileManage.CreateDirectory(P("t", "s1", "s2")));
            File.WriteAllText(P("t", "a.txt"), "a");
            File.WriteAllText(P("t", "b.log"), "b");
            File.WriteAllText(P("t", "c.dat"), "c");
            File.WriteAllText(P("t", "s1", "s2", "ro.txt"), "r");
            File.SetAttributes(P("t", "s1", "s2", "ro.txt"), FileAttributes.ReadOnly);

            // The filter lists extensions separated by '@', so a.txt and b.log move while c.dat
            // stays.
            FileManage.MoveFiles(P("t"), P("dest"), ".txt@.log");

            Assert.Equal(new[] { "a.txt", "b.log" }, Directory.GetFiles(P("dest")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.True(File.Exists(P("t", "c.dat")));
            // After the move only s1 is left as a subfolder. It still holds a read-only file,
            // which DirectoryDeleted must remove along with the tree.
            Assert.Single(FileManage.GetDirectorys(P("t")));
            Assert.True(FileManage.DirectoryDeleted(P("t")));
            Assert.False(Directory.Exists(P("t")));
            // An empty path gives false from the delete but an exception from CreateDirectory.
            Assert.False(FileManage.DirectoryDeleted(""));
            Assert.Throws<Exception>(() => FileManage.CreateDirectory(""));
        }

        [Fact]
        public void LogAndConfigHelpers()
        {
            // The test AppDomain's BaseDirectory lacks the trailing '/' that WriteLog's own Exists check expects.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errorlog"));
            FileManage.WriteLog("测试", "日志内容");
            // The log goes to Errorlog/<yyyyMMdd>.log, one file per day.
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errorlog", DateTime.Now.ToString("yyyyMMdd") + ".log");
            Assert.Contains("[测试] 日志内容", File.ReadAllText(log));

            // Writing the same key twice keeps the last value, and an unknown key reads back as an
            // empty string.
            FileManage.SetConfig("JalsaVelTestKey", "v1");
            FileManage.SetConfig("JalsaVelTestKey", "v2");
            Assert.Equal("v2", FileManage.GetConfig("JalsaVelTestKey"));
            Assert.Equal("", FileManage.GetConfig("NoSuchKey"));
        }

        // Job 14: text helpers.
        [Fact]
        public void DesRoundTripAndUndecodableInput()
        {
            string plain = "1" + "CourseSign" + "SN-123";
            Assert.Equal(plain, StringTest.DesDecrypt(StringTest.DesEncrypt(plain)));
            // Input that is not Base64 gives a fixed message instead of an exception, and empty
            // input gives an empty string.
            Assert.Equal("字符串无法解码！", StringTest.DesDecrypt("@@not base64@@"));
            Assert.Equal("", StringTest.DesDecrypt(""));
        }

        [Theory]
        [InlineData("%E4%BD%A0%E5%A5%BD", "你好")]
        [InlineData("%e4%bd%a0%e5%a5%bd", "你好")]
        [InlineData("%C4%E3%BA%C3", "你好")]
        public void MyUrlDeCode_DetectsUtf8OrGb2312(string encoded, string expected)
        {
            // The same two characters arrive as UTF-8 bytes in upper- or lower-case hex, or as
            // GB2312 bytes. MyUrlDeCode must tell them apart with null as the second argument.
            Assert.Equal(expected, FileManage.MyUrlDeCode(encoded, null));
        }

        [Fact]
        public void StringChange_CodesRoundTrip()
        {
            var sc = new StringChange();
            // Surrounding spaces are dropped, and each character becomes its code followed by ';':
            // 'A' is 65, 'B' is 66 and '中' is 20013.
            Assert.Equal("65;66;20013;", sc.StrToInt(" AB中 "));
            Assert.Equal("AB中", sc.IntToStr(sc.StrToInt(" AB中 ")));
        }

        // Job 15: HTTP over a raw socket, downloads, server check.
        [Fact]
        public void SocketHttpPost_PostsAndGets()
        {
            using (var server = new EchoServer())
            {
                string data = "Course=abc";
                // uiPostLen is the length of the body, 10 for "Course=abc".
                string post = SocketHttpPost.WebRequest("http://127.0.0.1:" + server.Port + "/GetMatchTable",
                    new RequestParam { bPost = true, pPostData = data, uiPostLen = data.Length });
                string get = SocketHttpPost.WebRequest("http://127.0.0.1:" + server.Port + "/list", null);
                string byName = SocketHttpPost.WebRequest("http://localhost:" + server.Port + "/list", null);

                // The result begins with a fixed banner naming the host and ends with the echoed
                // request line and body.
                Assert.StartsWith("Default HTML page on 127.0.0.1:", post);
                Assert.EndsWith("POST /GetMatchTable Course=abc", post);
                Assert.EndsWith("GET /list ", get);
                // localhost must reach the same loopback server as 127.0.0.1.
                Assert.EndsWith("GET /list ", byName);
            }
        }

        [Fact]
        public void SocketHttpPost_ErrorsComeBackAsText()
        {
            // A refused connection and an https URL both come back as text rather than exceptions.
            Assert.Equal("Connection failed", SocketHttpPost.WebRequest("http://127.0.0.1:" + ClosedPort() + "/x", null));
            Assert.StartsWith("WebRequest parse url error", SocketHttpPost.WebRequest("https://127.0.0.1/x", null));
        }

        [Fact]
        public void Downloads_WriteTheFileOrReturnFalse()
        {
            using (var server = new EchoServer())
            {
                string url = "http://127.0.0.1:" + server.Port + "/Images/C1/";

                // Each download is saved in the given folder under the file name from the URL; the
                // second method also creates the missing sub folder.
                Assert.True(new HttpGetFile().StartDownloadZIP(new object[] { url + "101.zip", P("dl") }));
                Assert.True(WebRequestDownloadFile.DownloadFile(url + "102.zip", P("dl2", "sub")));
                // The server answers 404 for missing.zip, and both methods report that as false.
                Assert.False(new HttpGetFile().StartDownloadZIP(new object[] { url + "missing.zip", P("dl") }));
                Assert.False(WebRequestDownloadFile.DownloadFile(url + "missing.zip", P("dl2")));
                // Without Content-Length, both methods must keep reading until the server closes
                // the connection.
                Assert.True(new HttpGetFile().StartDownloadZIP(new object[] { url + "nolength/103.zip", P("dl") }));
                Assert.True(WebRequestDownloadFile.DownloadFile(url + "nolength/104.zip", P("dl2")));

                // Each file holds the echoed request, which shows which URL was fetched.
                Assert.Equal("GET /Images/C1/101.zip ", File.ReadAllText(P("dl", "101.zip")));
                Assert.Equal("GET /Images/C1/102.zip ", File.ReadAllText(P("dl2", "sub", "102.zip")));
                Assert.Equal("GET /Images/C1/nolength/103.zip ", File.ReadAllText(P("dl", "103.zip")));
                Assert.Equal("GET /Images/C1/nolength/104.zip ", File.ReadAllText(P("dl2", "104.zip")));
            }
        }

        [Fact]
        public void CheckNetStatus_AnswersFromTheServer()
        {
            using (var server = new EchoServer())
                Assert.True(CheckNetStatus.InternetGetConnectedState("127.0.0.1", server.Port.ToString()));
            Assert.False(CheckNetStatus.InternetGetConnectedState("127.0.0.1", ClosedPort().ToString()));
        }

        // Job 16: QR images, to a file (with and without a logo) and as an Image.
        [Fact]
        public void QRCode_WritesImageFilesWithAndWithoutLogo()
        {
            // A 12 by 12 solid red logo, so the centre of the image with the logo must come out
            // red.
            using (var logo = new Bitmap(12, 12))
            {
                using (Graphics g = Graphics.FromImage(logo)) g.Clear(Color.Red);
                logo.Save(P("logo.png"), System.Drawing.Imaging.ImageFormat.Png);
            }
            var h = new QRCodeHandler();

            Assert.True(h.CreateQRCode("http://127.0.0.1/课程?id=1", "中文", 4, 0, "15%", P("plain.jpg"), false, null));
            Assert.True(h.CreateQRCode("http://127.0.0.1/课程?id=1", "中文", 4, 0, "15%", P("logo.jpg"), true, P("logo.png")));

            using (var plain = new Bitmap(P("plain.jpg")))
            using (var withLogo = new Bitmap(P("logo.jpg")))
            {
                // A QR symbol has 21 to 177 modules a side, so at 4 pixels a module the square
                // image lies between 84 and 708 pixels.
                Assert.Equal(plain.Width, plain.Height);
                Assert.Equal(0, plain.Width % 4);
                Assert.InRange(plain.Width, 21 * 4, 177 * 4);
                Assert.Equal(plain.Size, withLogo.Size);
                Color c = withLogo.GetPixel(withLogo.Width / 2, withLogo.Height / 2);
                // JPEG compression shifts colours, so the centre pixel is checked against ranges
                // rather than exact red.
                Assert.True(c.R > 200 && c.G < 60 && c.B < 60);
            }
        }

        [Fact]
        public void QRCode_ReturnsImageWithLogoOrPlain()
        {
            var h = new QRCodeHandler();
            using (var logo = new Bitmap(9, 9))
            {
                using (Graphics g = Graphics.FromImage(logo)) g.Clear(Color.Blue);
                using (Image img = h.CreateQRCode("12345", "数字", 3, 2, "7%", logo))
                using (Image plain = h.CreateQRCode("12345", "数字", 3, 2, "7%", null))
                {
                    // A version 2 symbol has 25 modules a side, and at 3 pixels each that gives 75
                    // by 75.
                    Assert.Equal(new Size(25 * 3, 25 * 3), img.Size);
                    // The in-memory image keeps exact colours, so the centre pixel (37, 37) is
                    // compared exactly: blue under the logo, not blue without it.
                    Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)img).GetPixel(37, 37).ToArgb());
                    Assert.NotEqual(Color.Blue.ToArgb(), ((Bitmap)plain).GetPixel(37, 37).ToArgb());
                }
            }
        }

        [Fact]
        public void QRCode_TextTooLongForVersionFails()
        {
            var h = new QRCodeHandler();
            string text = new string('x', 200);
            // 200 characters do not fit at version 2, so the file form returns false and the Image
            // form returns null.
            Assert.False(h.CreateQRCode(text, "字母", 2, 1, "7%", P("q.jpg"), false, null));
            Assert.Null(h.CreateQRCode(text, "字母", 2, 1, "7%", null));
        }

        [Fact]
        public void QRCode_EachErrorCorrectionLevelGivesALargerImage()
        {
            var h = new QRCodeHandler();
            int last = 0;
            // With 0 as the version argument, more error correction needs more modules for the
            // same 100 characters. The width must therefore grow at each level.
            foreach (string level in new[] { "7%", "15%", "25%", "35%" })
                using (Image img = h.CreateQRCode(new string('x', 100), "字母", 1, 0, level, null))
                {
                    Assert.NotNull(img);
                    Assert.True(img.Width > last, level);
                    last = img.Width;
                }
        }

        // Job 17: hardware id without HardwareID.dll, provinces, random.
        [Fact]
        public void HardID_AnswersOneWhereTheDllIsAbsent()
        {
            // Without the hardware library, both methods answer "1".
            Assert.Equal("1", HardID.GetHardIdByDll());
            Assert.Equal("1", HardID.GetHardIdWithAppID("app"));
        }

        [Fact]
        public void ProvincesAndRandom()
        {
            List<ProviceModel> total = new Provice().Total;
            // Provinces come in a fixed order: 31 of them, the first with id 1100 and the last
            // with id 6500.
            Assert.Equal(31, total.Count);
            Assert.Equal("北京", total[0].ToString());
            Assert.Equal(1100, total[0].id);
            Assert.Equal(6500, total[30].id);
            // GenericRandom(3) must stay in 0..2 with the upper bound excluded; 50 draws check it.
            for (int i = 0; i < 50; i++) Assert.InRange(General.GenericRandom(3), 0, 2);
        }
    }
}
