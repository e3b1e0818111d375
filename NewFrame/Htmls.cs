/*
 * Builds HTML strings for exam questions from a DataRow that must carry Title, Answers and
 * ExamAnalysis columns, plus Options, ProblemTypeId and id for option lists. Create and
 * CreateSingle share the same style block and numbered badge, then add hidden divs s3 (correct
 * answer) and s4 (analysis). CreateSingle also inserts the s2 option list that SplitChoice renders
 * as radio buttons. GroupTitelChioce renders a title with plain lettered options. Each builder
 * swaps the @PicPath= placeholder for the application's image folder.
 */
using System;

using System.Data;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    /// <summary>
    /// 对webview窗体中试题的简单描述
    /// </summary>
    public class Htmls
    {
        /// <param name="dr">要创建试题的数据源</param>
        /// <param name="No">序号</param>
        /// <param name="Answer">用户选择的数据</param>
        /// <param name="isTag">用户是否标记该题</param>
        /// <returns>返回一题题目的html格式的字段</returns>
        public string Create(DataRow dr, int No, string Answer,bool isTag)
        {
            // Picks the badge behind the question number: isTag chooses the L* or B* image set, and
            // a non-empty Answer chooses the "answered" image. A null Answer throws and the catch
            // returns "".
            string src;
            if (isTag == true)
            {
                if (Answer.Length > 0)//你之前选择过
                    src = "LGR.png";
                else//你之前没选过
                    src = "LBR.png";
            }
            else
            {
                if (Answer.Length > 0) //你之前选择过
                    src = "BGR.png";
                else//你之前没选过
                    src = "AAABR.png";
            }
            // The badge image is absolutely positioned under the label, so the number appears
            // drawn on the chosen image inside a 36-pixel square.
            string header = "<style type=\"text/css\"> body{ width: 100 %; }"
                          + ".divs { width: 100 %; line-height: 36px;}"
                          + ".clear{ height: 0; overflow: hidden; clear: both}"
                          + ".Order1 { font-size: 25px;  height: 36px; width: 36px; text-align: center; float: left;   position:  relative}"
                          + ".Order1 img { position: absolute;top: 0; left: 0;}"
                          + ".Order1 label {cursor: hand;position: relative; z-index: 99; line-height:36px} </style>";

            string text;
            try
            {
                text = "<html><head>" + header + "</head><body style=\"overflow:scroll;overflow: auto overflow-x:hidden;word-wrap: break-word; word-break: normal;\">";
                text += "<div id=s1 class=\"divs\">";
                // Title is inserted as raw HTML, and the label's name carries the question number,
                // whereas CreateSingle gives every label the fixed name tihao.
                text += "<div class=\"Order1\"><img src=\"" + AppDomain.CurrentDomain.BaseDirectory + "data/MSOFFICE/Images/" + src + "\" /><label style=\"cursor:hand;  \" name =" + No.ToString() + ">" + No.ToString() + "</label><div class=\"clear\"></div></div>" + dr["Title"].ToString() + "</div> ";
                // s3 and s4 are hidden with display:none; a DBNull or empty Answers or
                // ExamAnalysis value converts to "" and shows 暂无 in its place.
                text += "<div id=s3 style=\"display:none\">" + ((string.IsNullOrEmpty(dr["Answers"].ToString()) == true) ? ("<font color=red>正确答案：</font>暂无</div>") : ("<font color=red>正确答案：</font>" + dr["Answers"].ToString() + "</div>"));
                text += "<div id=s4 style=\"display:none\">" + ((string.IsNullOrEmpty(dr["ExamAnalysis"].ToString()) == true) ? ("<font color=red>答疑：</font>暂无&nbsp&nbsp</div>") : ("<font color=red>答疑：</font>" + dr["ExamAnalysis"].ToString() + "<p></div>"));
                text += "</body></html>";
                // Replacement runs on the finished markup, so the placeholder is expanded wherever
                // it appears in Title, Answers or ExamAnalysis; e.g. @PicPath=a.png becomes the
                // base directory plus data\MSOFFICE\Images\a.png.
                text = text.Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + "data\\MSOFFICE\\Images\\");
                text += "<br></div>";
                return text;
            }
            catch (Exception)
            {
                // Any failure, such as a missing column, yields an empty string instead of an
                // exception.
                return "";
            }
        }

        /// <summary>
        /// 单选题 多选题 判断题的试题
        /// </summary>
        /// <param name="dr">要创建试题的数据源</param>
        /// <param name="No">序号</param>
        /// <param name="Answer">用户选择的数据</param>
        /// <param name="isTag">用户是否标记该题</param>
        /// <returns>返回一题题目的html格式的字段</returns>
        public string CreateSingle(DataRow dr, int No, string Answer, bool isTag)
        {
            // Unlike Create, the badge choice is inside the try, so a null Answer also ends in the
            // catch and returns an empty string.
            try
            {
                string src;
                if (isTag == true)
                {
                    if (Answer.Length > 0)//你之前选择过
                        src = "LGR.png";
                    else//你之前没选过
                        src = "LBR.png";
                }
                else
                {
                    if (Answer.Length > 0) //你之前选择过
                        src = "BGR.png";
                    else//你之前没选过
                        src = "AAABR.png";
                }                
                string header = "<style type=\"text/css\"> body{ width: 100 %; }"
                                    + ".divs { width: 100 %; line-height: 36px;}"
                                    + ".clear{ height: 0; overflow: hidden; clear: both}"
                                    + ".Order1 { font-size: 25px;  height: 36px; width: 36px; text-align: center; float: left;   position:  relative}"
                                    + ".Order1 img { position: absolute;top: 0; left: 0;}"
                                    + ".Order1 label {cursor: hand;position: relative; z-index: 99; line-height:36px} </style>";                

                string text = "<html><head>" + header + "</head><body style=\"overflow:scroll;overflow: auto overflow-x:hidden;word-wrap: break-word; word-break: normal;\">";
                // Every label here is named tihao; the visible text is still No.
                text += "<div id=s1 class=\"divs\"><div class=\"Order1\"><img src=\"" + AppDomain.CurrentDomain.BaseDirectory + "data/MSOFFICE/Images/" + src + "\" /><label style=\"cursor:hand;  \" name =tihao>" + No.ToString() + "</label><div class=\"clear\"></div></div>" + dr["Title"].ToString() + "</div>";
                // An exception from SplitChoice, such as one raised by more than 26 options, is
                // caught below and makes the whole question return an empty string.
                text += "<div id=s2>" + SplitChoice(dr, Answer) + "</div>";
                text += "<div id=s3 style=\"display:none\">" + ((string.IsNullOrEmpty(dr["Answers"].ToString()) == true) ? ("<font color=red>正确答案：</font>暂无</div>") : ("<font color=red>正确答案：</font>" + dr["Answers"].ToString() + "</div>"));
                text += "<div id=s4 style=\"display:none\">" + ((string.IsNullOrEmpty(dr["ExamAnalysis"].ToString()) == true) ? ("<font color=red>答疑：</font>暂无&nbsp&nbsp</div>") : ("<font color=red>答疑：</font>" + dr["ExamAnalysis"].ToString() + "<p></div>"));
                text += "</body></html>";
                text = text.Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + "data\\MSOFFICE\\Images\\");
                text += "<br> ";
                return text;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 分割选择题
        /// </summary>
        public string SplitChoice(DataRow dr, string UserAnswer)
        {
            // Options are separated by @@##, with empty pieces dropped, e.g. "x@@##y@@##" gives
            // two choices, x and y.
            string[] choices = dr["Options"].ToString().Split(new string[] { "@@##" }, StringSplitOptions.RemoveEmptyEntries);
            string ft = "";
            for (int i = 0; i < choices.Length; i++)
            {
                // Only problem type 1 produces markup, so rows of any other type return an empty
                // string.
                if (dr["ProblemTypeId"].ToString() == "1")//单选
                {
                    // Every radio shares the name radio, making one selection group; an option is
                    // checked when UserAnswer contains its letter, e.g. UserAnswer "B" checks the
                    // second option. Sign holds the letter and id the row's id.
                    ft += string.Format("<p><input type=radio name=\"radio\" Sign=\"{0}\" id=\"{1}\" " + (UserAnswer.Contains(SerChar[i].ToString()) ? "checked=\"checked\"" : "") + " />{2}</p>", SerChar[i], dr["id"], choices[i]);
                }
            }
            return ft;
        }

        /// <summary>
        /// Maps an option's index to its letter, index 0 to A; with 26 entries, a 27th option
        /// throws IndexOutOfRangeException.
        /// </summary>
        private char[] SerChar = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

        /// <summary>
        /// 分组标题
        /// </summary>
        public string GroupTitelChioce(DataRow dr)
        {
            // There is no try here, so a missing column or more than 26 options throws to the
            // caller.
            string ft = "<div id=s1>" + dr["Title"].ToString() + "</div>";
            string[] choices = dr["Options"].ToString().Split(new string[] { "@@##" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < choices.Length; i++)
            {
                // Each option renders as its letter, a parenthesis and the text, e.g. "A) x".
                ft += "<p>" + SerChar[i] + ") " + choices[i] + "</p>";
            }
            ft = ft.Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + "data\\MSOFFICE\\Images\\");
            ft += "<br> ";
            return ft;
        }
    }
}
