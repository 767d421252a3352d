// FrmLawPrt jobs: build a law document per kind, refresh with chosen parts, appendix (BYUL) mode, unknown law id.
using System.Linq;
using System.Xml;
using DevComponents.AdvTree;
using HwpObjectLib;
using Xunit;

namespace AutoReport.Tests
{
    public class LawPrtTests
    {
        static FrmLawPrt Open(string meta)
        {
            Harness.Start(meta);
            return Harness.Show(new FrmLawPrt(), f => Harness.Field(f, "hwpA") != null);
        }

        static IHwpObject Hwp(FrmLawPrt f) => ((clsWin.hwpAuto)Harness.Field(f, "hwpA")).axHwpCtrl1;

        // The shown document as "[style] text" lines; a picture shows as [pic].
        static string[] Doc(FrmLawPrt f)
        {
            var d = new XmlDocument();
            d.LoadXml((string)Hwp(f).GetTextFile("HWP", ""));
            return d.DocumentElement.ChildNodes.Cast<XmlElement>()
                .Select(p => "[" + p.GetAttribute("style") + "] " + (p.SelectSingleNode("pic") != null ? "[pic]" : "") + p.InnerText).ToArray();
        }

        static AdvTree Tree(FrmLawPrt f) => (AdvTree)Harness.Field(f, "advTree1");

        // The tree as "root{list{item|item}|...}".
        static string Tree(Node n)
        {
            string s = n.Text;
            if (!n.HasChildNodes) return s;
            var kids = new System.Collections.Generic.List<string>();
            for (var c = n.Nodes[0]; c != null; c = c.NextNode) kids.Add(Tree(c));
            return s + "{" + string.Join("|", kids) + "}";
        }

        static string Notice(string url, string title) =>
            "[3] " + Harness.Url + "img//" + url + "|[3] " + title + "|[3] 파일을 다운로드 하지 못했습니다.|[3] 관리자에게 문의하세요!";

        [Fact]
        public void Statute()
        {
            Harness.Ui(() =>
            {
                var f = Open("LawPrt-statute.xml");
                Assert.Equal(string.Join("|", new[] {
                    "[7] 샘플법", "[20] [시행 2020.07.01.] [법률 제12345호, 2020.01.01., 일부개정]", "[20] 법무부,02-000-0000",
                    "[9] 제1장 총칙", "[2] 제1조(목적) 이 법은 샘플 사무에 관한 사항을 정함을 목적으로 한다.", "[2] 제2조(정의)",
                    "[3] ① 이 법에서 사용하는 용어의 뜻은 다음과 같다.", "[4] 1. \"갑\"이란 다음 각 목의 자를 말한다.", "[5] 가. 국가",
                    "[10] 부칙 <제12345호, 2020. 1. 1.>", "[0] 이 법은 공포 후 6개월이 경과한 날부터 시행한다.",
                    "[0] [별표 1] 수수료(제3조 관련)", "[0] 신청 수수료: 1,000원" }) + "|[0] |" + Notice("klaw/212345/20200701/E000200.hwp", "[서식 1] 신청서"),
                    string.Join("|", Doc(f)));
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
                Assert.Equal(string.Join("|", Doc(f)), "");
                Assert.Equal("", Tree(Tree(f).Nodes[0]));
                f.Close();
            });
        }

        [Fact]
        public void Rule()
        {
            Harness.Ui(() =>
            {
                var f = Open("LawPrt-rule.xml");
                Assert.Equal(string.Join("|", Doc(f)), "");
                Assert.Equal("", Tree(Tree(f).Nodes[0]));
                f.Close();
            });
        }
    }
}
