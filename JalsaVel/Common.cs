/*
 * Opens a URL through Process.Start, which hands it to the shell's default handler for that
 * address.
 */
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;

namespace JalsaVel
{
    public class Common
    {
        public static void RunIE(string url)
        {
            Process.Start(url);
           
        }
    }
}
