// FrmLawPrt jobs: build a law document per kind, refresh with chosen parts, tree navigation, appendix (BYUL) mode, unknown law id.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using DevComponents.AdvTree;
using HwpObjectLib;
using velvetixClass;
using Xunit;

namespace AutoReport.Tests
{
    public class LawPrtTests
    {
        /// <summary>
        /// Expected Doc output pieces for the statute sample. The refresh test expects the head
        /// followed by the rest, so StatuteArt1 must stay a piece of its own.
        /// </summary>
        const string StatuteHead = "[7] 샘플법|[20] [시행 2020.07.01.] [법률 제12345호, 2020.01.01., 일부개정]|[20] 법무부,02-000-0000|[9] 제1장 총칙|";
        const string StatuteArt1 = "[2] 제1조(목적) 이 법은 샘플 사무에 관한 사항을 정함을 목적으로 한다.|";
        const string StatuteRest = "[2] 제2조(정의)|[3] ① 이 법에서 사용하는 용어의 뜻은 다음과 같다.|[4] 1. \"갑\"이란 다음 각 목의 자를 말한다.|[5] 가. 국가|"
            + "[10] 부칙 <제12345호, 2020. 1. 1.>|[0] 이 법은 공포 후 6개월이 경과한 날부터 시행한다.";

        /// <summary>
        /// A given lawId replaces the LawId text in the loaded meta after Start and before the form
        /// reads it; the pattern keeps the following "&lt;" so the closing tag survives.
        /// </summary>
        static FrmLawPrt Open(string meta, string lawId = null)
        {
            Harness.Start(meta);
            if (lawId != null) clsDef.metaXml = Regex.Replace(clsDef.metaXml, "<LawId>[^<]*<", "<LawId>" + lawId + "<");
            return Harness.Show(new FrmLawPrt(), f => Harness.Field(f, "hwpA") != null);
        }

        static IHwpObject Hwp(FrmLawPrt f) => ((clsWin.hwpAuto)Harness.Field(f, "hwpA")).axHwpCtrl1;

        // The shown document as "[style] text" paragraphs joined by "|"; a picture shows as [pic].
        static string Doc(FrmLawPrt f)
        {
            var d = new XmlDocument();
            d.LoadXml((string)Hwp(f).GetTextFile("HWP", ""));
            // Each child element of the document root is one paragraph, labelled with its style
            // attribute.
            return string.Join("|", d.DocumentElement.ChildNodes.Cast<XmlElement>()
                .Select(p => "[" + p.GetAttribute("style") + "] " + (p.SelectSingleNode("pic") != null ? "[pic]" : "") + p.InnerText));
        }

        static AdvTree Tree(FrmLawPrt f) => (AdvTree)Harness.Field(f, "advTree1");

        // The tree as "root{list{item|item}|...}".
        static string Tree(Node n)
        {
            // A leaf prints its text; a node A with children B and C prints "A{B|C}".
            if (!n.HasChildNodes) return n.Text;
            var kids = new List<string>();
            for (var c = n.Nodes[0]; c != null; c = c.NextNode) kids.Add(Tree(c));
            return n.Text + "{" + string.Join("|", kids) + "}";
        }

        [Fact]
        public void Statute()
        {
            Harness.Ui(() =>
            {
                var f = Open("LawPrt-statute.xml");
                // The appendix link includes this run's server address, so the expected text is
                // built from Harness.Url.
                Assert.Equal(StatuteHead + StatuteArt1 + StatuteRest + "|[0] [별표 1] 수수료(제3조 관련)|[0] 신청 수수료: 1,000원|[3] " + Harness.Url
                    + "img//klaw/212345/20200701/E000200.hwp|[3] [서식 1] 신청서|[3] 파일을 다운로드 하지 못했습니다.|[3] 관리자에게 문의하세요!", Doc(f));
                Assert.Equal("샘플법{조문목록{제1장 총칙|제1조(목적) 이 법은 샘플 사무에 관한 사항을 정함을 목적으로 한다.|제2조(정의)}"
                    + "|부칙목록{부칙 <제12345호, 2020. 1. 1.>\n이 법은 공포 후 6개월이 경과한 날부터 시행한다.}|별표목록{[별표 1] 수수료|[서식 1] 신청서}}",
                    Tree(Tree(f).Nodes[0]));
                f.Close();
            });
        }

