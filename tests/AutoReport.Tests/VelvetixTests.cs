// The maker's library rules the jobs rest on: XML lookups, failed downloads, the multipart save, the scan end, Decrypt.
using System.Collections.Generic;
using System.IO;
using velvetixClass;
using Xunit;

namespace AutoReport.Tests
{
    public class VelvetixTests
    {
        [Fact]
        public void XmlLookupsGivePresentCdataAndEmptyForAbsent()
        {
            // The CDATA section carries '&' and '<' unescaped, which plain element text could not.
            string meta = "<root><SubJob>LawPrt</SubJob><LawXmlconfigurl><![CDATA[http://h/c.jsp?a=1&b=<2>]]></LawXmlconfigurl></root>";
            Assert.Equal("LawPrt", clsMXml.GetValueFromXml(meta, "SubJob", false));
            // InnerText unwraps the CDATA section, so the raw URL comes back.
            Assert.Equal("http://h/c.jsp?a=1&b=<2>", clsMXml.GetValueFromXml(meta, "LawXmlconfigurl", true));
            Assert.Equal("", clsMXml.GetValueFromXml(meta, "jspConfig", false));
            // "config" is not XML, so parsing throws and the catch returns "".
            Assert.Equal("", clsMXml.GetValueFromXml("config", "SubJob"));
            string config = File.ReadAllText(Path.Combine(Harness.Site, "config.xml"));
            Assert.Equal("LOCAL", clsMXml.GetConfig(config, "SITE"));
            // A key absent from the config gives "", the same as an absent meta tag.
            Assert.Equal("", clsMXml.GetConfig(config, "PdfSaveJsp"));
        }

        [Fact]
        public void FailedDownloadGivesEmptyAndKeepsNoFile()
        {
            clsMDef.TmpPath = Path.Combine(Harness.Work, "tmp");
            Directory.CreateDirectory(clsMDef.TmpPath);
            // The file count is taken first, so the last assertion proves that no failed download
            // left a file behind.
            int n = Directory.GetFiles(clsMDef.TmpPath).Length;
            string url = Harness.Url + "files/none.hwp";
            // Every download overload is tried against a missing file, and each one turns the
            // failure into "".
            Assert.Equal("", clsMCommon.FileDownLoadToString(url));
            Assert.Equal("", clsMCommon.FileDownLoadToPc(url));
            Assert.Equal("", clsMCommon.FileDownLoadToPc(url, true));
            Assert.Equal("", clsMCommon.FileDownLoadToPc(url, ".pdf"));
            Assert.Equal(n, Directory.GetFiles(clsMDef.TmpPath).Length);
        }

        [Fact]
        public void MultipartSaveSendsEveryFileAndTheField()
        {
            string a = Path.Combine(Harness.Work, "vt-a.hwp"), b = Path.Combine(Harness.Work, "vt-b.pdf"), res = null;
            File.WriteAllText(a, "<hwp><p>가</p></hwp>");
            File.WriteAllText(b, "pdf");
            // Both files go as parts named "file" and the meta text as the metaXml field, all in
            // one request.
            Assert.True(clsMCommon.SaveFilesByMultiPart(Harness.Url + "save", new[] { a, b }, "metaXml", "<root><x>1</x></root>", ref res));
            Assert.Equal("<hwp><p>가</p></hwp>", File.ReadAllText(Harness.Saved("vt-a.hwp")));
            Assert.Equal("pdf", File.ReadAllText(Harness.Saved("vt-b.pdf")));
            // The test site stores the text field under its name with a .txt extension.
            Assert.Equal("<root><x>1</x></root>", File.ReadAllText(Harness.Saved("metaXml.txt")));
        }

        // The paragraph loop of FrmLawPrt / FrmEvvitroLaw: it must end with state 101 once the range starts past the end.
        [Fact]
        public void GetSelectedTextEndsWith101AtDocumentEnd()
        {
            var seen = new List<string>();
            Harness.Ui(() =>
            {
                var hwp = clsWin.initHwp(0);
                hwp.SetTextFile("제1조(목적)\r\n부 칙", "TEXT", "");
                clsExtMHwp.MoveFirstPage(hwp);
                // The cap of five scans stops the loop if state 101 never comes.
                for (int state = 2; state != 101 && seen.Count < 5;)
                {
                    var p = new clsExtMHwp.pos();
                    clsExtMHwp.GetPos(hwp, ref p, true);
                    hwp.MovePos("10", "", "");
                    clsExtMHwp.GetPos(hwp, ref p, false);
                    seen.Add(clsExtMHwp.GetSelectedText(hwp, p, ref state));
                }
                hwp.Quit();
            });
            // Each scan yields one paragraph, the first with its line break. A third scan then
            // starts past the end and returns "" with state 101.
            Assert.Equal(new[] { "제1조(목적)\r\n", "부 칙", "" }, seen);
        }

        // Made outside the project: salt 0102030405060708, key/iv = MD5 x1000 of "secret"+salt, openssl enc -des-cbc -K key -iv iv -provider legacy -provider default, salt prepended, base64.
        [Fact]
        public void DecryptReadsOpensslPbeValue()
        {
            // The expected text is the plain config that the salted value decrypts to with
            // "secret".
            Assert.Equal("<config><ContID>http://127.0.0.1/id</ContID></config>",
                PBEWithMD5AndDES.Decrypt("AQIDKAULUrkq173dUzNmvn8fyvK984oIs1XIkv65pZweqoRPJU0Hl1BSV48ESk+BaaGlnac7uVP1TnrREV73yh==", "secret"));
        }
    }
}
