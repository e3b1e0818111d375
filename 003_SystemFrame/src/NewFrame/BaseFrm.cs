using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    // PLACEHOLDER so the build compiles; to be filled by its issue.
    public class BaseFrm : Form
    {
    }
}
