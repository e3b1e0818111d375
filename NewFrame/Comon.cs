/*
 * Holds process-wide static state shared across the exam screens: exam identifiers and remaining
 * time, the selected course, the user, reference and operation answer lists, section header texts,
 * a question counter and scores. It also defines the data classes for courses, per-question
 * answers and per-type score summaries. Every field is static, so all readers see the same values
 * and any screen can overwrite them.
 */
using System;
using SystemHelpLibrary.Model;

using System.Collections.Generic;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    public class Comon
    {
        //当前考试的编号
        public static string ExamNumber;
        public static string XExamNumber;
        public static int TestTimeleft;
        public static Course CurrentCourse = new Course();//当前选中的课程
        /// <summary>
        /// Takes the first character of the application base directory, e.g. "D" for a base
        /// directory of D:\Exam\.
        /// </summary>
        public static string Volume = AppDomain.CurrentDomain.BaseDirectory.Substring(0, 1);//当前系统所在的目录
        public static string operFile;//试题存储路径

        /// <summary>
        /// These lists start null and stay so until some caller assigns them, so readers must check
        /// for null first.
        /// </summary>
        public static List<TiMuInfo> UserAnswer = null;
        public static List<TiMuInfo> TestAnswer = null;
        public static List<TiMuInfo> OperAnswer = null;
        /// <summary>
        /// Read once when Comon's static fields are initialized, so a form assigned to that source
        /// later is not seen here.
        /// </summary>
        public static Form MainFrm = Frame.Mf.MainFrmf;
        public static List<Fenvevio_ProblemType> ProblemTypeS = null;

        public static string shenfenzheng = "2401177001011234";
        public static string zhunkaozheng = null;

        public static string danxuanti = "一、单选题（共90题，每题0.5分，共45分）下列选项中只有一项最符合题目要求，不选、错选均不得分。当前题号";
        public static string duoxuanti = "二、多选题（共40题，每题1分，共40分）下列选项中只有两项或两项以上符合题目的要求，多选、少选、错选均不得分。当前题号";
        public static string panduanti = "三、判断题（共15题，每题1分，共15分）请对下列各题做出判断，正确请选A，错误请选B。当前题号";
        public static int tihao=0;
        public static int total=0;
        public static double Defen = 0.0;
        public static double Zongfen = 0.0;
    }

    //课程类
    public class Course
    {
        //课程名
        public string Name;
        //唯一标识符
        public string Sign;
        //是否被选中
        public bool IsActive;
        //上一级课程名称
        public string ParentName;
        //课程状态
        public string Status;
        //考试号
        public string Sn;
        public string List;
        public string Css;
    }

    public class TiMuInfo
    {
        public string Answers;      
        public double Score;        
        public string ResID;        
        public string Analysis;       
        public string kaodian;      
        public int ProblemTypeId;   
        public int ParentProblemTypeID;
        public int ParentID;        
        public bool isTag;
        public string DABZ;

        /// <summary>
        /// Starts these text fields as empty strings so Length checks on them do not throw; ResID,
        /// kaodian and the numeric fields keep their defaults.
        /// </summary>
        public TiMuInfo()
        {
            Answers = "";
            DABZ = "";
            Analysis = "";
            isTag = false;
        }
    }

    /// <summary>
    /// 历史成绩
    /// </summary>
    public class DeFenInfo
    {
        public int num;          
        public int dadui;        
        public int dacuo;        
        public int yida;         
        public int weida;        
        public double fenshu;    
        public double zongfen;   
        public int ProblemTypeID;
        public string ProblemName;
        public string rate;      
        public int ParentID;     
        public int ParentProblemTypeID;//大类
    }
}
