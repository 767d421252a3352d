/*
 * Downloads each HWP document listed in the meta XML's HwpFileUrls nodes, converts each one to PDF
 * through an HWP automation object, and sends the PDFs to the address in the PdfSaveJsp node. When
 * "highpass" is "1", each PDF is uploaded as soon as it is saved. Otherwise all PDFs go out
 * together after the loop in one multipart request along with the meta XML. Start runs from the
 * Shown handler, which reports the result in a message box and then closes the form. Closing the
 * form runs the FormClosed handler, which releases the HWP control.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using velvetixClass;
using System.Xml;
using System.IO;
using System.Drawing;
using HwpObjectLib;

namespace AutoReport
{
    public class FrmToPdf : Form
    {
        private PanelEx panelEx1;
        private System.ComponentModel.IContainer components = null;

        public FrmToPdf()
        {
            InitializeComponent();
        }

        private void FrmToPdf_Load(object sender, EventArgs e)
        {
            clsDef.WinTitle = Text;
        }

        private void FrmToPdf_Shown(object sender, EventArgs e)
        {
            // Start runs here rather than in Load so the form is already visible while the
            // conversion blocks the UI thread.
            if (Start())
            {
                MessageBox.Show("변환이 완료되었습니다.");
            }
            else
            {
                MessageBox.Show("변환이 실패하였습니다.\r관리자에게 문의하세요!");
            }
            // MessageBox.Show is modal, so the form closes only after the user dismisses the
            // result message.
            Close();
        }

        private void FrmToPdf_FormClosed(object sender, FormClosedEventArgs e)
        {
            clsMCommon.DisposeHwpCtrl(this);
        }

        private bool Start()
        {
            // Only the exact value "1" selects per-file upload; any other value keeps the batch
            // send after the loop.
            bool directUpload = false;
            if (clsMXml.GetValueFromXml(clsDef.metaXml, "highpass", false) == "1")
            {
                directUpload = true;
            }

            // ok stays false on every early return, and in direct mode it becomes true after the
            // first converted file.
            bool ok = false;
            // This call is outside the try, so an exception thrown here is not caught by this
            // method's handler.
            IHwpObject hwpCtrl = clsWin.initHwp(0);
            try
            {
                clsMXml.doc_root xRoot = new clsMXml.doc_root(clsDef.metaXml);

                string xPath = "descendant::PdfSaveJsp";
                string pdfSaveJsp = string.Empty;
                XmlNode xNode = xRoot.root.SelectSingleNode(xPath);
                if (xNode != null)
                    pdfSaveJsp = xNode.InnerText;
                // A missing node and an empty node both stop the method before any download.
                if (pdfSaveJsp == string.Empty)
                {
                    MessageBox.Show("PdfSaveJsp 내용이 없습니다.");
                    return ok;
                }

                xPath = "descendant::HwpFileUrls";
                XmlNodeList xList = xRoot.root.SelectNodes(xPath);
                if ((xList == null) || (xList.Count == 0))
                {
                    MessageBox.Show("변환할 hwp파일 목록이 없습니다.");
                    return ok;
                }

                // n is both the per-document folder index and the count of converted files,
                // because any failure returns at once and leaves no gaps.
                string[] pdfFiles = new string[xList.Count];
                int n = 0;
                foreach (XmlNode xnd in xList)
                {
                    // The file name is the last '/'-separated segment of the URL; an empty URL or
                    // one ending in '/' gives an empty name, so the download target is the
                    // document's own folder. Each document gets its own folder under the temp
                    // folder, so two URLs ending in the same name do not overwrite each other.
                    string[] partUrl = xnd.InnerText.Trim().Split('/');
                    Array.Reverse(partUrl);
                    string hwpFile = Path.Combine(clsMDef.TmpPath, n.ToString(), partUrl[0]);
                    Directory.CreateDirectory(Path.GetDirectoryName(hwpFile));
                    if (clsMCommon.FileDownLoadToPc(xnd.InnerText, hwpFile, false))
                    {
                        // Only the trailing extension is swapped, so "a.hwp.hwp" becomes "a.hwp.pdf".
                        string pdfFile = Path.ChangeExtension(hwpFile, ".pdf");
                        if (hwpCtrl.open(hwpFile))
                        {
                            if (hwpCtrl.saveAs(pdfFile))
                            {
                                pdfFiles[n] = pdfFile;
                                n += 1;
                                if (directUpload)
                                {
                                    // A failed upload is reported, but the loop still moves on to
                                    // the next document and ok is set anyway.
                                    try
                                    {
                                        clsMCommon.FileUpload(pdfSaveJsp, pdfFile);
                                    }
                                    catch
                                    {
                                        MessageBox.Show($"{pdfFile}\r파일 업로드 실패");
                                    }
                                    ok = true;
                                }
                            }
                            else
                            {
                                MessageBox.Show($"파일변환 실패\r{pdfFile}");
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show($"파일 OPEN 실패\r{hwpFile}");
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show($"파일 다운로드 실패\r{hwpFile}");
                        return false;
                    }
                }
                // This is reached only after every listed document has been downloaded, opened and
                // saved.
                hwpCtrl.Clear("1");

                if (!directUpload)
                {
                    string msg = string.Empty;
                    // ok takes the result of sending all the PDF paths together with the meta XML
                    // under the field name "metaXml".
                    ok = clsMCommon.SaveFilesByMultiPart(pdfSaveJsp, pdfFiles, "metaXml", clsDef.metaXml, ref msg);
                }
            }
            catch (Exception ex)
            {
                // ok keeps whatever value it had when the exception was thrown.
                clsMCommon.WMsg(ex);
            }
            return ok;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one docked panel with a progress message, and ControlBox is false, so the form
        /// has no close button and closes only from the Shown handler.
        /// </summary>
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
            Name = "FrmToPdf";
            Text = "파일변환";
            FormClosed += new FormClosedEventHandler(FrmToPdf_FormClosed);
            Load += new EventHandler(FrmToPdf_Load);
            Shown += new EventHandler(FrmToPdf_Shown);
            ResumeLayout(false);
        }
    }
}
