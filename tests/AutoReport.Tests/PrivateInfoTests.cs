/*
 * Drives the personal-information form and the report editor on the UI thread through Harness, and
 * checks what each one stores. Each test starts from a named meta file and shows the form. It then
 * calls the form's event handlers by name and reads the saved files and the list of messages
 * shown. Password installs a dialog handler before the masking handler runs, so the form's
 * password prompt is answered without a user.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using velvetixClass;
using Xunit;

namespace AutoReport.Tests
{
    public class PrivateInfoTests
    {
        // Answers the password prompt of 보호처리 with the password, or cancels it when null.
        static void Password(string pw) => Harness.Dialog = f =>
        {
            // Only a form with a TextBox counts as the password prompt; returning false leaves any
            // other dialog unanswered by this handler.
            var box = f.Controls.OfType<TextBox>().FirstOrDefault();
            if (box == null) return false;
            // With null the box stays empty and Cancel is pressed, and InputBox then returns "",
            // so SetPrivateInfoPasswordM returns false without setting a password.
            if (pw != null) box.Text = pw;
            f.Controls.OfType<Button>().First(b => b.Text == (pw != null ? "OK" : "Cancel")).PerformClick();
            return true;
        };

        /// <summary>
        /// Reads the whole text of the form's hwp1 control in HWP format, so two reads can be
        /// compared as strings.
        /// </summary>
        static string Doc(Form f) => (string)((clsWin.hwpAuto)Harness.Field(f, "hwp1")).axHwpCtrl1.GetTextFile("HWP", "");

        [Fact]
        public void ProtectMasksTypedStringsAndRegistrationNumberAndSavesToServer()
        {
            Harness.Ui(() =>
            {
                Harness.Start("PrivateInfo-write.xml");
                var f = Harness.Show(new FrmPrivateInfo());
                Harness.Click(f, "buttonItem_refresh_Click");
                ((TextBoxItem)Harness.Field(f, "textBoxItem1")).Text = " 홍길동;010-1234-5678 ";
                Password("pw1234");
                Harness.Click(f, "buttonItem_boho_Click");
                Harness.Click(f, "buttonItem_saveToServer_Click");
                f.Close();
                string saved = File.ReadAllText(Harness.Saved("privateinfo.hwp"));
                // The '<' right after the stars shows that the masked text ends there in the saved
                // markup, with nothing left of the original.
                Assert.Contains("성명: ***<", saved);
                // The fixture's registration number matches \d{6}-\d{7}, and PrivateInfoHwp turns
                // every digit into '*' but keeps the hyphen.
                Assert.Contains("주민등록번호: ******-*******<", saved);
                Assert.Contains("연락처: ***-****-****<", saved);
                // Exactly one message is expected, so an extra warning or error dialog would fail
                // the test.
                Assert.Equal(new[] { "파일 저장 완료" }, Harness.Messages);
            });
        }

        [Fact]
        public void CancelledPasswordLeavesDocumentUnchanged()
        {
            Harness.Ui(() =>
            {
                Harness.Start("PrivateInfo.xml");
                var f = Harness.Show(new FrmPrivateInfo());
                string before = Doc(f);
                ((TextBoxItem)Harness.Field(f, "textBoxItem1")).Text = "홍길동";
                Password(null);
                Harness.Click(f, "buttonItem_boho_Click");
                string after = Doc(f);
                f.Close();
                // The fixture must hold an unmasked registration number; otherwise an unchanged
                // document would prove nothing about the cancel.
                Assert.Contains("900101-1234567", before);
                Assert.Equal(before, after);
            });
        }

        [Fact]
        public void ReportEditorSavesUnderServerFileNameFromRuleFile()
        {
            Harness.Ui(() =>
            {
                Harness.Start("AutoReport.xml");
                var f = Harness.Show(new FrmActiveHwp());
                // The temp files are listed before the save, so the new ones can be picked out
                // afterwards by difference.
                var before = Directory.GetFiles(clsMDef.TmpPath);
                Harness.Click(f, "buttonItem_saveToServer_Click");
                var made = Directory.GetFiles(clsMDef.TmpPath).Except(before).ToArray();
                f.Close();
                Assert.Contains("업무 보고서", File.ReadAllText(Harness.Saved("R1001.hwp")));
                Assert.Equal("2001", File.ReadAllText(Harness.Saved("statehistoryid.txt")));
                Assert.Equal(new[] { "파일 저장 완료" }, Harness.Messages);
                Assert.NotEmpty(made);
                foreach (string m in made) File.Open(m, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose(); // the upload let go of it
            });
        }

        // The ID server answers with an empty body and the rule file has no row for the book: nothing may be stored.
        [Fact]
        public void ReportEditorWithoutAnIdSavesNothing()
        {
            Harness.Ui(() =>
            {
                Harness.Start("AutoReport.xml");
                var f = Harness.Show(new FrmActiveHwp());
                // An empty file on the test site stands in for the ID service reply, and the URL
                // is swapped in the loaded config text.
                File.WriteAllText(Path.Combine(Harness.Site, "files", "empty.txt"), "");
                clsDef.configXml = clsDef.configXml.Replace(Harness.Url + "id", Harness.Url + "files/empty.txt");
                clsDef.metaXml = clsDef.metaXml.Replace("<bookid>1001<", "<bookid>1002<");
                // The saved path of a dummy name gives the folder the site stores uploads in, so
                // its listing can be compared.
                string dir = Path.GetDirectoryName(Harness.Saved("x"));
                Directory.CreateDirectory(dir);
                var before = Directory.GetFiles(dir);
                Harness.Click(f, "buttonItem_saveToServer_Click");
                var after = Directory.GetFiles(dir);
                f.Close();
                Assert.Equal(new[] { "파일 저장 실패" }, Harness.Messages);
                // An identical listing means the upload stored no file at all.
                Assert.Equal(before, after);
            });
        }
    }
}