        [Fact]
        public void Ordinance()
        {
            Harness.Ui(() =>
            {
                var f = Open("LawPrt-ordinance.xml");
                Assert.Equal("[7] 샘플시 조례|[20] [시행 2020.01.01.] [샘플시 조례 제123호, 2020.01.01., 일부개정]|[20] 총무과|[9] 제1장 총칙"
                    + "|[2] 제1조(목적) 이 조례는 샘플시의 사무를 정함을 목적으로 한다.|[2] 제2조(정의)|[3] ① 이 조례에서 사용하는 용어의 뜻은 다음과 같다."
                    + "|[4] 1. \"시설\"이란 다음 각 목의 것을 말한다.|[5] 가. 청사|[3] [pic]② 시설의 배치는 위 그림과 같다.|[10] 부칙 <제123호, 2020.1.1.>"
                    + "|[3] 이 조례는 공포한 날부터 시행한다.|[0] [별표 1] 서식(제2조 관련)|[0] 시설 배치 신청서", Doc(f));
                Assert.Equal("샘플시 조례{조문목록{제1장 총칙|제1조(목적)|제2조(정의)}|부칙목록{부칙 <제123호, 2020.1.1.>}|별표목록{[별표 1] 서식}}", Tree(Tree(f).Nodes[0]));
                f.Close();
            });
        }

        [Fact]
        public void OrdinanceRefreshPrintsEachAddendumOnce()
        {
            // This adds a second addendum before the appendix in a copy of the ordinance data
            // under a new id, written before the test runs on the UI thread.
            string law = Path.Combine(Harness.Site, "law");
            File.WriteAllText(Path.Combine(law, "2001235.xml"), File.ReadAllText(Path.Combine(law, "2001234.xml"))
                .Replace(" <별표>", " <부칙><부칙내용><![CDATA[부칙 <제130호, 2021.3.1.>\n이 조례는 2021년 4월 1일부터 시행한다.]]></부칙내용></부칙>\n <별표>"));
            Harness.Ui(() =>
            {
                var f = Open("LawPrt-ordinance.xml", "2001235");
                string built = Doc(f);
                Harness.Click(f, "buttonItem_refresh_Click");
                string rebuilt = Doc(f);
                f.Close();
                Assert.Contains("|[10] 부칙 <제123호, 2020.1.1.>|[3] 이 조례는 공포한 날부터 시행한다.|[10] 부칙 <제130호, 2021.3.1.>|[3] 이 조례는 2021년 4월 1일부터 시행한다.|", built);
                // After refresh the document must be identical, so neither addendum is printed
                // twice.
                Assert.Equal(built, rebuilt);
            });
        }

        // The document moves between editors through a temp file; when it cannot be saved, the source keeps its document.
        [Fact]
        public void FailedTempSaveKeepsTheSourceDocument()
        {
            Harness.Ui(() =>
            {
                Harness.Start("LawPrt-statute.xml");
                // Pointing the temp folder at a folder that does not exist makes the temp save
                // fail.
                clsMDef.TmpPath = Path.Combine(Harness.Work, "no-such-folder");
                IHwpObject source = clsWin.initHwp(0), target = clsWin.initHwp(0);
                source.SetTextFile("제1조(목적)", "TEXT", "");
                // Both transfer calls report failure instead of emptying the source.
                bool copied = source.copyHwp(target, true), inserted = source.insertHwpCtrlTo(target, true);
                string left = (string)source.GetTextFile("HWP", "");
                source.Quit();
                target.Quit();
                Assert.False(copied);
                Assert.False(inserted);
                Assert.Contains("제1조(목적)", left);
            });
        }

