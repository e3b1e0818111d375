namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// 成绩记录
    /// </summary>
    public class Fenvevio_ExamLog
    {
        /// <summary>
        /// Id
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 种类
        /// </summary>
        public int ExamType { get; set; }
        /// <summary>
        /// ExamResource表的Id或ProblemType表的Id
        /// </summary>
        public string ResId { get; set; }
        /// <summary>
        /// 试卷名称
        /// </summary>
        public string ExamName { get; set; }
        /// <summary>
        /// 用户答案
        /// </summary>
        public string Answers { get; set; }
        /// <summary>
        /// 用时
        /// </summary>
        public string ElapsedTime { get; set; }
        /// <summary>
        /// 是否提交
        /// </summary>
        public bool IsSubmit { get; set; }
        /// <summary>
        /// 得分
        /// </summary>
        public float Score { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// 及格线
        /// </summary>
        public float Goal { get; set; }
        /// <summary>
        /// ExamNumber
        /// </summary>
        public string ExamNumber { get; set; }
    }
}
