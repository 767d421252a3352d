// Stand-in for the HWP automation object: an in-memory document (paragraphs, styles, fields, character shapes, pictures) with a small window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace HwpObjectLib
{
    class Mark
    {
        public int S, E; public string Field, Pic; public Dictionary<string, string> Cs;
        public Mark Copy() { return new Mark { S = S, E = E, Field = Field, Pic = Pic, Cs = Cs }; }
    }

    class Para
    {
        public StringBuilder T = new StringBuilder(); public int Style; public List<Mark> M = new List<Mark>();
        public int Len { get { return T.Length; } }
        public Para Clone() { var p = new Para { Style = Style }; p.T.Append(T); p.M = M.Select(m => m.Copy()).ToList(); return p; }
        // after: empty fields at pos that lie after the caret
        bool After(Mark m, int pos, List<Mark> after) { return m.S > pos || (m.S == pos && (m.E > pos || (after != null && after.Contains(m)))); }
        public void Insert(int pos, Para src, List<Mark> after = null)
        {
            int n = src.Len, at = after == null ? -1 : M.FindIndex(after.Contains);
            foreach (var m in M) { if (After(m, pos, after)) { m.S += n; m.E += n; } else if (m.E > pos) m.E += n; }
            T.Insert(pos, src.T.ToString());
            foreach (var m in src.M) { m.S += pos; m.E += pos; }
            M.InsertRange(at < 0 ? M.Count : at, src.M);
        }
        public Para Split(int pos, List<Mark> after = null)
        {
            var r = new Para { Style = Style };
            r.T.Append(T.ToString(pos, Len - pos)); T.Length = pos;
            foreach (var m in M.ToList())
                if (After(m, pos, after)) { M.Remove(m); m.S -= pos; m.E -= pos; r.M.Add(m); }
                else if (m.E > pos) { if (m.Cs != null) r.M.Add(new Mark { E = m.E - pos, Cs = m.Cs }); m.E = pos; }
            return r;
        }
        public void Remove(int s, int e)
        {
            int n = e - s; if (n <= 0) return;
            T.Remove(s, n);
            M.RemoveAll(m => m.S >= s && m.E <= e && (m.E > m.S || (m.S > s && m.S < e)));
            Func<int, int> f = x => x <= s ? x : x >= e ? x - n : s;
            foreach (var m in M) { m.S = f(m.S); m.E = f(m.E); }
            M.RemoveAll(m => m.Field == null && m.S == m.E);
        }
    }

    class HwpParamSet : IDHwpParameterSet
    {
        public Dictionary<string, object> D = new Dictionary<string, object>();
        public void SetItem(string itemid, object value) { D[itemid] = value; }
        public object Item(string itemid) { object v; return D.TryGetValue(itemid, out v) ? v : null; }
        public string Str(string k) { return Convert.ToString(Item(k)); }
    }

    class HwpAction : IDHwpAction
    {
        public HwpObjectClass H; public string Name;
        public object CreateSet() { return new HwpParamSet(); }
        /// <summary>
        /// Only PageSetup gets defaults here, as fixed width and margin values in a nested PageDef
        /// set; the real GetDefault fills each action's set from the current document.
        /// </summary>
        public void GetDefault(object param)
        {
            if (Name != "PageSetup") return;
            var pd = new HwpParamSet();
            pd.SetItem("PaperWidth", 59528); pd.SetItem("LeftMargin", 8504); pd.SetItem("RightMargin", 8504);
            ((HwpParamSet)param).SetItem("PageDef", pd);
        }
        public bool Execute(object param) { return H.Exec(Name, (HwpParamSet)param); }
    }

    class HwpCtrl : IDHwpCtrlCode
    {
        public Para P; public Mark M; public HwpCtrl N;
        public string CtrlID { get { return M.Field != null ? "%clk" : "gso"; } }
        public IDHwpCtrlCode Next { get { return N; } }
    }

    /// <summary>
    /// The document window in this stub is a read-only plain-text box with one line per paragraph;
    /// the real object shows the formatted document.
    /// </summary>
    class HwpWindow : Form, IXHwpWindow
    {
        public long Id; public TextBox Box = new TextBox { Multiline = true, ReadOnly = true, BackColor = Color.White, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, HideSelection = false };
        public HwpWindow() { Size = new Size(800, 600); Controls.Add(Box); }
        int IXHwpWindow.Visible { set { Visible = value != 0; } }
        int IXHwpWindow.Width { set { Width = value; } }
        int IXHwpWindow.Height { set { Height = value; } }
        public uint WindowStyle { get; set; }
    }

    [Guid("2291CF00-64A1-4877-A9B4-68CFE89612D6")]
    public class HwpObjectClass : HwpObject, IXHwpWindows
    {
        delegate long FindFn(string caption);
        delegate void ParentFn(long child, long parent);
        delegate void MoveFn(long hwnd, int x, int y, int cx, int cy);
        [DllImport("user32.dll")] static extern void RegisterHwpWindowHandlers(FindFn f, ParentFn p, MoveFn m);
        static FindFn findFn; static ParentFn parentFn; static MoveFn moveFn;
        static List<HwpWindow> wins = new List<HwpWindow>();

        List<Para> P = new List<Para> { new Para() };
        int cp, cpos, sp, spos, ep, epos, acp = -1, acpos; bool sel;
        List<Mark> ac;
        Queue<KeyValuePair<int, string>> scan;
        HwpWindow win = new HwpWindow();

        public HwpObjectClass()
        {
            wins.Add(win);
            win.Box.MouseUp += (s, e) => FromBox(); win.Box.KeyUp += (s, e) => FromBox();
            if (findFn != null) return;
            findFn = c => { var w = wins.FirstOrDefault(x => x.Text == c); if (w == null) return 0; if (w.Id == 0) w.Id = w.Handle.ToInt64(); return w.Id; };
            parentFn = (c, p) =>
            {
                var w = wins.FirstOrDefault(x => x.Id == c && c != 0); var pc = Control.FromHandle((IntPtr)p);
                if (w == null || pc == null) return;
                w.TopLevel = false; w.FormBorderStyle = FormBorderStyle.None; w.Parent = pc; w.Show(); w.BringToFront();
            };
            moveFn = (h, x, y, cx, cy) => { var w = wins.FirstOrDefault(v => v.Id == h && h != 0); if (w != null) w.Bounds = new Rectangle(x, y, cx, cy); };
            try { RegisterHwpWindowHandlers(findFn, parentFn, moveFn); } catch (Exception) { }
        }

        /// <summary>
        /// Fixed version string in this stub; the real object reports the version of the installed
        /// program.
        /// </summary>
        public string Version { get { return "12.0.0.0"; } }
        public IXHwpWindows XHwpWindows { get { return this; } }
        public IXHwpWindow Active_XHwpWindow { get { return win; } }
        public void SetTitleName(string Title) { win.Text = Title + " - 한글"; }
        /// <summary>
        /// Always true here without loading anything; the real RegisterModule registers the named
        /// module and can fail.
        /// </summary>
        public bool RegisterModule(string ModuleType, object ModuleData) { return true; }
        public void SetMessageBoxMode(int Mode) { }
        public bool SetPrivateInfoPassword(string Password) { return !string.IsNullOrEmpty(Password); }
        public void Quit() { wins.Remove(win); win.Dispose(); }

        static List<Para> FromText(string s, string lineSep)
        {
            return Regex.Split(s ?? "", lineSep).Select(t => { var p = new Para(); p.T.Append(t); return p; }).ToList();
        }

        static List<Para> FromXml(string xml)
        {
            var d = new XmlDocument { PreserveWhitespace = true }; d.LoadXml(xml);
            var r = new List<Para>();
            foreach (XmlElement e in d.DocumentElement.ChildNodes.OfType<XmlElement>().Where(x => x.Name == "p"))
            {
                int st; var p = new Para { Style = int.TryParse(e.GetAttribute("style"), out st) ? st : 0 };
                ReadNodes(p, e); r.Add(p);
            }
            return r.Count > 0 ? r : new List<Para> { new Para() };
        }

        static void ReadNodes(Para p, XmlNode n)
        {
            foreach (XmlNode c in n.ChildNodes)
            {
                if (c is XmlCharacterData && !(c is XmlComment)) { p.T.Append(c.Value.Replace("\r", "")); continue; }
                var e = c as XmlElement; if (e == null) continue;
                var m = new Mark { S = p.Len };
                if (e.Name == "pic") { p.T.Append('\uFFFC'); m.Pic = e.GetAttribute("src"); }
                else
                {
                    if (e.Name == "field") m.Field = e.GetAttribute("name");
                    else if (e.Name == "cs") m.Cs = e.Attributes.Cast<XmlAttribute>().ToDictionary(a => a.Name, a => a.Value);
                    else continue;
                    ReadNodes(p, e);
                }
                m.E = p.Len; p.M.Add(m);
            }
        }

        static string X(string s) { return System.Security.SecurityElement.Escape(s); }

        static string ToXml(List<Para> ps)
        {
            var sb = new StringBuilder("<hwp>");
            foreach (var p in ps)
            {
                sb.Append("<p style=\"" + p.Style + "\">");
                var pts = p.M.SelectMany(m => new[] { m.S, m.E }).Concat(new[] { 0, p.Len }).Distinct().OrderBy(x => x).ToList();
                Mark f = null;
                for (int i = 0; i < pts.Count; i++)
                {
                    int x = pts[i];
                    if (f != null && f.E == x) { sb.Append("</field>"); f = null; }
                    foreach (var m in p.M.Where(m => m.Field != null && m.S == x && m.E == x)) sb.Append("<field name=\"" + X(m.Field) + "\"></field>");
                    if (f == null && (f = p.M.FirstOrDefault(m => m.Field != null && m.S == x && m.E > x)) != null) sb.Append("<field name=\"" + X(f.Field) + "\">");
                    if (i + 1 == pts.Count) break;
                    int y = pts[i + 1]; string t = X(p.T.ToString(x, y - x));
                    var pic = p.M.FirstOrDefault(m => m.Pic != null && m.S == x);
                    var cs = new Dictionary<string, string>();
                    foreach (var m in p.M.Where(m => m.Cs != null && m.S <= x && m.E >= y)) foreach (var kv in m.Cs) cs[kv.Key] = kv.Value;
                    if (pic != null) sb.Append("<pic src=\"" + X(pic.Pic) + "\"/>");
                    else if (cs.Count > 0) sb.Append("<cs" + string.Concat(cs.Select(kv => " " + kv.Key + "=\"" + X(kv.Value) + "\"")) + ">" + t + "</cs>");
                    else sb.Append(t);
                }
                if (f != null) sb.Append("</field>");
                sb.Append("</p>");
            }
            return sb.Append("</hwp>").ToString();
        }

        static List<Para> Read(string data, string fmt)
        {
            switch (fmt.ToUpper())
            {
                case "HWP": case "HWPX": return FromXml(data);
                case "TEXT": return FromText(data, "\r\n|\r|\n");
                case "HTML":
                    var s = Regex.Replace(data, @"<\s*(br|/?p|/div|/h[1-6]|/li|/tr)\b[^>]*>", "\r", RegexOptions.IgnoreCase);
                    return FromText(WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(s, @"\n", ""), "<[^>]*>", "")), "\r");
            }
            return null;
        }

        /// <summary>
        /// In this stub HWP and HWPX input must be its own XML text, OOXML keeps only each
        /// paragraph's text runs, arg is ignored and any error gives false; the real Open reads the
        /// actual file formats.
        /// </summary>
        public bool Open(string filename, string Format, string arg)
        {
            try
            {
                List<Para> r;
                if (Format.ToUpper() == "OOXML")
                    using (var z = ZipFile.OpenRead(filename))
                    using (var st = z.GetEntry("word/document.xml").Open())
                    {
                        var d = new XmlDocument(); d.Load(st);
                        r = d.GetElementsByTagName("w:p").Cast<XmlElement>().Select(pe => { var p = new Para(); foreach (XmlNode t in pe.GetElementsByTagName("w:t")) p.T.Append(t.InnerText); return p; }).ToList();
                    }
                else r = Read(File.ReadAllText(filename, Encoding.UTF8), Format);
                if (r == null) return false;
                SetDoc(r);
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Here HWP and HWPX are written as this stub's XML, PDF as plain text lines, and other
        /// formats fail; the real SaveAs writes genuine files in each format.
        /// </summary>
        public bool SaveAs(string Path, string Format)
        {
            string f = Format.ToUpper(), s;
            if (f == "HWP" || f == "HWPX") s = ToXml(P);
            else if (f == "PDF") s = string.Join("\r\n", P.Select(p => p.T.ToString()));
            else return false;
            try { File.WriteAllText(Path, s, Encoding.UTF8); return true; } catch (Exception) { return false; }
        }

        /// <summary>
        /// option is ignored here and the document is always emptied; the real Clear uses it to
        /// decide what happens to unsaved changes.
        /// </summary>
        public void Clear(object option) { SetDoc(new List<Para>()); }

        void SetDoc(List<Para> r) { P = r.Count > 0 ? r : new List<Para> { new Para() }; cp = cpos = 0; sel = false; Changed(); }

        /// <summary>
        /// Format is ignored, and the result is always this stub's XML: the whole document, or just
        /// the selection for saveblock. The real GetTextFile returns text in the requested format.
        /// </summary>
        public object GetTextFile(string Format, string option)
        {
            if (option != "saveblock") return ToXml(P);
            return sel ? ToXml(Slice(sp, spos, ep, epos)) : "<hwp></hwp>";
        }

        public void SetTextFile(object data, string Format, string option)
        {
            var r = Read(Convert.ToString(data), Format); if (r == null) return;
            if (option == "insertfile") InsertParas(r);
            else SetDoc(r);
        }

        List<Para> Slice(int a, int apos, int b, int bpos)
        {
            var r = new List<Para>();
            for (int i = a; i <= b; i++)
            {
                var p = P[i].Clone();
                if (i == b) p.Split(bpos, p.M.Where(m => m.S == bpos && m.E == bpos).ToList());
                r.Add(i == a ? p.Split(apos) : p);
            }
            return r;
        }

        void InsertParas(List<Para> d)
        {
            if (sel) DeleteSel();
            var cur = P[cp]; var after = acp == cp && acpos == cpos ? ac : null;
            if (d.Count == 1) cur.Insert(cpos, d[0], after);
            else
            {
                var tail = cur.Split(cpos, after);
                if (cur.Len == 0) cur.Style = d[0].Style;
                cur.Insert(cur.Len, d[0]);
                P.InsertRange(cp + 1, d.Skip(1).Select(p => p.Clone()));
                cp += d.Count - 1; cpos = 0; P[cp].Insert(P[cp].Len, tail);
            }
            cpos += d.Last().Len; acp = cp; acpos = cpos; ac = after;
            Changed();
        }

        void InsertString(string s)
        {
            var d = FromText(s, "\r\n|\r");
            foreach (var p in d) p.Style = P[cp].Style;
            InsertParas(d);
        }

        void DeleteSel()
        {
            sel = false;
            if (sp == ep) P[sp].Remove(spos, epos);
            else
            {
                P[sp].Remove(spos, P[sp].Len); P[ep].Remove(0, epos); P[sp].Insert(P[sp].Len, P[ep]);
                P.RemoveRange(sp + 1, ep - sp);
            }
            cp = sp; cpos = spos; Changed();
        }

        void Select(int a, int apos, int b, int bpos) { sel = true; sp = a; spos = apos; ep = b; epos = bpos; cp = b; cpos = bpos; ToBox(); }

        bool Valid(int para, int pos) { return para >= 0 && para < P.Count && pos >= 0 && pos <= P[para].Len; }

        /// <summary>
        /// Only these five action IDs do anything here, and any other ID is silently ignored; the
        /// real Run executes its full set of actions.
        /// </summary>
        public void Run(string ActID)
        {
            switch (ActID)
            {
                case "SelectAll": Select(0, 0, P.Count - 1, P.Last().Len); break;
                case "BreakLine": InsertString("\n"); break;
                case "BreakPage": InsertString("\r"); break;
                case "Cancel": sel = false; break;
                case "Delete":
                    if (!sel && cpos < P[cp].Len) Select(cp, cpos, cp, cpos + 1);
                    else if (!sel && cp + 1 < P.Count) Select(cp, cpos, cp + 1, 0);
                    if (sel) DeleteSel();
                    break;
            }
        }

        /// <summary>
        /// Only move IDs 2, 3, 10 and 27 are handled, and Para and pos are ignored. Every other ID
        /// returns false here, whereas the real MovePos supports many more targets.
        /// </summary>
        public bool MovePos(object moveID, object Para = null, object pos = null)
        {
            sel = false; ac = null;
            switch (Convert.ToInt32(moveID))
            {
                case 2: cp = cpos = 0; return true;
                case 3: cp = P.Count - 1; cpos = P[cp].Len; return true;
                case 10: if (cp + 1 < P.Count) { cp++; cpos = 0; return true; } cpos = P[cp].Len; return false;
                case 27: return true;
            }
            return false;
        }

        public void GetPos(out int List, out int Para, out int pos) { List = 0; Para = cp; pos = cpos; }
        public bool SetPos(int List, int Para, int pos) { if (!Valid(Para, pos)) return false; sel = false; ac = null; cp = Para; cpos = pos; return true; }
        public bool SelectText(int spara, int spos, int epara, int epos)
        {
            if (!Valid(spara, spos) || !Valid(epara, epos)) return false;
            Select(spara, spos, epara, epos); return true;
        }
        public bool GetSelectedPos(out int slist, out int spara, out int spos, out int elist, out int epara, out int epos)
        {
            slist = elist = 0;
            if (sel) { spara = sp; spos = this.spos; epara = ep; epos = this.epos; return true; }
            spara = epara = cp; spos = epos = cpos; return false;
        }

        /// <summary>
        /// option, which filters what the real scan reports, is ignored here. Of Range, only
        /// explicit start and end positions are read, and any other range value scans the whole
        /// document.
        /// </summary>
        public bool InitScan(object option, object Range, object spara, object spos, object epara, object epos)
        {
            int r = Convert.ToInt32(Range), a = 0, apos = 0, b = P.Count - 1, bpos = P[b].Len;
            if ((r & 0xf0) == 0x10) { a = Convert.ToInt32(spara); apos = Convert.ToInt32(spos); }
            if ((r & 0x0f) == 0x01) { b = Convert.ToInt32(epara); bpos = Convert.ToInt32(epos); }
            scan = null;
            if (a >= P.Count || (a == P.Count - 1 && apos >= P[a].Len)) return false;
            b = Math.Min(b, P.Count - 1); bpos = Math.Min(bpos, P[b].Len);
            scan = new Queue<KeyValuePair<int, string>>();
            for (int i = a; i <= b; i++)
            {
                int s = i == a ? apos : 0, e = i == b ? bpos : P[i].Len;
                if (e > s) scan.Enqueue(new KeyValuePair<int, string>(2, P[i].T.ToString(s, e - s)));
                if (i < b) scan.Enqueue(new KeyValuePair<int, string>(3, "\r\n"));
            }
            return true;
        }

        public int GetText(out string Text)
        {
            Text = "";
            if (scan == null) return 101;
            if (scan.Count == 0) return 1;
            var kv = scan.Dequeue(); Text = kv.Value; return kv.Key;
        }

        public void ReleaseScan() { scan = null; }

        IEnumerable<KeyValuePair<Para, Mark>> Fields(string name)
        {
            return P.SelectMany(p => p.M.Where(m => m.Field == name).Select(m => new KeyValuePair<Para, Mark>(p, m))).ToList();
        }

        public void PutFieldText(string Field, object Text)
        {
            string v = Regex.Replace(Convert.ToString(Text), "\r\n|\r", "\n");
            foreach (var kv in Fields(Field))
            {
                var m = kv.Value; int s = m.S; var np = new Para(); np.T.Append(v);
                if (kv.Key == P[cp] && cpos > s) cpos = cpos >= m.E ? cpos + v.Length - (m.E - s) : s;
                kv.Key.Remove(m.S, m.E); kv.Key.Insert(s, np); m.S = s; m.E = s + v.Length;
            }
            sel = false; Changed();
        }

        /// <summary>
        /// Text is ignored here; the real MoveToField uses it to choose between moving into the
        /// field's text and onto the field itself.
        /// </summary>
        public bool MoveToField(string Field, bool Text, bool start, bool select)
        {
            var kv = Fields(Field).FirstOrDefault(); if (kv.Key == null) return false;
            int i = P.IndexOf(kv.Key);
            if (select) Select(i, kv.Value.S, i, kv.Value.E);
            else
            {
                var m = kv.Value; sel = false; cp = acp = i; cpos = acpos = start ? m.S : m.E;
                var es = kv.Key.M.Where(x => x.Field != null && x.S == cpos && x.E == cpos).ToList(); int k = es.IndexOf(m);
                ac = es.Skip(start ? (k < 0 ? es.Count : k) : k + 1).ToList();
            }
            return true;
        }

        /// <summary>
        /// Only fields and pictures appear in this control list, with IDs %clk and gso, while the
        /// real document list also holds other controls such as section and column definitions.
        /// </summary>
        public IDHwpCtrlCode HeadCtrl
        {
            get
            {
                HwpCtrl h = null;
                foreach (var p in Enumerable.Reverse(P)) foreach (var m in Enumerable.Reverse(p.M).Where(m => m.Cs == null)) h = new HwpCtrl { P = p, M = m, N = h };
                return h;
            }
        }

        public bool DeleteCtrl(IDHwpCtrlCode ctrl)
        {
            var c = (HwpCtrl)ctrl;
            if (c.M.Pic != null) c.P.Remove(c.M.S, c.M.E);
            bool r = c.P.M.Remove(c.M); Changed(); return r;
        }

        /// <summary>
        /// Embedded, size, reverse, watermark, effect, width and height are ignored, and the
        /// picture is kept only as its path; the real InsertPicture applies them.
        /// </summary>
        public void InsertPicture(string Path, object Embedded, object sizeoption, object Reverse, object watermark, object Effect, object Width, object Height)
        {
            var p = new Para(); p.T.Append('\uFFFC'); p.M.Add(new Mark { E = 1, Pic = Path });
            bool s = sel; int a = sp, apos = spos, b = ep, bpos = epos;
            if (s) { sel = false; cp = a; cpos = apos; }
            InsertParas(new List<Para> { p });
            if (s) Select(a, apos + 1, b, b == a ? bpos + 1 : bpos);
        }

        public object CreateAction(string actidstr) { return new HwpAction { H = this, Name = actidstr }; }

        internal bool Exec(string name, HwpParamSet s)
        {
            switch (name)
            {
                case "InsertText": InsertString(s.Str("Text")); return true;
                case "InsertFile":
                    try { var r = Read(File.ReadAllText(s.Str("FileName"), Encoding.UTF8), s.Str("FileFormat")); if (r == null) return false; if (Convert.ToInt32(s.Item("KeepSection")) == 1 && P[cp].Len > 0) InsertString("\r"); InsertParas(r); return true; }
                    catch (Exception) { return false; }
                case "InsertFieldTemplate":
                    var fp = new Para(); fp.M.Add(new Mark { Field = s.Str("TemplateName") });
                    InsertParas(new List<Para> { fp }); return true;
                case "Style":
                    int a = sel ? sp : cp, b = !sel ? cp : epos == 0 && ep > sp ? ep - 1 : ep;
                    for (int i = a; i <= b; i++) P[i].Style = Convert.ToInt32(s.Item("Apply"));
                    return true;
                // Only these six character properties are read here; the real CharShape action
                // covers many more.
                case "CharShape":
                    var cs = new Dictionary<string, string>();
                    foreach (var k in new[] { "Bold", "UnderlineType", "StrikeOutType", "TextColor", "FaceNameHangul", "Height" })
                        if (s.Item(k) != null) cs[k] = s.Item(k) is bool ? ((bool)s.Item(k) ? "1" : "0") : s.Str(k);
                    if (!sel || cs.Count == 0) return false;
                    for (int i = sp; i <= ep; i++)
                    {
                        int st = i == sp ? spos : 0, e = i == ep ? epos : P[i].Len;
                        if (e > st) P[i].M.Add(new Mark { S = st, E = e, Cs = cs });
                    }
                    return true;
                case "RepeatFind": return Find(s.Str("FindString"), Convert.ToInt32(s.Item("Direction")) == 1);
                case "AllReplace":
                    string f = s.Str("FindString"), rep = s.Str("ReplaceString"); if (f == "") return false;
                    var rp = new Para(); rp.T.Append(rep);
                    foreach (var p in P)
                        for (int k = p.T.ToString().IndexOf(f, StringComparison.Ordinal); k >= 0; k = p.T.ToString().IndexOf(f, k + rep.Length, StringComparison.Ordinal))
                        { p.Remove(k, k + f.Length); p.Insert(k, rp); }
                    sel = false; cp = Math.Min(cp, P.Count - 1); cpos = Math.Min(cpos, P[cp].Len); Changed();
                    return true;
            }
            return false;
        }

        bool Find(string f, bool back)
        {
            if (string.IsNullOrEmpty(f)) return false;
            int startPara = cp, startPos = back && sel ? spos : cpos;
            for (int i = startPara; back ? i >= 0 : i < P.Count; i += back ? -1 : 1)
            {
                string t = P[i].T.ToString();
                int k = back ? (i == startPara ? (startPos - f.Length >= 0 ? t.LastIndexOf(f, startPos - f.Length, StringComparison.Ordinal) : -1) : t.LastIndexOf(f, StringComparison.Ordinal))
                             : t.IndexOf(f, i == startPara ? startPos : 0, StringComparison.Ordinal);
                if (k < 0) continue;
                Select(i, k, i, k + f.Length);
                if (back) { cp = i; cpos = k; }
                return true;
            }
            return false;
        }

        string BoxText() { return string.Join("\r\n", P.Select(p => p.T.ToString().Replace('\n', '\u21b5'))); }

        void Changed() { win.Box.Text = BoxText(); }

        int Offset(int para, int pos) { return P.Take(para).Sum(p => p.Len + 2) + pos; }

        void ToBox()
        {
            if (!win.IsHandleCreated) return;
            int a = Offset(sp, spos); win.Box.Select(a, Offset(ep, epos) - a);
        }

        void FromBox()
        {
            int[] ix = new int[2]; int[] px = new int[2]; int[] off = { win.Box.SelectionStart, win.Box.SelectionStart + win.Box.SelectionLength };
            for (int j = 0; j < 2; j++)
            {
                int o = off[j], i = 0;
                while (i < P.Count - 1 && o > P[i].Len) { o -= P[i].Len + 2; i++; }
                ix[j] = i; px[j] = Math.Max(0, Math.Min(o, P[i].Len));
            }
            if (win.Box.SelectionLength > 0) { sel = true; sp = ix[0]; spos = px[0]; ep = ix[1]; epos = px[1]; }
            else sel = false;
            cp = ix[1]; cpos = px[1];
        }
    }
}
