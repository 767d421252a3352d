// Tests of the batch conversions FrmToPdf (HWP to PDF) and FrmHtmlToHwp (HTML to HWP) and their upload to the server.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using velvetixClass;
using Xunit;

namespace AutoReport.Tests
{
    public class ConvertTests
    {
        // Runs the job as Program.Main does: InitProgram, then the form, which converts on Shown and closes itself.
        static void Run(string meta, Func<Form> make, params string[] saved)
        {
            // Any saved file left by an earlier run is deleted first, so the existence checks
            // below only see what this run produced.
            foreach (string n in saved) if (File.Exists(Harness.Saved(n))) File.Delete(Harness.Saved(n));
            Harness.Ui(() =>
            {
                Harness.Start(meta);
                Form f = Harness.Show(make(), x => x.IsDisposed);
                // This fails the test if the form was still open when Show returned, which means
                // it never reached the point where it closes itself.
                Assert.True(f.IsDisposed);
            });
        }

        static string Text(string name) => File.ReadAllText(Harness.Saved(name));

        [Theory]
        [InlineData("ToPdf.xml", true)]
        [InlineData("ToPdf-highpass.xml", false)]
        public void ToPdfConvertsAndUploadsEachDocument(string meta, bool withMeta)
        {
            Run(meta, () => new FrmToPdf(), "topdf-a.pdf", "topdf-b.pdf", "metaXml.txt");
            Assert.Equal(new[] { "변환이 완료되었습니다." }, Harness.Messages);
            Assert.Contains("갑과 을은 다음과 같이 근로계약을 체결한다.", Text("topdf-a.pdf"));
            Assert.Contains("임대인과 임차인은 아래 부동산에 관하여 계약한다.", Text("topdf-b.pdf"));
            Assert.DoesNotContain("<p", Text("topdf-a.pdf"));
            // For ToPdf.xml, withMeta is true, so metaXml.txt must exist and name the ToPdf
            // sub-job. For ToPdf-highpass.xml it is false, so the test passes only if that file is
            // missing or lacks the tag.
            Assert.Equal(withMeta, File.Exists(Harness.Saved("metaXml.txt")) && Text("metaXml.txt").Contains("<SubJob>ToPdf</SubJob>"));
        }

        [Fact]
        public void HtmlToHwpConvertsAndUploadsWithMeta()
        {
            Run("FrmHtmlToHwp.xml", () => new FrmHtmlToHwp(), "html-a.hwp", "html-b.hwp", "metaXml.txt");
            Assert.Equal(new[] { "변환이 완료되었습니다." }, Harness.Messages);
            Assert.Matches("^\uFEFF?<hwp><p[^>]*>위임장</p>.*본인은 아래 사람에게 권한을 위임합니다.", Text("html-a.hwp"));
            Assert.Contains("위 사실이 틀림없음을 확인합니다.", Text("html-b.hwp"));
            Assert.Contains("<SubJob>FrmHtmlToHwp</SubJob>", Text("metaXml.txt"));
        }

        [Fact]
        public void SameFileNameInTwoFoldersConvertsBothDocuments()
        {
            // This builds a copy of topdf-b.hwp named topdf-a.hwp in files/b, and a meta file that
            // points there, so the two documents in the batch share one file name.
            string meta = Path.Combine(Harness.Site, "meta"), dir = Path.Combine(Harness.Site, "files", "b");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Harness.Site, "files", "topdf-b.hwp"), Path.Combine(dir, "topdf-a.hwp"), true);
            File.WriteAllText(Path.Combine(meta, "ToPdf-same.xml"), File.ReadAllText(Path.Combine(meta, "ToPdf.xml")).Replace("files/topdf-b.hwp", "files/b/topdf-a.hwp"));
            // No saved names are passed, so nothing is cleared beforehand; the checks below read
            // the temp folder instead.
            Run("ToPdf-same.xml", () => new FrmToPdf());
            // Both outputs are named topdf-a.pdf, so the whole temp tree is searched. Finding both
            // texts shows that neither document overwrote the other.
            var pdfs = Directory.GetFiles(clsMDef.TmpPath, "topdf-a.pdf", SearchOption.AllDirectories).Select(File.ReadAllText).ToArray();
            Assert.Equal(new[] { "변환이 완료되었습니다." }, Harness.Messages);
            Assert.Contains(pdfs, p => p.Contains("갑과 을은 다음과 같이 근로계약을 체결한다."));
            Assert.Contains(pdfs, p => p.Contains("임대인과 임차인은 아래 부동산에 관하여 계약한다."));
        }

        [Fact]
        public void MissingDocumentAbortsTheBatch()
        {
            string meta = Path.Combine(Harness.Site, "meta");
            // The second document is renamed to a file that does not exist on the server, so only
            // its download can fail.
            File.WriteAllText(Path.Combine(meta, "ToPdf-missing.xml"), File.ReadAllText(Path.Combine(meta, "ToPdf.xml")).Replace("topdf-b.hwp", "nofile.hwp"));
            Run("ToPdf-missing.xml", () => new FrmToPdf(), "topdf-a.pdf");
            // The run must show exactly two messages: the download error naming the missing file,
            // then the general failure notice.
            Assert.Equal(2, Harness.Messages.Count);
            Assert.StartsWith("파일 다운로드 실패\r", Harness.Messages[0]);
            Assert.EndsWith("nofile.hwp", Harness.Messages[0]);
            Assert.Equal("변환이 실패하였습니다.\r관리자에게 문의하세요!", Harness.Messages[1]);
            // Run cleared topdf-a.pdf beforehand, so its absence shows that the first document,
            // which does exist, was not saved either.
            Assert.False(File.Exists(Harness.Saved("topdf-a.pdf")));
        }
    }
}
