/*
 * Plain record of one problem: public fields with no logic, holding its parent, type, score,
 * ordering, image path, title, analysis, answers and options.
 */
namespace SystemHelpLibrary.Model
{
    public class Fenvevio_Problem
    {
        public int Id;
        public string ExamStrID;
        public string UpdateTime;
        public int ParentId;
        public int Score;
        public int Level;
        public int ProblemTypeId;
        public string ImgPath;
        public string Title;
        public string ExamAnalysis;
        public int OrderNo;
        public int KnowId;
        public string Answers;
        public int UpId;
        public string TypeName;
        public string Options;
    }
}
