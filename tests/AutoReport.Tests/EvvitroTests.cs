/*
 * Exercises the contract and general advice windows through FrmEvvitroLaw, from a meta XML sample
 * to what lands in its two editors, tree, buttons and the saved folder. Each test runs on the
 * harness UI thread, starts the program with a sample under the site's meta folder and shows the
 * form until its title carries the version. It then drives private handlers and fields by
 * reflection and reads the editors through their HWP text export. Modal dialogs are answered by
 * setting Harness.Dialog to Yes, Name or SaveAs before the click that opens them. Values are
 * captured before f.Close() and asserted afterwards, so a failed assert cannot leave the window
 * open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using HwpObjectLib;
using Xunit;

namespace AutoReport.Tests
{
    public class EvvitroTests
    {
        /// <summary>
        /// Harness.Start copies the named sample into the drive folder and runs InitProgram, so the
        /// form reads that meta when it is shown.
        /// </summary>
        static FrmEvvitroLaw Open(string meta)
        {
            Harness.Start(meta);
            // Both the contract title and the general title end in "(ver 5.0)", so this one wait
            // serves every sample; Show returns early if the form disposes itself.
            return Harness.Show(new FrmEvvitroLaw(), f => f.Text.Contains("ver 5.0"));
        }

        /// <summary>
        /// The editors are private fields holding clsWin.hwpAuto, and each one's axHwpCtrl1 is the
        /// object that takes the text calls.
        /// </summary>
        static IHwpObject Hwp(Form f, string name) => ((clsWin.hwpAuto)Harness.Field(f, name)).axHwpCtrl1;
        /// <summary>
        /// The "HWP" export is markup that carries the field and cs elements the asserts search
        /// for.
        /// </summary>
        static string Doc(Form f, string name) => (string)Hwp(f, name).GetTextFile("HWP", "");
        /// <summary>
        /// Each &lt;/p&gt; becomes \r before the tags are stripped, so paragraphs stay apart; for
        /// example "&lt;p&gt;a&amp;amp;b&lt;/p&gt;&lt;p&gt;c&lt;/p&gt;" gives "a&amp;b\rc\r".
        /// </summary>
        static string Plain(string xml) => WebUtility.HtmlDecode(Regex.Replace(xml.Replace("</p>", "\r"), "<[^>]+>", ""));
        static AdvTree Tree(Form f, string name) => (AdvTree)Harness.Field(f, name);

        /// <summary>
        /// Walks a node's direct children through NextNode, starting at the first child, and yields
        /// nothing for a leaf.
        /// </summary>
        static IEnumerable<Node> Kids(Node n)
        {
            for (var k = n.HasChildNodes ? n.Nodes[0] : null; k != null; k = k.NextNode) yield return k;
        }

        /// <summary>
        /// Only a visible message box is answered with Yes. Returning true makes the harness closer
        /// skip it, so a confirmation never lands in Harness.Messages.
        /// </summary>
        static bool Yes(Form d)
        {
            if (!d.Visible || d.GetType().Name != "MessageBoxForm") return false;
            d.DialogResult = DialogResult.Yes;
            return true;
        }

        // Answers the name dialog: OK with the name, Cancel when it is null.
        static Func<Form, bool> Name(string name) => d =>
        {
            // Any form other than a visible FrmFileName is left to the closer by returning false.
            var n = d as FrmFileName;
            if (n == null || !n.Visible) return false;
            if (name == null) n.DialogResult = DialogResult.Cancel;
            else { ((TextBox)Harness.Field(n, "textBox1")).Text = name; Harness.Click(n, "button_ok_Click"); }
            return true;
        };

        // Answers the SaveFileDialog (Mono's dialog form) with a path.
        static Func<Form, bool> SaveAs(string path) => d =>
        {
            // The save dialog is found by its form type name, and its private owner field holds
            // the FileDialog whose controls are filled here.
            if (!d.Visible || d.GetType().Name != "DialogForm") return false;
            var fd = d.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
            // The file name box and the save button are private fields of FileDialog, so they are
            // read by name from the owner object.
            Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fd);
            ((ComboBox)field("fileNameComboBox")).Text = path;
            ((Button)field("openSaveButton")).PerformClick();
            return true;
        };

        [Fact]
        public void ContractAdviceOpensWithFilledFieldsAndArticleTree()
        {
            Harness.Ui(() =>
            {
                var f = Open("FrmEvvitroLaw.xml");
                var tree = Tree(f, "advTree1");
                var root = tree.Nodes[0];
                tree.SelectedIndex = 3; // 제3조【대금의 지급】, the contract's fifth paragraph
                int list, para, pos;
                // The caret position after the selection shows which paragraph of the contract the
                // tree node jumped to.
                Hwp(f, "hwp1").GetPos(out list, out para, out pos);
                tree.SelectedIndex = 0;
                root.Checked = false; // the children follow on the click
                // The handler is invoked directly with the root as the clicked node, because
                // setting Checked alone does not run it.
                f.GetType().GetMethod("advTree1_NodeClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { tree, new TreeNodeMouseEventArgs(root) });
                string opinion = Doc(f, "hwp2");
                f.Close();
                Assert.Equal("계약자문 의견(ver 5.0)", f.Text);
                Assert.Equal("계약서 조문", root.Text);
                Assert.Equal(new[] { "제1조(목적)", "제2조(계약기간)", "제3조【대금의 지급】", "제4조[계약의 해지]" }, Kids(root).Select(n => n.Text));
                // The paragraph index counts from zero, so 4 is the fifth paragraph.
                Assert.Equal(4, para);
                Assert.DoesNotContain(Kids(root), n => n.Checked);
                // These field values come from the meta sample and show the opinion form was
                // filled on opening.
                Assert.Contains("<field name=\"date\">2026-12-13</field>", opinion);
                Assert.Contains("<field name=\"dept\">회계과</field>", opinion);
                Assert.Contains("<field name=\"title\">청사 시설관리 용역계약 검토</field>", opinion);
                Assert.Contains("<field name=\"adddoc\">시설관리 용역계약서(안).hwp\n 과업지시서.pdf\n 산출내역서.xlsx</field>", opinion);
                Assert.Contains("<field name=\"sasil\">갑은 2027년도 청사 시설관리 용역을 ㈜한빛시설과 계약하려 한다.\n계약금액은 연 3억 6천만원이다.</field>", opinion);
            });
        }

        [Fact]
        public void CopyingCheckedArticlesReplacesTheReviewPartOfTheOpinion()
        {
            Harness.Ui(() =>
            {
                var f = Open("FrmEvvitroLaw.xml");
                Tree(f, "advTree1").Nodes[0].Nodes[1].Checked = false; // 제2조 is left out
                // The copy asks for confirmation, and Yes answers it without leaving a message
                // behind.
                Harness.Dialog = Yes;
                string cwd = Environment.CurrentDirectory;
                Environment.CurrentDirectory = Harness.Work; // the copy writes 1.hwp, 2.hwp ... to the current folder
                Harness.Click(f, "buttonItem_moveMokcha_Click");
                Harness.Click(f, "buttonItem_moveMokcha_Click"); // a second copy replaces the first
                // The working folder is restored at once, so later tests do not write into the
                // work folder.
                Environment.CurrentDirectory = cwd;
                string xml = Doc(f, "hwp2"), text = Plain(xml);
                f.Close();
                // The heading "2. 조문별 검토의견\r" is 12 characters long, so a is the first character
                // after it, and b is where the end marker begins.
                int a = text.IndexOf("2. 조문별 검토의견\r") + 12, b = text.IndexOf("(조문별 검토 끝)");
                string review = text.Substring(a, b - a); // the part between the js and je fields
                // Each checked article is followed by "\r\n(검토의견)\r\r", and 제2조 is absent. Text
                // from the first copy showing up twice here would fail the equality.
                Assert.Equal("\r제1조(목적) 이 계약은 갑의 청사 시설관리 용역(이하 \"용역\"이라 한다)의 수행에 필요한 사항을 정함을 목적으로 한다.\r\n(검토의견)\r\r"
                    + "제3조【대금의 지급】 ① 갑은 매월 용역 수행 결과를 확인한 후 대금을 지급한다.\r② 을은 대금 청구 시 용역 수행 내역서를 첨부하여야 한다.\r\n(검토의견)\r\r"
                    + "제4조[계약의 해지] 갑은 을이 계약을 위반한 경우 서면으로 통지하고 계약을 해지할 수 있다.\r② 해지로 인한 손해는 을이 부담한다.\r\n(검토의견)\r\r", review);
                // The copied article keeps its font face and size in the opinion's markup.
                Assert.Contains("<cs FaceNameHangul=\"함초롬바탕\" Height=\"1200\">제1조(목적)", xml);
            });
        }

        [Fact]
        public void GeneralAdviceShowsEachAttachmentInItsPlace()
        {
            Harness.Ui(() =>
            {
                // The general sample also opens in FrmEvvitroLaw, and the title it then gets is
                // checked below.
                var f = Open("FrmEvvitroConsult.xml");
                var tree = Tree(f, "advTree2");
                var panel1 = (Control)Harness.Field(f, "panel1");
                var web = (Control)Harness.Field(f, "webBrowser1");
                string first = Doc(f, "hwp1"), opinion = Doc(f, "hwp2");
                // The attachment editor is emptied so that the later read shows node 1 reloaded
                // the request document on selection.
                Hwp(f, "hwp1").Clear(1);
                tree.SelectedIndex = 2;
                // Child index 0 is the front of the z-order, so the browser is on top while the
                // PDF node is selected.
                bool pdfInFront = web.Parent.Controls.GetChildIndex(web) == 0;
                tree.SelectedIndex = 1;
                bool hwpInFront = panel1.Parent.Controls.GetChildIndex(panel1) == 0;
                string again = Doc(f, "hwp1");
                // Read before closing, it shows the copy-to-opinion button is hidden for general
                // advice.
                bool copyShown = ((ButtonItem)Harness.Field(f, "buttonItem_moveMokcha")).Visible;
                f.Close();
                Assert.Equal("일반자문 의견(ver 5.0)", f.Text);
                Assert.Equal(new[] { "자문 요청서", "주차장 조례", "감면 현황" }, Kids(tree.Nodes[0]).Select(n => n.Text));
                Assert.Contains("청사 주차장 사용료 감면 대상에 장애인 보호자 차량", first);
                Assert.Contains("일반자문 의견서", opinion);
                Assert.True(pdfInFront);
                Assert.True(hwpInFront);
                Assert.Contains("청사 주차장 사용료 감면 대상에 장애인 보호자 차량", again);
                Assert.False(copyShown);
            });
        }

        [Fact]
        public void GeneralAdviceWithoutOpinionHidesTheCopyButton()
        {
            Harness.Ui(() =>
            {
                string meta = Path.Combine(Harness.Site, "meta", "FrmEvvitroConsult-noview.xml");
                // This writes a copy of the general sample with its viewfile element removed; "."
                // does not match a newline, so only a one-line element is dropped. Writing it
                // under the site's meta folder lets Harness.Start find it by name.
                File.WriteAllText(meta, Regex.Replace(File.ReadAllText(Path.Combine(Harness.Site, "meta", "FrmEvvitroConsult.xml")), "<viewfile>.*</viewfile>", ""));
                var f = Open("FrmEvvitroConsult-noview.xml");
                bool copyShown = ((ButtonItem)Harness.Field(f, "buttonItem_moveMokcha")).Visible;
                f.Close();
                Assert.False(copyShown);
            });
        }

        // Each contract has its own tab, tree and editor; the editors share one panel.
        [Fact]
        public void SeveralContractsShowTheChosenTabsContract()
        {
            Harness.Ui(() =>
            {
                var f = Open("FrmEvvitroLaw-multi.xml");
                var panel = ((SplitContainer)Harness.Field(f, "splitContainer2")).Panel1;
                // Takes the first visible editor host in the shared panel and the first line of
                // its inner control's text.
                Func<string> shown = () => panel.Controls.Cast<Control>().First(c => c.Visible).Controls[0].Text.Split('\r')[0]; // the topmost one
                string first = shown();
                ((SuperTabControl)Harness.Field(f, "superTabControl1")).SelectedTabIndex = 1;
                string second = shown();
                f.Close();
                Assert.Equal("청사 시설관리 용역계약서", first);
                Assert.Equal("사무용품 구매계약서", second);
            });
        }

        [Fact]
        public void SaveToServerAsksNameAndSendsOpinionAndMetaXml()
        {
            Harness.Ui(() =>
            {
                var f = Open("FrmEvvitroLaw.xml");
                // Saved("x") is only used to get the server's saved folder; the PC copy goes under
                // the work folder.
                string dir = Path.GetDirectoryName(Harness.Saved("x")), pc = Path.Combine(Harness.Work, "opinion-pc.hwp");
                Directory.CreateDirectory(dir);
                var before = Directory.GetFiles(dir);
                // Cancelling the name dialog must send nothing, which is checked by comparing file
                // counts.
                Harness.Dialog = Name(null);
                Harness.Click(f, "buttonItem_saveToServer_Click_1");
                bool cancelled = Directory.GetFiles(dir).Length == before.Length;
                Harness.Dialog = Name("시설관리 검토의견");
                Harness.Click(f, "buttonItem_saveToServer_Click_1");
                // Only hwp files that appear after the second click count, so older saves in the
                // folder do not matter.
                var added = Directory.GetFiles(dir, "*.hwp").Except(before).ToArray();
                Harness.Dialog = SaveAs(pc);
                Harness.Click(f, "buttonItem_saveToPc_Click_1");
                string opinion = Doc(f, "hwp2");
                f.Close();
                Assert.True(cancelled);
                // The single message comes from the named save. The cancel and the PC save must
                // not show any box, since SaveAs answers only the file dialog.
                Assert.Equal(new[] { "파일 저장 완료" }, Harness.Messages);
                Assert.Contains("<field name=\"title\">청사 시설관리 용역계약 검토</field>", File.ReadAllText(added.Single()));
                // The meta sent alongside records the name typed into the dialog.
                string meta = File.ReadAllText(Harness.Saved("metaXml.txt"));
                Assert.Contains("<viewfilename><![CDATA[시설관리 검토의견]]></viewfilename>", meta);
                Assert.Contains("<field name=\"title\">청사 시설관리 용역계약 검토</field>", File.ReadAllText(pc));
                Assert.Contains("<field name=\"title\">청사 시설관리 용역계약 검토</field>", opinion);
            });
        }

        [Fact]
        public void ContractTheServerDoesNotHaveLeavesNoArticleTreeButOpensTheOpinion()
        {
            Harness.Ui(() =>
            {
                string meta = Path.Combine(Harness.Site, "meta", "FrmEvvitroLaw-missing.xml");
                // A copy of the contract sample that points at a file the server does not have.
                File.WriteAllText(meta, File.ReadAllText(Path.Combine(Harness.Site, "meta", "FrmEvvitroLaw.xml")).Replace("service-contract.hwp", "missing.hwp"));
                var f = Open("FrmEvvitroLaw-missing.xml");
                string contract = Plain(Doc(f, "hwp1")), opinion = Doc(f, "hwp2");
                f.Close();
                // The tree keeps its designer text, so no article tree was built, while the
                // opinion still opens with its fields filled.
                Assert.Equal("node1", Tree(f, "advTree1").Nodes[0].Text);
                Assert.Equal("", contract.Trim());
                Assert.Contains("<field name=\"date\">2026-12-13</field>", opinion);
            });
        }
    }
}
