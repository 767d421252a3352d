/*
 * Converts downloaded HTML files to .hwp files and uploads them together, showing a waiting panel
 * meanwhile. On Shown, Start runs, a message box reports its result and the form closes itself.
 * Start takes the upload target from the HwpSaveJsp element and the file URLs from every
 * HtmlFileUrls element of clsDef.metaXml. It downloads each file, opens it in the object from
 * clsWin.initHwp and saves it as .hwp beside the download. Finally it passes all .hwp paths with
 * metaXml to clsMCommon.SaveFilesByMultiPart.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using HwpObjectLib;
using velvetixClass;

namespace AutoReport
{
    public class FrmHtmlToHwp : Form
    {
        private PanelEx panelEx1;

        public FrmHtmlToHwp()
        {
            InitializeComponent();
        }

        private void FrmHtmlToHwp_Load(object sender, EventArgs e)
        {
            clsDef.WinTitle = Text;
        }

        private void FrmHtmlToHwp_Shown(object sender, EventArgs e)
        {
            if (Start())
            {
                MessageBox.Show("변환이 완료되었습니다.");
            }
            else
            {
                MessageBox.Show("변환이 실패하였습니다.\r관리자에게 문의하세요!");
            }
            Close();
        }

        private void FrmHtmlToHwp_FormClosed(object sender, FormClosedEventArgs e)
        {
            clsMCommon.DisposeHwpCtrl(this);
        }

        private bool Start()
        {
            bool ok = false;
            IHwpObject hwpCtrl = clsWin.initHwp(0);
            try
            {
                clsMXml.doc_root xRoot = new clsMXml.doc_root(clsDef.metaXml);
                string hwpSaveJsp = string.Empty;
                // The descendant axis finds HwpSaveJsp at any depth; a missing element and an
                // empty one both stop with a message.
                XmlNode xNode = xRoot.root.SelectSingleNode("descendant::HwpSaveJsp");
                if (xNode != null)
                    hwpSaveJsp = xNode.InnerText;
                if (hwpSaveJsp == string.Empty)
                {
                    MessageBox.Show("HwpSaveJsp 내용이 없습니다.");
                    return ok;
                }

                XmlNodeList xList = xRoot.root.SelectNodes("descendant::HtmlFileUrls");
                if ((xList == null) || (xList.Count == 0))
                {
                    MessageBox.Show("변환할 html파일 목록이 없습니다.");
                    return ok;
                }

                string[] hwpFiles = new string[xList.Count];
                int n = 0;
                foreach (XmlNode xnd in xList)
                {
                    // Reversing the '/' split puts the last URL segment first, and it becomes the
                    // local name. For example, the third URL (n = 2) ending in /docs/report.html
                    // is saved as TmpPath\2\report.html, and its numbered folder keeps same-named
                    // files apart.
                    string[] partUrl = xnd.InnerText.Trim().Split('/');
                    Array.Reverse(partUrl);
                    string htmlFile = Path.Combine(clsMDef.TmpPath, n.ToString(), partUrl[0]);
                    Directory.CreateDirectory(Path.GetDirectoryName(htmlFile));
                    if (!clsMCommon.FileDownLoadToPc(xnd.InnerText, htmlFile, false))
                    {
                        MessageBox.Show($"파일 다운로드 실패\r{htmlFile}");
                        // Any failed step ends Start with false at once, so nothing is uploaded.
                        return false;
                    }
                    if (!hwpCtrl.open(htmlFile))
                    {
                        MessageBox.Show($"파일 OPEN 실패\r{htmlFile}");
                        return false;
                    }
                    string hwpFile = Path.ChangeExtension(htmlFile, ".hwp");
                    if (!hwpCtrl.saveAs(hwpFile))
                    {
                        MessageBox.Show($"파일변환 실패\r{hwpFile}");
                        return false;
                    }
                    hwpFiles[n] = hwpFile;
                    n += 1;
                }
                hwpCtrl.Clear("1");

                string msg = string.Empty;
                ok = clsMCommon.SaveFilesByMultiPart(hwpSaveJsp, hwpFiles, "metaXml", clsDef.metaXml, ref msg);
            }
            catch (Exception ex)
            {
                // Exceptions are shown through clsMCommon.WMsg, and Start then returns false,
                // since ok is only set by the final upload call.
                clsMCommon.WMsg(ex);
            }
            return ok;
        }

        private void InitializeComponent()
        {
            panelEx1 = new PanelEx();
            SuspendLayout();

            panelEx1.CanvasColor = SystemColors.Control;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Dock = DockStyle.Fill;
            panelEx1.Location = new Point(0, 0);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new Size(275, 45);
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 1;
            panelEx1.Text = "파일변환 중입니다.";

            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(275, 45);
            ControlBox = false;
            Controls.Add(panelEx1);
            Name = "FrmHtmlToHwp";
            Text = "파일변환";
            FormClosed += new FormClosedEventHandler(FrmHtmlToHwp_FormClosed);
            Load += new EventHandler(FrmHtmlToHwp_Load);
            Shown += new EventHandler(FrmHtmlToHwp_Shown);
            ResumeLayout(false);
        }
    }
}
