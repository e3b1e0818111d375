/*
 * Holds the exam client's shared state and turns question rows into HTML. Comon is a set of static
 * fields that the program reads and writes from anywhere: candidate numbers, remaining time, the
 * current course, answer lists, the main form and section header texts. Course, TiMuInfo and
 * DeFenInfo are plain data holders for a course, one answered question and one question type's
 * tally. Htmls reads the Title, Options, Answers, ExamAnalysis, ProblemTypeId and id columns of a
 * DataRow and builds page markup, and CreateSingle hands option rendering to SplitChoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
namespace CProExam
{  
    /// <summary>
    /// 设置全局变量的值
    /// </summary>
    public class Comon
    {
        /// <summary>
        /// 准考证
        /// </summary>
        public static string ExamNumber;
        public static string XExamNumber;
        public static int TestTimeleft;
        /// <summary>
        /// Starts as an empty Course rather than null, so its fields can be read before any course
        /// is assigned.
        /// </summary>
        public static Course CurrentCourse = new Course();
        /// <summary>
        /// Drive letter of the program folder, taken as the first character of BaseDirectory (for
        /// example D for D:\Exam\), computed once when Comon is first used.
        /// </summary>
        public static string Volume = AppDomain.CurrentDomain.BaseDirectory.Substring(0, 1);
        /// <summary>
        /// 考生答题保存的信息
        /// </summary>
        public static List<TiMuInfo> UserAnswer = null;
        /// <summary>
        /// 保存模拟考试的答案
        /// </summary>
        public static List<TiMuInfo> TestAnswer = null;
        /// <summary>
        /// 保存操作题的信息
        /// </summary>
        public static List<TiMuInfo> OperAnswer = null;
        public static string operFile;
        /// <summary>
        /// CMainForm窗体的句柄
        /// </summary>
        public static Form MainFrm = null;
        /// <summary>
        /// 题库的题型JFT类别
        /// </summary>
        public static List<SystemHelpLibrary.Model.Fenvevio_ProblemType> ProblemTypeS = null;
        public static string zhunkaozheng;
        public static string shenfenzheng = "2401177001011234";
        /// <summary>
        /// 当前答题所在题目的序号
        /// </summary>
        public static int tihao;
        public static int total;
        /// <summary>
        /// 试题的总分数
        /// </summary>
        public static double Defen;
        public static double Zongfen;
        /// <summary>
        /// Section header texts for the three question types, each ending with the
        /// current-question-number label; the counts and points inside them are fixed text and are
        /// not computed from the question bank.
        /// </summary>
        public static string danxuanti = "一、单选题（共90题，每题0.5分，共45分）下列选项中只有一项最符合题目要求，不选、错选均不得分。当前题号";
        public static string duoxuanti = "二、多选题（共40题，每题1分，共40分）下列选项中只有两项或两项以上符合题目的要求，多选、少选、错选均不得分。当前题号";
        public static string panduanti = "三、判断题（共15题，每题1分，共15分）请对下列各题做出判断，正确请选A，错误请选B。当前题号";
    }
    /// <summary>
    /// 课目信息
    /// </summary>
    public class Course
    {
        /// <summary>
        /// 课目名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 课目标识
        /// </summary>
        public string Sign;
        /// <summary>
        /// 是否需要考试
        /// </summary>
        public bool IsActive;
        /// <summary>
        /// 考生的课目父类
        /// </summary>
        public string ParentName;
        /// <summary>
        /// 考试课目的状态
        /// </summary>
        public string Status;
        /// <summary>
        /// 顺序号
        /// </summary>
        public string Sn;
        public string List;
        public string Css;
        public Course()
        { }
    }
    /// <summary>
    /// 用来保存学生的答题信息
    /// </summary>
    public class TiMuInfo
    {
        /// <summary>
        /// 考生的答案
        /// </summary>
        public string Answers;
        /// <summary>
        /// 考生的得分
        /// </summary>
        public double Score;
        //考生的ResID
        public string ResID;
        //考生的正确答案
        public string DABZ;
        //考生的考点
        public string kaodian;
        //考生的ProblemTypeId
        public int ProblemTypeId;
        //考生的ParentProblemTypeID
        public int ParentProblemTypeID;
        //考生的ParentID
        public int ParentID;
        public bool isTag;
        /// <summary>
        /// Answers and DABZ start as empty strings rather than null, so Length and Contains work on
        /// a fresh instance; isTag starts false.
        /// </summary>
        public TiMuInfo()
        {
            Answers = "";
            DABZ = "";
            isTag = false;
        }
    }
    /// <summary>
    /// Tally for one question type, identified by ProblemTypeID and its parent ids; nothing here
    /// computes or checks the counts, and rate is kept as text.
    /// </summary>
    public class DeFenInfo
    {
        //题目的数量
        public int num;
        //答对的数量
        public int dadui;
        //答错的数量
        public int dacuo;
        //已答得数量
        public int yida;
        //未答的数量
        public int weida;
        //所占的分数
        public double fenshu;
        //总的分数
        public double zongfen;
        //考生的ProblemTypes
        public int ProblemTypeID;
        //考生的ProblemName
        public string ProblemName;
        //通过率
        public string rate;
        //考生的ParentID
        public int ParentID;
        //考生的ParentProblemTypeID
        public int ParentProblemTypeID;
    }

    public class Htmls
    {
        /// <summary>
        /// Option letters by position, where index 0 is A and 1 is B; only 26 exist, so a row with
        /// more options indexes past the end and throws.
        /// </summary>
        private char[] SerChar = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };
        /// <summary>
        /// 创建题目的HTML
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="No"></param>
        /// <param name="Answer"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public string Create(DataRow dr, int No, string Answer, bool flag)
        {
            string result = "";
            string pic;
            // Badge image from flag and whether Answer is non-empty: flag true gives LGR.png when
            // answered and LBR.png when not, flag false gives BGR.png or AAABR.png. This runs
            // before the try, so a null Answer throws to the caller.
            if (flag)
            {
                if (Answer.Length > 0)
                    pic = "LGR.png";
                else
                    pic = "LBR.png";
            }
            else
            {
                if (Answer.Length > 0)
                    pic = "BGR.png";
                else
                    pic = "AAABR.png";
            }
            string style = "<style type=\"text/css\"> body{ width: 100 %; }.divs { width: 100 %; line-height: 36px;}.clear{ height: 0; overflow: hidden; clear: both}.Order1 { font-size: 25px;  height: 36px; width: 36px; text-align: center; float: left;   position:  relative}.Order1 img { position: absolute;top: 0; left: 0;}.Order1 label {cursor: hand;position: relative; z-index: 99; line-height:36px} </style>";
            string html;
            try
            {
                html = "<html><head>" + style + "</head><body style=\"overflow:scroll;overflow: auto overflow-x:hidden;word-wrap: break-word; word-break: normal;\">";
                //考试题目
                html += "<div id=s1 class=\"divs\">";
                // The label's name attribute carries the question number here, while CreateSingle
                // writes the literal tihao; the badge path is built from the program folder under
                // data/MSOFFICE/Images.
                html += "<div class=\"Order1\"><img src=\"" + AppDomain.CurrentDomain.BaseDirectory + "data/MSOFFICE/Images/" + pic + "\" /><label style=\"cursor:hand;  \" name =" + No.ToString() + ">" + No.ToString() + "</label><div class=\"clear\"></div></div>" + dr["Title"].ToString() + "</div> ";
                //正确答案
                html += "<div id=s3 style=\"display:none\">" + (string.IsNullOrEmpty(dr["Answers"].ToString()) ? "<font color=red>正确答案：</font>暂无</div>" : "<font color=red>正确答案：</font>" + dr["Answers"].ToString() + "</div>");
                //答疑解惑
                html += "<div id=s4 style=\"display:none\">" + (string.IsNullOrEmpty(dr["ExamAnalysis"].ToString()) ? "<font color=red>答疑：</font>暂无&nbsp&nbsp</div>" : "<font color=red>答疑：</font>" + dr["ExamAnalysis"].ToString() + "<p></div>");
                html += "</body></html>";
                // Question text may embed @PicPath= as an image-folder placeholder, and it is
                // replaced only after the whole page is assembled, so title, answer and analysis
                // are all covered.
                html = html.Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + "data\\MSOFFICE\\Images\\")+ "<br></div>";
                result = html;
            }
            catch (Exception ex)
            {
                // Any failure while building, such as a missing column in dr, yields an empty
                // string instead of an exception.
                result = "";
            }
            return result;
        }
        /// <summary>
        /// 创建单选题的html
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="No"></param>
        /// <param name="Answer"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public string CreateSingle(DataRow dr, int No, string Answer, bool flag)
        {
            string result;
            // Same layout as Create with an added s2 block of radio options; here the badge choice
            // is inside the try, so a null Answer also ends in an empty string.
            try
            {
                string pic;
                if (flag)
                {
                    if (Answer.Length > 0)
                        pic = "LGR.png";
                    else
                        pic = "LBR.png";
                }
                else
                {
                    if (Answer.Length > 0)
                        pic = "BGR.png";
                    else
                        pic = "AAABR.png";
                }
                string style = "<style type=\"text/css\"> body{ width: 100 %; }.divs { width: 100 %; line-height: 36px;}.clear{ height: 0; overflow: hidden; clear: both}.Order1 { font-size: 25px;  height: 36px; width: 36px; text-align: center; float: left;   position:  relative}.Order1 img { position: absolute;top: 0; left: 0;}.Order1 label {cursor: hand;position: relative; z-index: 99; line-height:36px} </style>";
                string html = "<html><head>" + style + "</head><body style=\"overflow:scroll;overflow: auto overflow-x:hidden;word-wrap: break-word; word-break: normal;\">";
                //考试题目
                html += "<div id=s1 class=\"divs\"><div class=\"Order1\"><img src=\"" + AppDomain.CurrentDomain.BaseDirectory + "data/MSOFFICE/Images/" + pic + "\" /><label style=\"cursor:hand;  \" name =tihao>" + No.ToString() + "</label><div class=\"clear\"></div></div>" + dr["Title"].ToString() + "</div>";
                //组装用户的题目
                html += "<div id=s2>" + SplitChoice(dr, Answer) + "</div>";
                //正确答案
                html += "<div id=s3 style=\"display:none\">" + (string.IsNullOrEmpty(dr["Answers"].ToString()) ? "<font color=red>正确答案：</font>暂无</div>" : "<font color=red>正确答案：</font>" + dr["Answers"].ToString() + "</div>");
                //答疑解惑
                html += "<div id=s4 style=\"display:none\">" + (string.IsNullOrEmpty(dr["ExamAnalysis"].ToString()) ? "<font color=red>答疑：</font>暂无&nbsp&nbsp</div>" : "<font color=red>答疑：</font>" + dr["ExamAnalysis"].ToString() + "<p></div>");
                html += "</body></html>";
                html = html.Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + "data\\MSOFFICE\\Images\\") + "<br> ";
                result = html;
            }
            catch (Exception ex)
            {
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Options holds every choice in one string separated by @@##, and empty pieces are
        /// dropped, so the letters follow the remaining choices. Only rows whose ProblemTypeId text
        /// is exactly 1 produce inputs, and any other type returns an empty string. A choice is
        /// pre-checked when UserAnswer contains its letter: Options x@@##y@@##z with UserAnswer B
        /// gives A, B and C with B checked. All inputs share the name radio and carry their letter
        /// in Sign and the row id.
        /// </summary>
        public string SplitChoice(DataRow dr, string UserAnswer)
        {
            string[] sections = dr["Options"].ToString().Split(new string[] { "@@##" }, StringSplitOptions.RemoveEmptyEntries);
            string strHtml = "";
            for (int i = 0; i < sections.Length; i++)
            {
                if (dr["ProblemTypeId"].ToString() == "1")
                {
                    strHtml += string.Format("<p><input type=radio name=\"radio\" Sign=\"{0}\" id=\"{1}\" " + (UserAnswer.Contains(SerChar[i].ToString()) ? "checked=\"checked\"" : "") + " />{2}</p>", SerChar[i], dr["id"], sections[i]);
                }
            }
            return strHtml;
        }
        public string GroupTitelChioce(DataRow dr)
        {
            string strHtml = "<div id=s1>" + dr["Title"].ToString() + "</div>";
            string[] sections = dr["Options"].ToString().Split(new string[] { "@@##" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < sections.Length; i++)
            {
                strHtml += "<p>" + SerChar[i] + ") " + sections[i] + "</p>";
            }
            strHtml = strHtml.Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + "data\\MSOFFICE\\Images\\") + "<br> ";
            return strHtml;
        }
    }
}