        [Fact]
        public void Rule()
        {
            Harness.Ui(() =>
            {
                var f = Open("LawPrt-rule.xml");
                Assert.Equal("[7] 샘플 고시|[20] [시행 2020.01.01.] [샘플부 고시 제2020-1호, 2020.01.01., 일부개정]|[20] 샘플과|[3] 제1장 총칙"
                    + "|[2] 제1조(목적) 이 고시는 샘플 기준을 정함을 목적으로 한다.|[2] 제2조(기준) ① 기준은 다음 각 호와 같다.|[4] 1. 별표 1의 기준"
                    + "|[10] 부칙 <제2020-1호, 2020.1.1.>|[3] 이 고시는 발령한 날부터 시행한다.|[0] [별표 1] 기준(제2조 관련)|[0] 기준표|[0] 첨부1|[0] 첨부 서식", Doc(f));
                Assert.Equal("샘플 고시{조문목록{제1장|제1조(목적)|제2조(기준)}|부칙목록{부칙 <제2020-1호, 2020.1.1.>}|별표목록{[별표 1] 기준|첨부1}}", Tree(Tree(f).Nodes[0]));
                f.Close();
            });
        }

        [Fact]
        public void RefreshLeavesOutUncheckedAndTreeNavigates()
        {
            Harness.Ui(() =>
            {
                var f = Open("LawPrt-statute.xml");
                var t = Tree(f);
                string tree = Tree(t.Nodes[0]);
                // Nodes[0].Nodes[0] is 조문목록, its first child is 제1장 and the next node is 제1조.
                t.Nodes[0].Nodes[0].Nodes[0].NextNode.Checked = false; // 제1조
                t.SelectedIndex = 7; // 별표목록, unchecked with its children as a click does
                t.SelectedNode.Checked = false;
                // Running the click handler makes the appendix node's children follow its
                // unchecked state.
                f.GetType().GetMethod("advTree1_NodeClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { t, new TreeNodeMouseEventArgs(t.SelectedNode) });
                Harness.Click(f, "buttonItem_refresh_Click");
                // After refresh 제1조 and all appendix paragraphs are gone, and the rest is
                // unchanged.
                Assert.Equal(StatuteHead + StatuteRest, Doc(f));
                // Refresh rebuilds only the document; the tree keeps every node.
                Assert.Equal(tree, Tree(t.Nodes[0]));
                // In order, index 0 is the root, 1 조문목록, 2 제1장, 3 제1조 and 4 제2조.
                t.SelectedIndex = 4; // 제2조(정의)
                int l, para, pos;
                Hwp(f).GetPos(out l, out para, out pos);
                // With 제1조 left out, the four head paragraphs take indexes 0 to 3, so 제2조 is
                // paragraph 4.
                Assert.Equal(4, para);
                f.Close();
            });
        }

        [Fact]
        public void Byul()
        {
            Harness.Ui(() =>
            {
                // In appendix mode the title names the law and the appendix, and the document
                // holds only that appendix.
                var f = Open("BYUL.xml");
                Assert.Equal("샘플법 [별표 1] 수수료", f.Text);
                Assert.Equal("[0] [별표 1] 수수료(제3조 관련)|[0] 신청 수수료: 1,000원", Doc(f));
                var panel = (System.Windows.Forms.Control)Harness.Field(f, "panel1"); // the editor follows the panel, resized after it was made
                Assert.Equal(panel.Size, panel.Controls.OfType<System.Windows.Forms.Form>().Single().Size);
                f.Close();
            });
        }

        [Fact]
        public void UnknownLawIdClosesWithNotice()
        {
            Harness.Ui(() =>
            {
                var f = Open("LawPrt-statute.xml", "999999");
                // The form closes itself once the id is not found, so the wait ends at disposal or
                // after five seconds.
                Assert.True(Harness.Pump(() => f.IsDisposed, 5000));
                // The closer records the notice text before closing the box.
                Assert.Equal(new[] { "법령 데이터를 읽어오지 못했습니다.\r관리자에게 문의하세요." }, Harness.Messages);
            });
        }
    }
}
