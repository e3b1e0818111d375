// Stand-in for the course web service: answers POST <server>/WebService.asmx/<Method> (form fields, replies as the
// service wrote them: <string>, DataTable/DataSet XML with schema and diffgram, "null" for nothing) and
// GET <server>/Images/<Sign>/<name>.zip, all computed by Sample from the sample course. Listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace CourseServer
{
    public class Server
    {
        readonly Sample sample = new Sample();
        public readonly List<string> FeedBack = new List<string>();
        TcpListener listener;

        /// <summary>CourseServer.exe [port]; the port defaults to the one of "CourseServer" in the program's App.config.</summary>
        static void Main(string[] args)
        {
            int port = new Server().Start(args.Length > 0 ? int.Parse(args[0]) : 8081);
            Console.WriteLine("CourseServer: http://127.0.0.1:" + port + "/WebService.asmx");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts listening on 127.0.0.1:port (0 takes a free port) and returns the port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try { while (true) { TcpClient c = listener.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(o => Serve(c)); } }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop() { listener.Stop(); }

        void Serve(TcpClient c)
        {
            try
            {
                using (c)
                using (NetworkStream ns = c.GetStream())
                {
                    ns.ReadTimeout = 10000;
                    List<byte> buf = new List<byte>();
                    byte[] b = new byte[4096];
                    int n, end;
                    while ((end = HeadEnd(buf)) < 0 && (n = ns.Read(b, 0, b.Length)) > 0) buf.AddRange(b.Take(n));
                    if (end < 0) return;
                    string[] head = Encoding.ASCII.GetString(buf.ToArray(), 0, end).Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string len = head.Select(h => h.Split(new[] { ':' }, 2)).Where(h => h.Length == 2 && h[0].Trim().ToLower() == "content-length").Select(h => h[1].Trim()).FirstOrDefault();
                    // Only Content-Length sets the body length. A chunked request body, which
                    // ASP.NET reads, gives an empty body here, because want then stops at the
                    // blank line.
                    int want = end + 4 + (len == null ? 0 : int.Parse(len));
                    while (buf.Count < want && (n = ns.Read(b, 0, b.Length)) > 0) buf.AddRange(b.Take(n));
                    string body = Encoding.UTF8.GetString(buf.ToArray(), end + 4, Math.Min(buf.Count, want) - end - 4);
                    string type = "text/xml; charset=utf-8";
                    byte[] reply = Answer(head[0].Split(' ')[1], HttpUtility.ParseQueryString(body), ref type);
                    string status = reply == null ? "404 Not Found" : "200 OK";
                    reply = reply ?? Encoding.UTF8.GetBytes("Not Found");
                    // Every reply closes the connection after one request, so a client's
                    // keep-alive is not kept as a real web server would keep it.
                    byte[] h2 = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
                    ns.Write(h2, 0, h2.Length);
                    ns.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }

        static int HeadEnd(List<byte> buf)
        {
            for (int i = 0; i + 3 < buf.Count; i++)
                if (buf[i] == 13 && buf[i + 1] == 10 && buf[i + 2] == 13 && buf[i + 3] == 10) return i;
            return -1;
        }

        /// <summary>The reply body for one request, null for 404.</summary>
        byte[] Answer(string path, NameValueCollection f, ref string type)
        {
            string[] p = path.Split('?')[0].Trim('/').Split('/');
            if (p.Length == 3 && p[0] == "Images" && p[2].EndsWith(".zip"))
            {
                type = "application/x-zip-compressed";
                return sample.Package(p[1], p[2].Substring(0, p[2].Length - 4));
            }
            if (p.Length == 2 && p[0] == "WebService.asmx")
            {
                string x = Call(p[1], f);
                return x == null ? null : Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + x);
            }
            if (p[0] != "" && p[0] != "WebService.asmx") return null;
            type = "text/html; charset=utf-8";
            return Encoding.UTF8.GetBytes("<html><body>WebService.asmx: GetClassList GetProblemType GetMatchTable GetChapterDataTable GetExamListByChapterIdToDataTable2 GetExamByNumberToDataSet GetExamByNumberToZip GetChapterListToZip UserRegister GetProblemByID ProblemFeedBack</body></html>");
        }

        string Call(string method, NameValueCollection f)
        {
            string cls = f["className"];
            switch (method)
            {
                case "GetClassList":
                    return Str("[" + string.Join(",", sample.Courses().Select(c => "{" + string.Join(",", new[] { "ClassId", "ClassName", "UpClass", "Sign" }.Select(k => "\"" + k + "\":\"" + HttpUtility.UrlEncode((string)c.Attribute(k), Encoding.GetEncoding("gb2312")) + "\"")) + "}")) + "]");
                case "GetProblemType": return Table(sample.Types(cls));
                case "GetMatchTable": return Table(sample.Match(f["Course"]));
                case "GetChapterDataTable": return Table(sample.Chapters(cls));
                case "GetExamListByChapterIdToDataTable2": return Table(sample.Exams(cls));
                case "GetExamByNumberToDataSet":
                    DataTable pt = sample.Problems(cls, f["number"], null);
                    if (pt.Rows.Count == 0) return Str("null");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(pt);
                    ds.Tables.Add(sample.Options(pt));
                    return Xml("DataSet", w => { ds.WriteXmlSchema(w); ds.WriteXml(w, XmlWriteMode.DiffGram); });
                case "GetExamByNumberToZip": return Str(sample.Package(cls, f["number"]) == null ? "null" : "Images/" + cls + "/" + f["number"] + ".zip");
                case "GetChapterListToZip": return Str(sample.Package(cls, cls) == null ? "null" : "Images/" + cls + "/" + cls + ".zip");
                case "GetProblemByID": return Table(sample.Problems(cls, null, f["Resid"]));
                case "UserRegister":
                    // Always refuses: no registration code is ever granted.
                    return Str("注册失败：序列号" + System.Text.RegularExpressions.Regex.Match(f["infos"] ?? "", "\"SN\":\"([^\"]*)\"").Groups[1].Value + "未通过验证");
                case "ProblemFeedBack":
                    bool ok = !string.IsNullOrEmpty(f["Content"]);
                    if (ok) lock (FeedBack) FeedBack.Add(f["Content"]);
                    return Xml("boolean", w => w.WriteString(ok ? "true" : "false"));
            }
            return null;
        }

        static string Str(string s) { return Xml("string", w => w.WriteString(s)); }

        static string Table(DataTable t)
        {
            if (t.Rows.Count == 0) return Str("null");
            return Xml("DataTable", w => { t.WriteXmlSchema(w); t.WriteXml(w, XmlWriteMode.DiffGram); });
        }

        static string Xml(string root, Action<XmlWriter> body)
        {
            StringWriter sw = new StringWriter();
            using (XmlWriter w = XmlWriter.Create(sw, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement(root, "http://tempuri.org/");
                body(w);
                w.WriteEndElement();
            }
            return sw.ToString();
        }
    }
}
