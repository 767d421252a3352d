/*
 * Shows a small progress window with a progress bar above a text panel. Callers show it with a
 * message, set the bar's range and position with setBarVal, advance it with perform, and hide it
 * when the work ends. hideForm4Msg and showForm4Msg hide the window for a while and bring it back
 * only if it was shown. The static _bShow flag is shared by every instance, so two instances see
 * one shown state.
 */
using System;
using System.Windows.Forms;

using velvetixClass;

using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
namespace AutoReport
{
    public partial class FrmProgress2 : OfficeForm
    {
        private string sText = "";
        /// <summary>
        /// Static, so hideForm on one instance clears the flag that showForm4Msg on another
        /// instance reads.
        /// </summary>
        private static bool _bShow = false;

        public FrmProgress2()
        {
            InitializeComponent();
        }

        public void hideForm()
        {
            try
            {
                // Every public method does nothing while clsMDef.workMsg is false, and each
                // swallows exceptions, so the progress display cannot stop the work.
                if (!clsMDef.workMsg)
                    return;

                _bShow = false;
                this.Hide();
                this.TopMost = false;
            }
            catch
            {
            }
        }

        public void showForm(string PanelText = "")
        {
            try
            {
                if (!clsMDef.workMsg)
                    return;

                // sText stays empty in this class, so the panel shows the trimmed PanelText alone.
                panelEx1.Text = PanelText + sText;
                panelEx1.Text = panelEx1.Text.Trim();

                // A form already shown is hidden and shown again, which raises it back to the top.
                if (_bShow)
                hideForm();

                _bShow = true;
                this.Show();
                this.TopMost = true;
                // Lets the window paint before the caller goes on with long work on the UI thread.
                Application.DoEvents();
            }
            catch
            {
            }
        }

        public void setBarVal(int mVal, int cVal)
        {
            try
            {
                if (!clsMDef.workMsg)
                    return ;

                //mVal : 갯수
                progressBarX1.Maximum = mVal + 3;
                // With the extra 3 on Maximum, setBarVal(10, 0) followed by ten perform calls ends
                // at 10 of 13, so the bar never fills completely.
                progressBarX1.Value = cVal;
                progressBarX1.Step = 1;
            }
            catch
            {
            }
        }

        public void perform()
        {
            try
            {
                if (!clsMDef.workMsg)
                    return ;

                progressBarX1.PerformStep();//진행메세지를 보여줌  
            }
            catch
            {
            }
        }

        public void hideForm4Msg()
        {
            try
            {
                if (!clsMDef.workMsg)
                    return;

                // Leaves _bShow set, which lets showForm4Msg restore the window. The restore
                // passes empty text, so the earlier panel message is lost.
                this.Hide();
            }
            catch
            {
            }
        }

        public void showForm4Msg()
        {
            try
            {
                if (!clsMDef.workMsg)
                    return;

                if (_bShow)
                showForm("");
            }
            catch
            {
            }
        }
    }
}
