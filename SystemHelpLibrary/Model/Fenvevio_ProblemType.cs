/*
 * Data holder for one problem type. Parameters.ProblemTypes keeps a shared list of these.
 */
namespace SystemHelpLibrary.Model
{
    public class Fenvevio_ProblemType
    {
        public int Id;
        public string Name;
        public string Sign;
        public int IfSub;
        public int IfGrp;
        public string Intro;
        public int TotalProb;
        public string Mode;
    }
}
