/*
 * Tests FrmfileUpdate, which downloads the document named in a meta sample, fills it and saves it
 * back as hwp, pdf and meta. The server file the window removes is rewritten from its startup
 * content before every test. ClearSaved empties the three expected outputs first, so checks on the
 * saved folder only see this test's save.
 */
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace AutoReport.Tests
{
    public class FileUpdateTests
    {
        // The window deletes its document on the server after the download, so each test puts it back.
        static readonly string DocPath = Path.Combine(Harness.Site, "files", "contract.hwp");
        /// <summary>
        /// Read once when the class is first used, before any test has removed the file.
        /// </summary>
        static readonly string Original = File.ReadAllText(DocPath);

        static FrmfileUpdate Open(string meta)
        {
            File.WriteAllText(DocPath, Original);
            Harness.Start(meta);
            // The window is ready once its editor field is set.
            return Harness.Show(new FrmfileUpdate(), f => Harness.Field(f, "hwpA") != null);
        }

        static string Doc(Form f) => (string)((clsWin.hwpAuto)Harness.Field(f, "hwpA")).axHwpCtrl1.GetTextFile("HWP", "");

        /// <summary>
        /// File.Delete does nothing for a missing file, so this works on a fresh folder.
        /// </summary>
        static void ClearSaved()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Harness.Saved("x")));
            foreach (var n in new[] { "contract.hwp", "contract.pdf", "metaXml.txt" }) File.Delete(Harness.Saved(n));
        }

        [Fact]
        public void OpensServerDocumentAndFillsFieldsCellsAndStoredParam()
        {
            Harness.Ui(() =>
            {
                var f = Open("fileUpdate.xml");
                string doc = Doc(f);
                f.Close();
                Assert.Equal("용역계약서 수정", f.Text);
                Assert.Contains("<field name=\"title\">청사 시설관리 용역</field>", doc);
                Assert.Contains("<field name=\"amount\">금 일억원정\n(부가가치세 포함)</field>", doc);
                Assert.Contains("<field name=\"party\">주식회사 한빛건설</field>", doc);
                // The server copy is gone after the window downloads it.
                Assert.False(File.Exists(DocPath));
            });
        }

        [Fact]
        public void SaveToServerAsksNameAndSendsHwpPdfAndRenamedMeta()
        {
            Harness.Ui(() =>
            {
                var f = Open("fileUpdate.xml");
                ClearSaved();
                // Answers the name dialog with a fixed name and OK, so the save can go through.
                Harness.Dialog = d =>
                {
                    var n = d as FrmFileName;
                    if (n == null || !n.Visible) return false;
                    ((TextBox)Harness.Field(n, "textBox1")).Text = "용역계약서_최종";
                    Harness.Click(n, "button_ok_Click");
                    return true;
                };
                Harness.Click(f, "buttonItem_saveToServer_Click");
                f.Close();
                Assert.Equal(new[] { "파일 저장 완료" }, Harness.Messages);
                Assert.Contains("<field name=\"title\">청사 시설관리 용역</field>", File.ReadAllText(Harness.Saved("contract.hwp")));
                Assert.Contains("계약명: 청사 시설관리 용역", File.ReadAllText(Harness.Saved("contract.pdf")));
                // The name typed into the dialog replaces the file name in the saved meta.
                Assert.Contains("<HwpFileName><![CDATA[용역계약서_최종]]></HwpFileName>", File.ReadAllText(Harness.Saved("metaXml.txt")));
            });
        }

        [Fact]
        public void WithPdfYnNSavesOnlyHwpAndLabelsDownload()
        {
            Harness.Ui(() =>
            {
                // With this sample the save writes only the hwp file, and the PC button is
                // labelled 다운로드.
                var f = Open("FrmAutoFill.xml");
                ClearSaved();
                Harness.Click(f, "buttonItem_saveToServer_Click");
                f.Close();
                Assert.Equal("다운로드", ((ButtonItem)Harness.Field(f, "buttonItem_saveToPc")).Text);
                Assert.Contains("전산장비 유지보수 용역", File.ReadAllText(Harness.Saved("contract.hwp")));
                Assert.False(File.Exists(Harness.Saved("contract.pdf")));
            });
        }

        [Fact]
        public void FormattingButtonsSetAndClearShapesOfSelection()
        {
            Harness.Ui(() =>
            {
                var f = Open("fileUpdate.xml");
                var hwp = ((clsWin.hwpAuto)Harness.Field(f, "hwpA")).axHwpCtrl1;
                // Selects the same range before each handler, so every format is applied to the
                // same word, and returns the document after the last one.
                string Apply(params string[] handlers)
                {
                    foreach (var h in handlers) { hwp.SelectText(4, 6, 4, 9); Harness.Click(f, h); }
                    return Doc(f);
                }
                string on = Apply("labelItem_blue_Click", "buttonItem_글꼴굵게_Click", "buttonItem_삭선_Click", "buttonItem_밑줄_Click");
                string off = Apply("labelItem_black_Click", "buttonItem_보통_Click", "buttonItem_삭선제거_Click", "buttonItem_밑줄제거_Click");
                f.Close();
                // All four shapes show on the one run of text after the set buttons.
                Assert.Contains("<cs TextColor=\"16711680\" Bold=\"1\" StrikeOutType=\"1\" UnderlineType=\"1\">성실히</cs>", on);
                // The clear buttons put every attribute back to zero on the same run.
                Assert.Contains("<cs TextColor=\"0\" Bold=\"0\" StrikeOutType=\"0\" UnderlineType=\"0\">성실히</cs>", off);
            });
        }

        [Fact]
        public void MissingServerDocumentWarnsAndCloses()
        {
            Harness.Ui(() =>
            {
                // Without the server file the window must warn and close itself while it is being
                // shown.
                File.Delete(DocPath);
                Harness.Start("fileUpdate.xml");
                // Pumping stops once the form disposes itself instead of waiting for an editor.
                var f = Harness.Show(new FrmfileUpdate(), x => x.IsDisposed);
                Assert.True(f.IsDisposed);
                Assert.Single(Harness.Messages);
                Assert.StartsWith("파일을 다운로드 하지 못했습니다.", Harness.Messages[0]);
            });
        }
    }
}
