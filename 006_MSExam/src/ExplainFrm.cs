using System;
using System.Windows.Forms;

namespace MSExam
{
    public partial class ExplainFrm : Form
    {
        string Content;
        public ExplainFrm(string Content)
        {
            InitializeComponent();
            this.Content = Content;
        }

        private void ExplainFrm_Load(object sender, EventArgs e)
        {
            // Loads a blank page first so webBrowser1.Document exists when Write runs below.
            webBrowser1.Navigate("about:blank");
            string strHtmlHead = "";
            try
            {

                strHtmlHead = "<html><head><style>";
                strHtmlHead += SystemHelpLibrary.Common.CSS.PaperCss;
                strHtmlHead += "</style></head>";
                strHtmlHead += "<body> ";
                strHtmlHead += "<div id=s1><br>" + Content.Replace("\n", "<br/>") + "</div>";
                strHtmlHead += "</body></html>";
                // Content marks pictures as "@PicPath=name", which becomes a path in the app's
                // data\MSOFFICE\Images folder, e.g. "@PicPath=a.png" →
                // "<base>data\MSOFFICE\Images\a.png".
                strHtmlHead = strHtmlHead.Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + @"data\MSOFFICE\Images\") + "<br></div>";

            }
            catch (Exception) {
            }
            webBrowser1.Document.Write(strHtmlHead);
            webBrowser1.Refresh();
        }

        private void ExplainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
         
        }

    }
}
