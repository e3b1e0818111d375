/*
 * Dialog for choosing an exam date that is kept under section and key "setDay" in data\ExamDay.dat
 * through InitFiles. On load the saved date is shown, raised to today if it is not in the future.
 * On confirm, a changed date must be after today; it is then written back and
 * EventsHandler.OnOnSetExamDay is raised before the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SystemFrame.NewFrame
{
    public class SetExamDay : Form
    {
        /// <summary>
        /// Static, so every instance shares it; each constructor repoints it at the same file.
        /// </summary>
        private static InitFiles _init;
        private IContainer components;
        private Button btnConfirm;
        private DateTimePicker dateTimePicker1;
        private  string _shownDay = string.Empty;
        public SetExamDay()
        {
            InitializeComponent();
            _init = new InitFiles("data\\ExamDay.dat");
        }



        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
            // _shownDay holds the date shown at load; if the picked date is unchanged, nothing is
            // validated, written or raised and the dialog still closes with OK.
            if (_shownDay != dateTimePicker1.Value.ToString("yyyy-MM-dd"))
            {
                // Formatting drops the time of day, so picking today itself is rejected, not only
                // earlier days.
                if (Convert.ToDateTime(string.Format("{0:yyyy-MM-dd}", dateTimePicker1.Value)) <= DateTime.Today)
                {
                    MessageBox.Show("考试日期应该大于当前日期！", "考试系统提示");
                    return;
                }
            
                _init.IniWriteValue("setDay", "setDay", dateTimePicker1.Value.ToString("yyyy-MM-dd"));
                EventsHandler.OnOnSetExamDay();
            }
            DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        private void SetExamDay_Load(object sender, EventArgs e)
        {
            try
            {
                var s = _init.IniReadValue("setDay", "setDay");
                // With no saved date the picker keeps its default value and _shownDay stays empty.
                if(string.IsNullOrEmpty(s))return;
                // A stored date of today or earlier is shown as today, e.g. a saved yesterday
                // becomes today's date.
                if (Convert.ToDateTime(s) <= DateTime.Today)
                {
                   
                    s = DateTime.Today.ToString("yyyy-MM-dd");
                }
              
                dateTimePicker1.Value = Convert.ToDateTime(s);
                _shownDay=s;
            }
            catch (Exception)
            {

            }
          
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Load is wired here, so SetExamDay_Load fills the picker before the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetExamDay));
            btnConfirm = new Button();
            dateTimePicker1 = new DateTimePicker();
            SuspendLayout();
            // 
            // btnConfirm
            // 
            btnConfirm.Location = new Point(144, 143);
            btnConfirm.Name = "btnConfirm";
            btnConfirm.Size = new Size(75, 23);
            btnConfirm.TabIndex = 3;
            btnConfirm.Text = "确定";
            btnConfirm.UseVisualStyleBackColor = true;
            btnConfirm.Click += new EventHandler(btnConfirm_Click);
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Location = new Point(81, 64);
            dateTimePicker1.MinDate = new DateTime(2014, 1, 1, 0, 0, 0, 0);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(200, 21);
            dateTimePicker1.TabIndex = 2;
            // 
            // SetExamDay
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(362, 231);
            Controls.Add(btnConfirm);
            Controls.Add(dateTimePicker1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "SetExamDay";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "设置日期";
            Load += new EventHandler(SetExamDay_Load);
            ResumeLayout(false);
        }
    }
}
