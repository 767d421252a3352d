/*
 * Shows a report document editor in a maximized form, with toolbar buttons to save to the server,
 * save to the PC and close. When the form is first shown, the editor is created inside panel1 and
 * opens the value of the HwpFileUrls entry read from the shared clsDef.metaXml text; an empty
 * entry leaves it blank. The server save writes the document to a temporary .hwp file under
 * clsMDef.TmpPath. It then hands that file to clsCommon.saveFileToServer together with the bookid,
 * statehistoryid and filecd entries from the same metaXml.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using velvetixClass;

namespace AutoReport
{
    public class FrmActiveHwp : Form
    {
        private Bar bar1;
        private ButtonItem buttonItem_saveToServer;
        private ButtonItem buttonItem_saveToPc;
        private ButtonItem buttonItem_close;
        private Panel panel1;
        private clsWin.hwpAuto hwp1;

        public FrmActiveHwp()
        {
            InitializeComponent();
        }

        private void FrmActiveHwp_Load(object sender, EventArgs e)
        {
            clsDef.WinTitle = Text;
        }

        private void FrmActiveHwp_Shown(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            hwp1 = clsWin.hwpAuto_make(panel1);
            string hwpFileUrls = clsMXml.GetValueFromXml(clsDef.metaXml, "HwpFileUrls", true);
            if (hwpFileUrls == string.Empty) return;
            if (!hwp1.axHwpCtrl1.OpenServerHwp(hwpFileUrls))
                clsMCommon.WMsg("파일을 다운로드 하지 못했습니다.\r" + hwpFileUrls, "파일다운로드 오류");
        }

        private void FrmActiveHwp_FormClosed(object sender, FormClosedEventArgs e)
        {
            clsMCommon.DisposeHwpCtrl(this);
        }

        private void buttonItem_saveToServer_Click(object sender, EventArgs e)
        {
            string file = Path.Combine(clsMDef.TmpPath, clsCommon.GetID() + ".hwp");
            string serverName = string.Empty;
            // With && the upload is attempted only after saveAs reports success, and a failure in
            // either step shows the same failure message.
            if (hwp1.axHwpCtrl1.saveAs(file) && clsCommon.saveFileToServer(clsMXml.GetValueFromXml(clsDef.metaXml, "bookid", false),
                clsMXml.GetValueFromXml(clsDef.metaXml, "statehistoryid", false), clsMXml.GetValueFromXml(clsDef.metaXml, "filecd", false), file, ref serverName))
            {
                MessageBox.Show("파일 저장 완료", "저장완료");
            }
            else
            {
                MessageBox.Show("파일 저장 실패", "저장실패");
            }
        }

        private void buttonItem_saveToPc_Click(object sender, EventArgs e)
        {
            hwp1.axHwpCtrl1.saveFile("");
        }

        private void buttonItem_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            clsWin.reSize2(hwp1, panel1);
        }

        private void InitializeComponent()
        {
            bar1 = new Bar();
            buttonItem_saveToServer = new ButtonItem();
            buttonItem_saveToPc = new ButtonItem();
            buttonItem_close = new ButtonItem();
            panel1 = new Panel();
            bar1.BeginInit();
            SuspendLayout();

            bar1.AntiAlias = true;
            bar1.Dock = DockStyle.Top;
            bar1.Font = new Font("맑은 고딕", 9F);
            bar1.Items.AddRange(new BaseItem[] { buttonItem_saveToServer, buttonItem_saveToPc, buttonItem_close });
            bar1.Location = new Point(0, 0);
            bar1.Name = "bar1";
            bar1.Size = new Size(929, 27);
            bar1.Stretch = true;
            bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            bar1.TabIndex = 1;
            bar1.TabStop = false;
            bar1.Text = "bar1";
            buttonItem_saveToServer.Name = "buttonItem_saveToServer";
            buttonItem_saveToServer.Text = "저장(서버)";
            buttonItem_saveToServer.Click += new EventHandler(buttonItem_saveToServer_Click);
            buttonItem_saveToPc.Name = "buttonItem_saveToPc";
            buttonItem_saveToPc.Text = "저장(PC)";
            buttonItem_saveToPc.Click += new EventHandler(buttonItem_saveToPc_Click);
            buttonItem_close.Name = "buttonItem_close";
            buttonItem_close.Text = "닫기";
            buttonItem_close.Click += new EventHandler(buttonItem_close_Click);

            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 27);
            panel1.Name = "panel1";
            panel1.Size = new Size(929, 423);
            panel1.TabIndex = 2;
            panel1.Resize += new EventHandler(panel1_Resize);

            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(929, 450);
            Controls.Add(panel1);
            Controls.Add(bar1);
            Name = "FrmActiveHwp";
            Text = "보고서 작성";
            FormClosed += new FormClosedEventHandler(FrmActiveHwp_FormClosed);
            Load += new EventHandler(FrmActiveHwp_Load);
            Shown += new EventHandler(FrmActiveHwp_Shown);
            bar1.EndInit();
            ResumeLayout(false);
        }
    }
}
