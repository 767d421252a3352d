// HWP editing helpers over the HWP automation API (caret, selection, scan, fields, styles, character shapes, personal-information masking).
using System;
using System.Text;
using System.Text.RegularExpressions;
using HwpObjectLib;
using Microsoft.VisualBasic;

namespace velvetixClass
{
    public static class clsExtMHwp
    {
        /// <summary>
        /// Start and end caret positions as list, paragraph and offset. SelectTextM and Scan use
        /// only the paragraph and offset pairs.
        /// </summary>
        public struct pos { public int slist, spara, spos, elist, epara, epos; }

        /// <summary>
        /// items alternate between name and value, so an odd count would index past the end.
        /// </summary>
        static bool Act(IHwpObject hwp, string name, params object[] items)
        {
            var act = (IDHwpAction)hwp.CreateAction(name);
            var set = (IDHwpParameterSet)act.CreateSet();
            for (int i = 0; i < items.Length; i += 2) set.SetItem((string)items[i], items[i + 1]);
            return act.Execute(set);
        }

        /// <summary>
        /// Appends text while GetText reports a state from 2 to 5. The first other value ends the
        /// loop and is left in state for the caller, such as 101 at the document end. ReleaseScan
        /// ends every scan that InitScan started.
        /// </summary>
        static string Scan(IHwpObject hwp, int range, pos p, ref int state)
        {
            var sb = new StringBuilder(); string t;
            hwp.InitScan(0, range, p.spara, p.spos, p.epara, p.epos);
            while ((state = hwp.GetText(out t)) >= 2 && state <= 5) sb.Append(t);
            hwp.ReleaseScan();
            return sb.ToString();
        }

        public static void MoveFirstPage(IHwpObject hwp) { hwp.MovePos(2); }
        public static void MoveLastPage(IHwpObject hwp) { hwp.MovePos(3); }

        /// <summary>
        /// Fills only the start or only the end half of p, so two calls around a caret move give a
        /// range.
        /// </summary>
        public static void GetPos(IHwpObject hwp, ref pos p, bool start)
        {
            int l, pa, po; hwp.GetPos(out l, out pa, out po);
            if (start) { p.slist = l; p.spara = pa; p.spos = po; } else { p.elist = l; p.epara = pa; p.epos = po; }
        }

        public static void SetPos(IHwpObject hwp, pos p, bool start)
        {
            if (start) hwp.SetPos(p.slist, p.spara, p.spos); else hwp.SetPos(p.elist, p.epara, p.epos);
        }

        public static void SelectTextM(IHwpObject hwp, pos p) { hwp.SelectText(p.spara, p.spos, p.epara, p.epos); }

        /// <summary>
        /// Selects p first and then scans that range, so the returned state tells the caller
        /// whether the end was reached.
        /// </summary>
        public static string GetSelectedText(IHwpObject hwp, pos p, ref int state)
        {
            SelectTextM(hwp, p);
            return Scan(hwp, 0x11, p, ref state);
        }

        public static pos GetSelectedPos(this IHwpObject hwp)
        {
            var p = new pos();
            hwp.GetSelectedPos(out p.slist, out p.spara, out p.spos, out p.elist, out p.epara, out p.epos);
            return p;
        }

        public static void SelectedTextColor(this IHwpObject hwp, int color, pos p)
        {
            SelectTextM(hwp, p);
            Act(hwp, "CharShape", "TextColor", color);
        }

        public static void CharShapeStrikeOut(this IHwpObject hwp, bool on) { Act(hwp, "CharShape", "StrikeOutType", on ? 1 : 0); }
        public static void CharShapeUnderLine(this IHwpObject hwp, bool on) { Act(hwp, "CharShape", "UnderlineType", on ? 1 : 0); }

        /// <summary>
        /// The same face, type and height go to both the Hangul and the Latin fonts.
        /// </summary>
        public static void CharShape(this IHwpObject hwp, string face, int height, int fontType = 1)
        {
            Act(hwp, "CharShape", "FaceNameHangul", face, "FaceNameLatin", face, "FontTypeHangul", fontType, "FontTypeLatin", fontType, "Height", height);
        }

        public static bool MoveToFieldExM(IHwpObject hwp, string field, bool text, bool start, bool select)
        {
            return hwp.MoveToField(field, text, start, select);
        }

        public static void InsertFieldTemplate(IHwpObject hwp, string name, string direction, string help, int type, bool editable)
        {
            Act(hwp, "InsertFieldTemplate", "TemplateName", name, "TemplateDirection", direction, "TemplateHelp", help, "TemplateType", type, "Editable", editable);
        }

