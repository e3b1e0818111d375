using System.Data;
using System.Windows.Forms;

namespace SystemFrame.Frame
{
    // PLACEHOLDER so the build compiles; to be filled by its issue.
    public class TestPaperFrame : Form
    {
        public TestPaperFrame(DataTable problems, string title) { }
    }
}
