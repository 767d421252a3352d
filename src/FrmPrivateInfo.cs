/*
 * Shows an HWP document editor embedded in a panel, so the user can protect personal-information
 * strings in the document and save the result. Load reads the file path, save URL and write flag
 * from clsDef.metaXml. Shown then maximizes the form and creates the HWP host. Unless the write
 * flag is "1", it also opens the file and disables refresh and server save. Toolbar handlers
 * reopen the file, save it, or apply protection, all through hwp1's control. FormClosed releases
 * the control.
 */
namespace AutoReport
{
    using DevComponents.DotNetBar;
    using velvetixClass;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class FrmPrivateInfo : Form
    {
        private Bar bar1;
        private Bar bar2;
        private ButtonItem buttonItem_boho;
        private ButtonItem buttonItem_close;
        private ButtonItem buttonItem_refresh;
        private ButtonItem buttonItem_saveToPc;
        private ButtonItem buttonItem_saveToServer;
        private IContainer components = null;
        private LabelItem labelItem1;
        private Panel panel1;
        private TextBoxItem textBoxItem1;
        /// <summary>
        /// Stays null until Shown calls hwp_hwp1.
        /// </summary>
        private clsWin.hwpAuto hwp1;
        private string _file = "";
        private string _fileName = "";
        private string _gianurl = "";
        private string _saveurl = "";
        /// <summary>
        /// Compared with "1" in Shown to decide whether the file is opened at startup and the
        /// server-bound buttons stay enabled.
        /// </summary>
        private string _write = "";

        public FrmPrivateInfo()
        {
            this.InitializeComponent();
        }

        private void buttonItem_boho_Click(object sender, EventArgs e)
        {
            // Protection runs only when SetPrivateInfoPasswordM returns true. The textbox text is
            // passed whole after trimming, without splitting it here.
            if (this.hwp1.axHwpCtrl1.SetPrivateInfoPasswordM())
            {
                this.hwp1.axHwpCtrl1.PrivateInfoHwp("GY001");
                this.hwp1.axHwpCtrl1.PrivateStrings(this.textBoxItem1.Text.Trim());
            }
        }

        private void buttonItem_close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonItem_refresh_Click(object sender, EventArgs e)
        {
            // Refresh reopens the file with clsDef.ServerFilePath prepended to _file.
            this.hwp1.axHwpCtrl1.OpenServerHwp(Path.Combine(clsDef.ServerFilePath, this._file));
        }

        private void buttonItem_saveToPc_Click(object sender, EventArgs e)
        {
            this.hwp1.axHwpCtrl1.saveFile("");
        }

        private void buttonItem_saveToServer_Click(object sender, EventArgs e)
        {
            // The completion message appears only when SaveToServer returns true. Nothing is shown
            // on failure.
            if (this.hwp1.axHwpCtrl1.SaveToServer(this._saveurl, this._fileName))
            {
                MessageBox.Show("파일 저장 완료", "저장완료");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmPrivateInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the embedded HWP control once the form has closed.
            clsMCommon.DisposeHwpCtrl(this);
        }

        private void FrmPrivateInfo_Load(object sender, EventArgs e)
        {
            clsDef.WinTitle = this.Text;
            this._file = clsMXml.GetValueFromXml(clsDef.metaXml, "file", true);
            this._saveurl = clsMXml.GetValueFromXml(clsDef.metaXml, "saveurl", true);
            this._write = clsMXml.GetValueFromXml(clsDef.metaXml, "write", true);
            // For "docs/2/report.hwp", the split gives [docs, 2, report.hwp]. After reversing,
            // element 0 is "report.hwp". An empty _file or a trailing slash leaves _fileName as
            // "".
            string[] pathParts = this._file.Split(new char[] { '/' });
            Array.Reverse(pathParts);
            this._fileName = pathParts[0];
        }

        private void FrmPrivateInfo_Shown(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Maximized;
            this.hwp_hwp1();
            if (this._write != "1")
            {
                // Here _file is opened as given, without the ServerFilePath prefix that refresh
                // adds.
                this.hwp1.axHwpCtrl1.OpenServerHwp(this._file);
                this.buttonItem_refresh.Enabled = false;
                this.buttonItem_saveToServer.Enabled = false;
                clsExtMHwp.MoveFirstPage(this.hwp1.axHwpCtrl1);
            }
        }

        private void hwp_hwp1()
        {
            // A host is built and placed into panel1 only when none exists or
            // clsWin.hwpAuto_isNull reports its process as null. Otherwise the existing one is
            // reused.
            if ((this.hwp1 == null) || clsWin.hwpAuto_isNull(this.hwp1.process))
            {
                this.hwp1 = clsWin.hwpAuto_make();
                clsWin.moveHwpToPanel(this.hwp1, this.panel1, true);
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmPrivateInfo));
            this.bar1 = new Bar();
            this.buttonItem_refresh = new ButtonItem();
            this.buttonItem_saveToServer = new ButtonItem();
            this.buttonItem_saveToPc = new ButtonItem();
            this.buttonItem_close = new ButtonItem();
            this.panel1 = new Panel();
            this.bar2 = new Bar();
            this.labelItem1 = new LabelItem();
            this.textBoxItem1 = new TextBoxItem();
            this.buttonItem_boho = new ButtonItem();
            this.bar1.BeginInit();
            this.bar2.BeginInit();
            base.SuspendLayout();
            this.bar1.AntiAlias = true;
            this.bar1.Dock = DockStyle.Top;
            this.bar1.Font = new Font("맑은 고딕", 9f);
            this.bar1.Items.AddRange(new BaseItem[] { this.buttonItem_refresh, this.buttonItem_saveToServer, this.buttonItem_saveToPc, this.buttonItem_close });
            this.bar1.Location = new Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new Size(929, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 1;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            this.buttonItem_refresh.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_refresh.Image = (Image) manager.GetObject("buttonItem_refresh.Image");
            this.buttonItem_refresh.Name = "buttonItem_refresh";
            this.buttonItem_refresh.Text = "새로고침";
            this.buttonItem_refresh.Click += new EventHandler(this.buttonItem_refresh_Click);
            this.buttonItem_saveToServer.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_saveToServer.Image = (Image) manager.GetObject("buttonItem_saveToServer.Image");
            this.buttonItem_saveToServer.Name = "buttonItem_saveToServer";
            this.buttonItem_saveToServer.Text = "저장(서버)";
            this.buttonItem_saveToServer.Click += new EventHandler(this.buttonItem_saveToServer_Click);
            this.buttonItem_saveToPc.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_saveToPc.Image = (Image) manager.GetObject("buttonItem_saveToPc.Image");
            this.buttonItem_saveToPc.Name = "buttonItem_saveToPc";
            this.buttonItem_saveToPc.Text = "저장(PC)";
            this.buttonItem_saveToPc.Click += new EventHandler(this.buttonItem_saveToPc_Click);
            this.buttonItem_close.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_close.Image = (Image) manager.GetObject("buttonItem_close.Image");
            this.buttonItem_close.Name = "buttonItem_close";
            this.buttonItem_close.Text = "닫기";
            this.buttonItem_close.Click += new EventHandler(this.buttonItem_close_Click);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(929, 396);
            this.panel1.TabIndex = 2;
            this.panel1.Resize += new EventHandler(this.panel1_Resize);
            this.bar2.AntiAlias = true;
            this.bar2.Dock = DockStyle.Top;
            this.bar2.Font = new Font("맑은 고딕", 9f);
            this.bar2.Items.AddRange(new BaseItem[] { this.labelItem1, this.textBoxItem1, this.buttonItem_boho });
            this.bar2.Location = new Point(0, 27);
            this.bar2.Name = "bar2";
            this.bar2.Size = new Size(929, 27);
            this.bar2.Stretch = true;
            this.bar2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar2.TabIndex = 3;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "보호할문자열입력( ; 으로구분)";
            this.textBoxItem1.Name = "textBoxItem1";
            this.textBoxItem1.TextBoxWidth = 600;
            this.textBoxItem1.WatermarkColor = SystemColors.GrayText;
            this.buttonItem_boho.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_boho.Image = (Image) manager.GetObject("buttonItem_boho.Image");
            this.buttonItem_boho.Name = "buttonItem_boho";
            this.buttonItem_boho.Text = "보호처리";
            this.buttonItem_boho.Click += new EventHandler(this.buttonItem_boho_Click);
            this.AutoScaleDimensions = new SizeF(7f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(929, 450);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.bar2);
            base.Controls.Add(this.bar1);
            base.Name = "FrmPrivateInfo";
            this.Text = "개인정보처리";
            base.FormClosed += new FormClosedEventHandler(this.FrmPrivateInfo_FormClosed);
            base.Load += new EventHandler(this.FrmPrivateInfo_Load);
            base.Shown += new EventHandler(this.FrmPrivateInfo_Shown);
            this.bar1.EndInit();
            this.bar2.EndInit();
            base.ResumeLayout(false);
        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            // Resizes the embedded HWP window to match panel1 whenever the panel changes size.
            clsWin.reSize2(this.hwp1, this.panel1);
        }
    }
}
