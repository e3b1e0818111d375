/*
 * Plain record of a classification row: public fields with no logic, holding hierarchy links,
 * counters, text and an IsSub flag.
 */
using System;

namespace SystemHelpLibrary.Model
{
    public class Fenvevio_Classify
    {
        public int Id;
        public int ParentId;
        public int Type;
        public string UpdateTime;
        public string ParentIDStr;
        public string Name;
        public int TotalProb;
        public string Intro;
        public int OrderNo;
        public int Practice;
        public int Sprint;
        public int Know;
        public string Content;
        public bool IsSub;
    }
}
