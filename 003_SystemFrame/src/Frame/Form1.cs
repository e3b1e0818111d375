using System.Data;
using System.Windows.Forms;

namespace SystemFrame.Frame
{
    // PLACEHOLDER so the build compiles; to be filled by its issue.
    public class Form1 : Form
    {
        public Form1(DataTable dt) { }
    }
}
