/*
 * Data holder for one exam's details: name, number, class names, problem count, time values and
 * goal.
 */
using System;

namespace SystemHelpLibrary.Model
{
    public class Fenvevio_Exam
    {
        public int Id;
        public int TyleId;
        public DateTime UpdateTime;
        public string ExamName;
        public int TotalProb;
        public int OrderNo;
        public string Content;
        public string Number;
        public string ParentClassName;
        public string CurrentClassName;
        public float Goal;
        public int Time;
        public int Times;

        /// <summary>
        /// Returns the exam name, and throws NullReferenceException when ExamName is null.
        /// </summary>
        public override string ToString()
        {
            return ExamName.ToString();
        }
    }
}
