using System.Data;
using System.Windows.Forms;

namespace SystemFrame.Frame
{
    // PLACEHOLDER so the build compiles; to be filled by its issue.
    public class ProblemSyn : Form
    {
        public ProblemSyn(string resId) { }
    }
}
