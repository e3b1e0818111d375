/*
 * Lists the results a form can report when it closes, such as exiting an exam, cancelling or
 * hiding.
 */
using System.Windows.Forms;
using JalsaVel;
using SystemHelpLibrary.BLL;
using SystemHelpLibrary.Common;

using SystemFrame.NewFrame;
using System.Media;

namespace SystemFrame.NewFrame
{
    public enum StateOfFormClose
    {
        Exit,//退出考试
        Cancel,
        Close, //无素材
        Hide,
        None
    }
}