        /// <summary>
        /// The next control is taken before the current one is deleted, so the walk goes on from a
        /// link read while c was still in the document.
        /// </summary>
        public static void DeleteCtrlM(IHwpObject hwp, string ctrlId)
        {
            for (var c = hwp.HeadCtrl; c != null; )
            {
                var next = c.Next;
                if (c.CtrlID == ctrlId) hwp.DeleteCtrl(c);
                c = next;
            }
        }

        /// <summary>
        /// The caret is recorded before and after the insert, and that span is selected, styled and
        /// then cleared with Cancel. A negative style skips all of this.
        /// </summary>
        public static void InsertText(IHwpObject hwp, string text, int style = -1)
        {
            var p = new pos();
            GetPos(hwp, ref p, true);
            Act(hwp, "InsertText", "Text", text);
            if (style < 0) return;
            GetPos(hwp, ref p, false);
            SelectTextM(hwp, p);
            StyleEx(hwp, style);
            hwp.Run("Cancel");
        }

        public static void InsertFieldText(this IHwpObject hwp, string field, string text) { hwp.PutFieldText(field, text); }
        public static void InsertCellText(this IHwpObject hwp, string cell, string text) { hwp.PutFieldText(cell, text); }
        public static void BreakLine(IHwpObject hwp) { hwp.Run("BreakLine"); }
        public static void StyleEx(IHwpObject hwp, int style) { Act(hwp, "Style", "Apply", style); }

        /// <summary>
        /// The width comes from the default PageSetup set. For example, a paper width of 59528 with
        /// margins of 8504 on each side gives 42520 when paper is false.
        /// </summary>
        public static int getPageWidth(IHwpObject hwp, bool paper)
        {
            var act = (IDHwpAction)hwp.CreateAction("PageSetup");
            var set = (IDHwpParameterSet)act.CreateSet();
            act.GetDefault(set);
            var pd = (IDHwpParameterSet)set.Item("PageDef");
            int w = Convert.ToInt32(pd.Item("PaperWidth"));
            return paper ? w : w - Convert.ToInt32(pd.Item("LeftMargin")) - Convert.ToInt32(pd.Item("RightMargin"));
        }

        public static void tableResizeLeft(IHwpObject hwp, int width, int horzRelTo, int treatAsChar)
        {
            MoveFirstPage(hwp);
            Act(hwp, "TablePropertyDialog", "Width", width, "HorzRelTo", horzRelTo, "HorzAlign", 0, "TreatAsChar", treatAsChar);
        }

        /// <summary>
        /// FindRegExp is 0, so the find string is matched literally and every occurrence is
        /// replaced.
        /// </summary>
        public static void allReplaceString(IHwpObject hwp, string find, string replace)
        {
            Act(hwp, "AllReplace", "FindString", find, "ReplaceString", replace, "IgnoreMessage", 1, "Direction", 2, "FindRegExp", 0);
        }

        /// <summary>
        /// InputBox returns "" on Cancel or on an empty entry, and the &amp;&amp; then returns
        /// false without calling SetPrivateInfoPassword.
        /// </summary>
        public static bool SetPrivateInfoPasswordM(this IHwpObject hwp)
        {
            string pw = Interaction.InputBox("개인정보 보호 암호를 입력하세요.", "개인정보 보호", "");
            return pw != "" && hwp.SetPrivateInfoPassword(pw);
        }

        public static void PrivateInfoHwp(this IHwpObject hwp, string code)
        {
            int state = 0;
            // Scans the whole document into one string before any replacement, so the matches come
            // from the original text.
            string all = Scan(hwp, 0x77, new pos(), ref state);
            // Matches registration numbers (6-7 digits) and phone numbers starting with 0 (2-3,
            // 3-4, 4 digits). The lookarounds reject longer digit runs. Only digits become '*', so
            // 010-1234-5678 gives ***-****-****, and a repeated match finds nothing left to
            // replace.
            foreach (Match m in Regex.Matches(all, @"(?<!\d)(\d{6}-\d{7}|0\d{1,2}-\d{3,4}-\d{4})(?!\d)"))
                allReplaceString(hwp, m.Value, Regex.Replace(m.Value, @"\d", "*"));
        }

        public static void PrivateStrings(this IHwpObject hwp, string list)
        {
            // Blank parts are skipped, and each trimmed part becomes as many stars as it has
            // characters, so "010-1234-5678" becomes 13 stars.
            foreach (var s in list.Split(';'))
                if (s.Trim() != "") allReplaceString(hwp, s.Trim(), new string('*', s.Trim().Length));
        }
    }
}
