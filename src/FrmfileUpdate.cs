/*
 * Loads a document named in the shared meta XML (clsDef.metaXml) into an editor control hosted in
 * panelEx1, lets the user format it, and saves it back to the server or to the PC. Load only sets
 * the title and toolbar text. Shown downloads the file, creates hwpA, reads the save settings from
 * the meta XML and fills the document from its autoCell entries. Every toolbar handler then works
 * on hwpA.axHwpCtrl1, which is assigned only in Shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using velvetixClass;

namespace AutoReport
{
    public partial class FrmfileUpdate : Form
    {
        clsWin.hwpAuto hwpA;
        /// <summary>
        /// Filled from meta XML values in Shown and read by the save handlers.
        /// </summary>
        private string _HwpFileName = string.Empty;
        private string _needFileName = string.Empty;
        private string _pdfYN = string.Empty;
        private string _fileName = string.Empty;
        private string _saveurl = string.Empty;
        private string _write = string.Empty;

        public FrmfileUpdate()
        {
            InitializeComponent();
        }

        private void FrmfileUpdate_Load(object sender, EventArgs e)
        {
            this.Text = clsDef.pgname;
            clsDef.WinTitle = this.Text;
            // The open button is hidden at runtime, so buttonItem_pc파일열기_Click is not reachable
            // through it.
            buttonItem_pc파일열기.Visible = false;

            // The PC save button gets a different caption only when the meta XML contains this
            // marker text.
            if (clsDef.metaXml.Contains("law.belrelia"))
            {
                buttonItem_saveToPc.Text = "다운로드";
            }
            else
            {
                buttonItem_saveToPc.Text = "저장(PC)";
            }
        }

        private void FrmfileUpdate_Shown(object sender, EventArgs e)
        {
            try
            {
                var sqlitedownfile = clsMXml.GetValueFromXml(clsDef.metaXml, "tb_lm_alldown", false);

                // The tb_lm_alldown value is swapped in place within clsDef.metaXml, so every
                // later GetValueFromXml call reads the substituted text.
                if (sqlitedownfile != string.Empty)
                {
                    clsDef.metaXml = clsDef.metaXml.Replace(sqlitedownfile, clsCommon.Get_TB_LM_ALLDOWN_Value(sqlitedownfile));
                }

                var hwpFileUrls = clsMXml.GetValueFromXml(clsDef.metaXml, "HwpFileUrls", true);

                // Reversing the '/' segments puts the last one first, so "a/b/report.hwp" yields
                // "report.hwp". That name is used later for deletion and for the server save.
                var filenameArray = hwpFileUrls.Split('/');
                Array.Reverse(filenameArray);
                _fileName = filenameArray[0];

                var localFileName = clsMCommon.FileDownLoadToPc(hwpFileUrls, true);

                #region << if (localFileName == string.Empty) << 파일다운로드 실패했을때 -->>

                // An empty name means the download failed. The return is needed because Close does
                // not end this method, and nothing below should run without a local file.
                if (localFileName == string.Empty)
                {
                    clsMCommon.WMsg("파일을 다운로드 하지 못했습니다.\r" + hwpFileUrls, "파일다운로드 오류");
                    Close();
                    return;
                }

                #endregion << if (localFileName == string.Empty) << 파일다운로드 실패했을때 <<--

                WindowState = FormWindowState.Maximized;

                // hwpA is created only after a successful download, inside panelEx1.
                this.hwpA = clsWin.hwpAuto_make(this.panelEx1);

                var DeleteUrl = clsMXml.GetValueFromXml(clsDef.metaXml, "DeleteUrl", false);
                clsCommon.deleteFile(DeleteUrl, _fileName);

                _saveurl = clsMXml.GetValueFromXml(clsDef.metaXml, "PdfSaveJsp", true);
                _pdfYN = clsMXml.GetValueFromXml(clsDef.metaXml, "pdfYN", false);
                _HwpFileName = clsMXml.GetValueFromXml(clsDef.metaXml, "HwpFileName", false);
                _needFileName = clsMXml.GetValueFromXml(clsDef.metaXml, "needFileName", false);

                hwpA.axHwpCtrl1.Open(localFileName);
                clsExtMHwp.MoveFirstPage(hwpA.axHwpCtrl1);


                #region == 자동기록 ==
                TopMost = true;
                velvetixClass.clsMXml.doc_root r = new velvetixClass.clsMXml.doc_root(clsDef.metaXml);
                TopMost = false;

                // This builds "descendant::autoCell", which selects autoCell elements at any depth
                // under the root.
                var ss = string.Format("{0}{1}", @"descendant::", @"autoCell");
                var s = r.root.SelectNodes(ss);

                foreach (XmlNode n in s)
                {
                    var cname = clsExtMXml.GetAttVal(n, "cname", "");
                    var c = clsExtMXml.GetAttVal(n, "c", "");
                    // Normalizing to "\n" first, then to "\r\n", turns both "\r\n" and a lone "\n"
                    // into "\r\n" without doubling. For example, "a\r\nb\nc" becomes
                    // "a\r\nb\r\nc".
                    var v = n.InnerText.Replace("\r\n", "\n").Replace("\n", "\r\n");

                    // "@@" in the text also becomes a line break.
                    v = v.Replace("@@", "\r\n");

                    // Only c="Y" targets a table cell. A missing attribute defaults to "", so it
                    // goes to the field route.
                    if (c == "Y")
                    {
                        hwpA.axHwpCtrl1.InsertCellText(cname, v);
                    }
                    else
                    {
                        hwpA.axHwpCtrl1.InsertFieldText(cname, v);
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Any failure in the setup is only reported, and the form stays open.
                clsMCommon.WMsg(ex);
            }
        }

        private void FrmfileUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        //hwp 저장
        private void buttonItem_saveToPc_Click(object sender, EventArgs e)
        {
            // The file name comes from the HwpFileName meta value with improper file-name
            // characters removed, plus ".hwp".
            hwpA.axHwpCtrl1.saveFile(_HwpFileName.removeImproperFileName() + ".hwp");
        }

        //서버 저장 (pdf 포함 가능)
        private void buttonItem_saveToServer_Click(object sender, EventArgs e)
        {
            var url = _saveurl;


            #region << 결재번호 마지막에 파일명변경 Y 일때 파일명 나타날수 있게-->>
            // The dialog opens prefilled with the current name. If it is cancelled, the original
            // name is kept.
            if (_needFileName == "Y")
            {
                FrmFileName frmFileName = new FrmFileName();
                frmFileName.fileName = _HwpFileName;
                string changeFileName = _HwpFileName;
                if (frmFileName.ShowDialog() == DialogResult.OK)
                {
                    changeFileName = frmFileName.fileName;
                }


                // Only clsDef.metaXml is rewritten. _HwpFileName and the _fileName passed to the
                // save calls below stay unchanged.
                if (changeFileName != _HwpFileName)
                {
                    clsDef.metaXml = clsXml.updateElem(clsDef.metaXml, "HwpFileName", changeFileName, true);
                }
                
            }
            #endregion
            var isSave = false;

            // Only an exact "N" skips the PDF. Any other pdfYN value, including empty, goes
            // through SaveToServerWithPdf.
            if (_pdfYN == "N")
            {
                isSave = hwpA.axHwpCtrl1.SaveToServer(url, _fileName);
            }
            else
            {
                isSave = hwpA.axHwpCtrl1.SaveToServerWithPdf(url, _fileName);
            }

            if (isSave)
            {
                MessageBox.Show("파일 저장 완료", "저장완료");
            }
            else
            {
                MessageBox.Show("파일 저장 실패", "저장실패");
            }
        }

        //닫기
        private void buttonItem_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        //메타 xml 태그 확인
        private void buttonItem_metaxml_Click(object sender, EventArgs e)
        {
            var frm = new FrmMetaXml();
            frm.ShowDialog();
        }

        //hwp 파일 열기
        private void buttonItem_pc파일열기_Click(object sender, EventArgs e)
        {
            hwpA.axHwpCtrl1.openFile("");
        }

        private void SetColor(int NColor)
        {
            // The colour is applied to the current selection, so the selection position is read
            // first and passed along with the colour value.
            var p = hwpA.axHwpCtrl1.GetSelectedPos();
            hwpA.axHwpCtrl1.SelectedTextColor(NColor, p);
        }

        private void labelItem_blue_Click(object sender, EventArgs e)
        {
            // Each colour label passes its own fixed integer to SetColor. The Yellow, brown and
            // green labels are hidden in the designer.
            SetColor(0xFF0000);
        }

        private void labelItem_red_Click(object sender, EventArgs e)
        {
            SetColor(0x0000FF);
        }

        private void labelItem_Yellow_Click(object sender, EventArgs e)
        {
            SetColor(0x1598C3);
        }

        private void labelItem_brown_Click(object sender, EventArgs e)
        {
            SetColor(0x000066);
        }

        private void labelItem_green_Click(object sender, EventArgs e)
        {
            SetColor(0x006633);
        }

        private void labelItem_black_Click(object sender, EventArgs e)
        {
            SetColor(0x000000);
        }

        //굵게
        private void buttonItem_글꼴굵게_Click(object sender, EventArgs e)
        {
            hwpA.axHwpCtrl1.CharShapeBold(true);
        }

        //보통
        private void buttonItem_보통_Click(object sender, EventArgs e)
        {
            hwpA.axHwpCtrl1.CharShapeBold(false);
        }

        //삭선
        private void buttonItem_삭선_Click(object sender, EventArgs e)
        {
            hwpA.axHwpCtrl1.CharShapeStrikeOut(true);
            // Unlike the bold handlers, the strike-out and underline handlers run the "Cancel"
            // action after changing the character shape.
            hwpA.axHwpCtrl1.Run("Cancel");
        }

        //선제거
        private void buttonItem_삭선제거_Click(object sender, EventArgs e)
        {
            hwpA.axHwpCtrl1.CharShapeStrikeOut(false);
            hwpA.axHwpCtrl1.Run("Cancel");
        }

        //밑줄
        private void buttonItem_밑줄_Click(object sender, EventArgs e)
        {
            hwpA.axHwpCtrl1.CharShapeUnderLine(true);
            hwpA.axHwpCtrl1.Run("Cancel");
        }

        //줄제거
        private void buttonItem_밑줄제거_Click(object sender, EventArgs e)
        {
            hwpA.axHwpCtrl1.CharShapeUnderLine(false);
            hwpA.axHwpCtrl1.Run("Cancel");
        }

        private void buttonItem_문단모양_Click(object sender, EventArgs e)
        {
            // Runs the editor's paragraph-shape action by name. The font button below does the
            // same with "CharShape".
            hwpA.axHwpCtrl1.Run("ParagraphShape");
        }

        private void buttonItem_글꼴_Click(object sender, EventArgs e)
        {
            hwpA.axHwpCtrl1.Run("CharShape");
        }

        //hwp 파일 리사이즈.
        private void panelEx1_Resize(object sender, EventArgs e)
        {
            // The editor inside hwpA is refitted to the panel whenever the panel's size changes.
            clsWin.reSize2(hwpA, panelEx1);
        }
    }
}
