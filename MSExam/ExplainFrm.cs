/*
 * Shows the explanation text passed to the constructor as an HTML page in the docked web browser,
 * building the page when the form loads.
 */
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
            // Loading a blank page first gives the browser a Document to write into.
            webBrowser1.Navigate("about:blank");
            string strHtml = "";
            // If building fails, for example when Content is null, the partly built HTML is still
            // written.
            try
            {

                strHtml = "<html><head><style>";
                strHtml += SystemHelpLibrary.Common.CSS.PaperCss;
                strHtml += "</style></head>";
                strHtml += "<body> ";
                strHtml += "<div id=s1><br>" + Content.Replace("\n", "<br/>") + "</div>";
                strHtml += "</body></html>";
                // Every "@PicPath=" marker becomes the application's image folder path.
                strHtml = strHtml.Replace("@PicPath=", AppDomain.CurrentDomain.BaseDirectory + @"data\MSOFFICE\Images\") + "<br></div>";

            }
            catch (Exception) {
            }
            webBrowser1.Document.Write(strHtml);
            webBrowser1.Refresh();
        }

        private void ExplainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
         
        }

    }
}
