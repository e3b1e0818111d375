// Stand-in for the course web service: the tables and packages it serves, computed from the sample course
// (SampleCourse/course.xml, embedded) with the columns of the program's course database (CreateTables).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace CourseServer
{
    public class Sample
    {
        readonly XElement root = XElement.Load(Res("course.xml"));

        static Stream Res(string name) { return typeof(Sample).Assembly.GetManifestResourceStream(name); }
        static string A(XElement x, string name, string def = "") { return (string)x.Attribute(name) ?? def; }
        static int I(XElement x, string name, int def = 0) { return (int?)x.Attribute(name) ?? def; }

        public IEnumerable<XElement> Courses() { return root.Elements("Course"); }
        XElement Course(string sign) { return Courses().FirstOrDefault(c => A(c, "Sign") == sign); }
        IEnumerable<XElement> Of(string sign, string name) { XElement c = Course(sign); return c == null ? new XElement[0] : c.Descendants(name); }

        /// <summary>A table named like the course database's, columns "Name" (text) or "Name:int" / "Name:float".</summary>
        static DataTable Make(string name, string cols)
        {
            DataTable t = new DataTable(name);
            foreach (string c in cols.Split(','))
                t.Columns.Add(c.Split(':')[0], c.EndsWith(":int") ? typeof(int) : c.EndsWith(":float") ? typeof(double) : typeof(string));
            return t;
        }

        public DataTable Types(string sign)
        {
            DataTable t = Make("Fenvevio_ProblemType", "Id:int,Name,Sign,IfSub:int,IfGrp:int,Intro,TotalProb:int,Mode");
            foreach (XElement x in Of(sign, "Type"))
                t.Rows.Add(I(x, "Id"), A(x, "Name"), A(x, "Sign"), 0, 0, "", Of(sign, "P").Count(p => A(p, "Type") == A(x, "Id")), A(x, "Mode"));
            return t;
        }

        public DataTable Chapters(string sign)
        {
            DataTable t = Make("Fenvevio_Classify", "Id:int,ParentId:int,Type:int,UpdateTime,ParentIDStr,Name,TotalProb:int,Intro,OrderNo:int,Practice:int,Sprint:int,Know:int,Content,IsSub:int");
            foreach (XElement x in Of(sign, "Chapter"))
            {
                List<string> ids = x.DescendantsAndSelf("Chapter").Select(c => A(c, "Id")).ToList();
                t.Rows.Add(I(x, "Id"), x.Parent.Name == "Chapter" ? I(x.Parent, "Id") : 0, I(x, "Type"), A(Course(sign), "Updated"),
                    string.Join(",", x.Ancestors("Chapter").Reverse().Select(c => A(c, "Id"))), A(x, "Name"),
                    Of(sign, "P").Count(p => ids.Contains(A(p, "Chapter"))), "", x.ElementsBeforeSelf("Chapter").Count() + 1, 0, 0, 0, "", x.Elements("Chapter").Any() ? 1 : 0);
            }
            return t;
        }

        public DataTable Exams(string sign)
        {
            DataTable t = Make("Fenvevio_Exam", "Id:int,TyleId:int,UpdateTime,ExamName,TotalProb:int,OrderNo:int,Content,Goal:float,Time:int,Times:int,Number");
            foreach (XElement x in Of(sign, "Exam"))
                t.Rows.Add(I(x, "Id"), I(x, "TyleId"), A(x.Parent, "Updated"), A(x, "ExamName"), x.Elements("P").Count(), x.ElementsBeforeSelf("Exam").Count() + 1,
                    "", x.Elements("P").Sum(p => I(p, "Score", 1)), I(x, "Time"), 0, A(x, "Number"));
            return t;
        }

        /// <summary>Problems of a paper (number) or one problem (id); Options joined by "@@##" as the program stores them.</summary>
        public DataTable Problems(string sign, string number, string id)
        {
            DataTable t = Make("Fenvevio_Problem", "Id:int,ExamStrID,UpdateTime,ParentId:int,Score:int,Level:int,ProblemTypeId:int,ImgPath,Title,Options,ExamAnalysis,OrderNo:int,KnowId:int,Answers,UpId:int,TypeName");
            foreach (XElement p in Of(sign, "P").Where(p => A(p.Parent, "Number") == number || A(p, "Id") == id))
                t.Rows.Add(I(p, "Id"), A(p.Parent, "Number"), A(Course(sign), "Updated"), I(p, "Chapter"), I(p, "Score", 1), I(p, "Level", 1), I(p, "Type"), A(p, "ImgPath"),
                    A(p, "Title"), A(p, "Options"), A(p, "ExamAnalysis"), p.ElementsBeforeSelf("P").Count() + 1, I(p, "Chapter"), A(p, "Answers"), 0,
                    A(Of(sign, "Type").First(x => A(x, "Id") == A(p, "Type")), "Name"));
            return t;
        }

        /// <summary>One row per option of the given problems (table 1 of GetExamByNumberToDataSet).</summary>
        public DataTable Options(DataTable problems)
        {
            DataTable t = Make("Fenvevio_Answer", "ID:int,ProblemID:int,UpdateTime,OptionTag,OrderNo:int,IsRight:int,Content,ProblemTypeId:int");
            foreach (DataRow r in problems.Rows)
            {
                string[] o = r["Options"].ToString().Split(new[] { "@@##" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < o.Length; i++)
                {
                    string tag = ((char)('A' + i)).ToString();
                    t.Rows.Add((int)r["Id"] * 10 + i, r["Id"], r["UpdateTime"], tag, i + 1, r["Answers"].ToString().Contains(tag) ? 1 : 0, o[i], r["ProblemTypeId"]);
                }
            }
            return t;
        }

        /// <summary>Each choice paper matched, per problem type, with the operation paper of that type.</summary>
        public DataTable Match(string sign)
        {
            DataTable t = Make("Fenvevio_Match", "Id:int,ExamNumber,ProblemTypeId:int,MatchExamNumber");
            List<XElement> exams = Of(sign, "Exam").ToList();
            foreach (XElement c in exams.Where(x => I(x, "TyleId") == 0))
                foreach (XElement o in exams.Where(x => I(x, "TyleId") != 0))
                    t.Rows.Add(t.Rows.Count + 1, A(c, "Number"), I(o.Element("P"), "Type"), A(o, "Number"));
            return t;
        }

        /// <summary>
        /// Images/&lt;sign&gt;/&lt;name&gt;.zip: for name == sign the chapter package (data.dat with Fenvevio_Classify and the
        /// course's images), else the paper package (data.dat with its Fenvevio_Problem rows, their images and, for an
        /// operation paper, Toprar\&lt;first letter of sign&gt;&lt;two digits of the number&gt;Question.nfs). Null when there is none.
        /// </summary>
        public byte[] Package(string sign, string name)
        {
            XElement c = Course(sign);
            if (c == null || name == null) return null;
            DataTable t = name == sign ? Chapters(sign) : Problems(sign, name, null);
            if (t.Rows.Count == 0) return null;
            MemoryStream ms = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(ms))
            {
                Action<string, byte[]> add = (n, data) => { zip.PutNextEntry(new ZipEntry(n)); zip.Write(data, 0, data.Length); };
                add("data.dat", Db(t));
                IEnumerable<string> images = name == sign ? A(c, "Images").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    : t.Rows.Cast<DataRow>().Select(r => r["ImgPath"].ToString()).Where(s => s != "");
                foreach (string img in images) add(img, Blank());
                int num;
                string nfs = int.TryParse(new string(name.Where(char.IsDigit).ToArray()), out num) ? sign.Substring(0, 1) + num.ToString("00") + "Question.nfs" : "";
                Stream rar = name == sign ? null : Res(nfs);
                if (rar != null) using (rar) { MemoryStream r = new MemoryStream(); rar.CopyTo(r); add("Toprar/" + nfs, r.ToArray()); }
            }
            return ms.ToArray();
        }

        static byte[] Blank()
        {
            using (Bitmap bm = new Bitmap(36, 36))
            using (MemoryStream ms = new MemoryStream())
            {
                bm.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>A SQLite file holding the one table, columns in the table's order.</summary>
        static byte[] Db(DataTable t)
        {
            string file = Path.GetTempFileName();
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + file))
            {
                con.Open();
                IEnumerable<DataColumn> cols = t.Columns.Cast<DataColumn>();
                using (SQLiteTransaction tr = con.BeginTransaction())
                using (SQLiteCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = "CREATE TABLE [" + t.TableName + "] (" + string.Join(",", cols.Select(k => "[" + k.ColumnName + "] " + (k.DataType == typeof(string) ? "TEXT" : k.DataType == typeof(int) ? "INTEGER" : "FLOAT"))) + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "INSERT INTO [" + t.TableName + "] VALUES (" + string.Join(",", cols.Select(k => "@" + k.ColumnName)) + ")";
                    foreach (DataRow r in t.Rows)
                    {
                        cmd.Parameters.Clear();
                        foreach (DataColumn k in cols) cmd.Parameters.Add(new SQLiteParameter("@" + k.ColumnName, r[k]));
                        cmd.ExecuteNonQuery();
                    }
                    tr.Commit();
                }
            }
            byte[] data = File.ReadAllBytes(file);
            File.Delete(file);
            return data;
        }
    }
}
