/*
 * Data holder for one answer option of a problem: its tag, text, order, IsRight value and problem
 * type id.
 */
using System;

namespace SystemHelpLibrary.Model
{
    public class Fenvevio_Answer
    {
        public int ID;
        public int ProblemID;
        public DateTime UpdateTime;
        public string OptionTag;
        public int intOrderNo;
        public int intIsRight;
        public string Content;
        public int intProblemTypeId;
    }
}
