using System.Data;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    // PLACEHOLDER so the build compiles; to be filled by its issue.
    public class ExamRerultFrm : Form
    {
        public ExamRerultFrm(DataTable dt, int type) { }
    }
}
