/*
 * Fetches the XML of one national law, administrative rule or local ordinance, builds a check-box
 * outline of it in advTree1, and composes a printable Hwp document from it in panel1. Shown reads
 * the request from clsDef.metaXml, readXML parses the service response into _dcXml, and Start
 * picks PrtJachiLaw, PrtRule or PrtLaw from the root's info element. Each print method first
 * flattens the text into the shared string _sJun through addJun, which inserts "@$...#$" markers
 * and registers them in clsDef.dtJun. jun_gae_TA_sub2 then uses those markers to apply styles and
 * to insert images and tables, and attachment files are appended at the end. The print methods
 * have two modes: on the first run, while the tree still holds the designer's "node1", they build
 * the tree and stamp each XML element with a contid attribute; on a refresh they look each contid
 * up in the tree and skip unchecked items. In BYUL mode the form only opens one server Hwp file,
 * with no tree and no generated document.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using HwpObjectLib;
using velvetixClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

namespace AutoReport
{
    /// <summary>
    /// 법령행정규칙 출력
    /// </summary>
    public partial class FrmLawPrt : Form
    {
        /// <summary>
        /// Viewer holder that clsWin.hwpAuto_make creates inside panel1, either in BYUL mode or at
        /// the end of each Start. Its axHwpCtrl1 is the document that tree selection, refresh, save
        /// and resize act on, so it stays null until one of those two paths has run.
        /// </summary>
        clsWin.hwpAuto hwpA;

        /// <summary>
        /// 법령 XML 데이터
        /// </summary>
        private velvetixClass.clsMXml.doc_root _dcXml;

        /// <summary>
        /// 부칙 줄 목록 (노드아이디:내용)
        /// </summary>
        private string[] _sabuchick;

        /// <summary>
        /// 법령 시행일자
        /// </summary>
        private string _startdt = string.Empty;

        /// <summary>
        /// 별행 한글
        /// </summary>
        private string _ByulHName = string.Empty;

        /// <summary>
        /// 별칙명
        /// </summary>
        private string _lawTitle = "저장할 법령명";

        /// <summary>
        /// 장별 법령 목록데이터
        /// </summary>
        private string _sKeyid = string.Empty;

        /// <summary>
        /// Xml내 폴더명
        /// </summary>
        private string _sfolder = string.Empty;

        /// <summary>
        /// 이미지Url 경로
        /// </summary>
        private string _ImageUrl = string.Empty;
        /// <summary>
        /// 서버파일 경로
        /// </summary>
        private string _serverFilePath = string.Empty;

        string HAddr0 = "https://www.law.go.kr/DRF/lawService.do?OC=YOUR_OC_ID&target=admrul&ID=62505&type=XML";
        string HAddr1 = "https://www.law.go.kr/DRF/lawService.do?OC=YOUR_OC_ID&target=admrul&ID=10000005747&type=XML";
        string LAddr0 = "http://www.law.go.kr/DRF/lawService.do?OC=YOUR_OC_ID&target=law&MST=231107&type=XML&mobileYn=&efYd=20210406";


        private string _QryJsp = string.Empty;


        private string _XMLFILEH = @"E:\Project\AutoReport\행정규칙1.xml";
        private string _XMLFILE = @"E:\Project\AutoReport\법령.xml";

        /// <summary>
        /// Template that Start opens as the base of the generated document, first under the
        /// configured server FilePath and then next to the executable.
        /// </summary>
        private string _LawJunHwp = "LawJun.hwp";

        /// <summary>
        /// Element names for the national law XML that PrtLaw and PrtLaw_tree read; the 자치법규 and
        /// 행정규칙 paths use literal element names instead.
        /// </summary>
        private string _기본정보 = "기본정보";
        private string _법령명_한글 = "법령명_한글";
        private string _시행일자 = "시행일자";
        private string _제개정구분 = "제개정구분";
        private string _공포일자 = "공포일자";
        private string _공포번호 = "공포번호";

        private string _소관부처 = "소관부처";
        private string _조문 = "조문";
        private string _조문단위 = "조문단위";
        private string _조문여부 = "조문여부";
        private string _조문내용 = "조문내용";

        /// <summary>
        /// Element names that PrtLaw4Hang compares against XmlNode.Name to decide the nesting level
        /// of each part of an article.
        /// </summary>
        private string _항 = "항";
        private string _호 = "호";
        private string _목 = "목";
        private string _단 = "단";

        /// <summary>
        /// Element name that PrtLaw selects to find each addendum unit of a national law.
        /// </summary>
        private string _부칙단위 = "부칙단위";
        private string _부칙내용 = "부칙내용";

        /// <summary>
        /// Filled from the metadata key "LawsId" in readXML and used as the id segment of image and
        /// attachment URLs on the 자치법규 and 법령 paths; PrtRule uses the rule's 행정규칙ID from the XML
        /// instead.
        /// </summary>
        private string _LawsId = string.Empty;

        /// <summary>
        /// 전역: 준비01 문서 최대아이디 알아내기 
        /// </summary>
        private string _sJun = string.Empty;
        /// <summary>
        /// 준비01 문서에 넣을때 고유번호
        /// </summary>
        private int _id = 100000;

        /// <summary>
        /// Paragraph style numbers written into the style markers. jun_gae_TA_sub2_setStyle passes
        /// them to clsExtMHwp.StyleEx, so each value selects the style used for that level in the
        /// LawJun.hwp-based document. Style 0 is used for bare paragraph breaks. Values must stay
        /// below 100 so that a marker stays ten characters long.
        /// </summary>
        readonly int NTitle = 7;
        readonly int NGongpo = 8;
        readonly int NJo = 2;
        readonly int NHang = 3;
        readonly int NHo = 4;
        readonly int NMok = 5;
        readonly int NDan = 6;
        readonly int NJang = 9;
        readonly int NBu = 10;
        readonly int NBon = 11;
        readonly int NLawInfo = 20;

        /// <summary>
        /// _PatternPyunJang matches a line starting with 제, digits and one of 편장절관, such as 제2장.
        /// _PatternJo needs 제N조 followed within five characters by a parenthesised title, such as
        /// 제3조(목적). GetJoHangGbn uses both.
        /// </summary>
        string _PatternPyunJang = @"^제\d{1,}[편장절관]";
        string _PatternJo = @"^제\d{1,}조.{0,5}\(.{1,}\)";
        string _PatternJo2 = @"^제\d{1,}조";

        #region Form Event Logic
        // 폼의 초기화 OnLoad
        public FrmLawPrt()
        {
            // The designer puts one placeholder item named "node1" into advTree1; the print
            // methods test for that text to know whether the outline still has to be built.
            InitializeComponent();
        }

        private void FrmLawPrt_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The title is copied to clsDef.WinTitle before any work, and FrmLawPrt_Shown_sub sets it
        /// again, so both paths expose the designer title before BYUL mode may replace this.Text.
        /// </summary>
        private void FrmLawPrt_Shown(object sender, EventArgs e)
        {
            clsDef.WinTitle = this.Text;
            FrmLawPrt_Shown_sub();
        }

        private void FrmLawPrt_Shown_sub()
        {
            clsDef.WinTitle = this.Text;
            // Any exception in this setup lands in the empty catch below. The form then stays open
            // in whatever state it reached, and no message is shown.
            try
            {
                _sKeyid = clsMXml.GetValueFromXml(clsDef.metaXml, "keyid", false);

                /// 별표모드인지?
                if (clsDef.SubJob == "BYUL")
                {
                    // In BYUL mode only one ready-made Hwp file is shown. The tree panel is
                    // collapsed and locked, and refresh is hidden because there is no generated
                    // document to rebuild.
                    expandableSplitter1.Expanded = false;
                    expandableSplitter1.Expandable = false;
                    buttonItem_refresh.Visible = false;
                    // ByulHName is kept in _ByulHName, which buttonItem_saveToPc_Click later
                    // passes as the save name; the window title becomes ByulName followed by
                    // ByulHName.
                    clsDef.ByulUrl = clsMXml.GetValueFromXml(clsDef.metaXml, "ByulUrl", false);
                    clsDef.ByulName = clsMXml.GetValueFromXml(clsDef.metaXml, "ByulName", false);
                    _ByulHName = clsMXml.GetValueFromXml(clsDef.metaXml, "ByulHName", false);
                    this.Text = clsDef.ByulName + " " + _ByulHName;
                    WindowState = FormWindowState.Maximized;
                    // The viewer must exist in panel1 before OpenServerHwp can load the file named
                    // by ByulUrl into it.
                    hwpA = clsWin.hwpAuto_make(panel1);
                    hwpA.axHwpCtrl1.OpenServerHwp(clsDef.ByulUrl);
                    this.Size = new System.Drawing.Size(1000, 1000);
                    this.StartPosition = FormStartPosition.CenterScreen;
                    clsExtMHwp.MoveFirstPage(hwpA.axHwpCtrl1);
                    this.TopMost = false;
                    // Returning here skips the XML path, including the MoveFirstPage and TopMost
                    // steps at the end of this method, which this branch has already done itself.
                    return;
                }

                if (!openServerFile())
                {
                    // FilePath is later prefixed directly onto the template name in Start, and
                    // ImageURL becomes the base of every image and attachment URL the print
                    // methods build.
                    _serverFilePath = clsMXml.GetConfig(clsDef.configXml, "FilePath");
                    _ImageUrl = clsMXml.GetConfig(clsDef.configXml, "ImageURL");
                    // Removing "law/img/" shortens the base, so the URLs built later as base,
                    // folder, id, start date and file name start one level higher; a base that
                    // does not contain that text is left unchanged.
                    _ImageUrl = _ImageUrl.Replace("law/img/", "");
                    // Start(true) builds the outline and the document in one go, because the tree
                    // still shows the designer placeholder at this point.
                    if (readXML())
                    {
                        Start(true);
                    }
                    else
                    {
                        // Without parsed XML there is nothing to print, so the user is told and
                        // the form closes.
                        MessageBox.Show("법령 데이터를 읽어오지 못했습니다.\r관리자에게 문의하세요.", "법령데이터 오류");
                        this.Close();
                    }
                }
                else
                {
                    if (readXML())
                    {
                        if (_dcXml.root.SelectSingleNode("자치법규기본정보") != null)
                        {
                            _sfolder = "rule";
                            PrtJachiLaw_tree(_dcXml);
                        }
                        else if (_dcXml.root.SelectSingleNode("행정규칙기본정보") != null)
                        {
                            _sfolder = "blaw";
                            PrtRule_tree(_dcXml);
                        }
                        else
                        {
                            _sfolder = "klaw";
                            PrtLaw_tree(_dcXml);
                        }
                    }
                }
                // Brings the viewer back to the first page after the document has been copied into
                // it.
                clsExtMHwp.MoveFirstPage(hwpA.axHwpCtrl1);
                this.TopMost = false;
            }
            catch
            {
            }
            finally
            {

            }
        }

        /// <summary>
        /// _ByulHName is set only in BYUL mode, so generated law documents are saved with an empty
        /// name argument.
        /// </summary>
        private void buttonItem_saveToPc_Click(object sender, EventArgs e)
        {
            if (_ByulHName != string.Empty)
            {
                hwpA.axHwpCtrl1.hwpSave(_ByulHName);
            }
            else
            {
                hwpA.axHwpCtrl1.hwpSave("");
            }
        }

        /// <summary>
        /// 고정URL 서버에 파일이 있는경우
        /// </summary>
        private bool openServerFile()
        {
            try
            {
                return false;
            }
            catch
            {
                return false;
            }

        }

        private void buttonItem_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void buttonItem_refresh_Click(object sender, EventArgs e)
        {
            // Start(false) rebuilds the document. The tree root now carries the law name instead
            // of "node1", so the print methods run in filter mode and leave out every unchecked
            // item.
            Start(false);
            clsExtMHwp.MoveFirstPage(hwpA.axHwpCtrl1);
        }

        /// <summary>
        /// 국가법령정보센터 XML 읽어 오기
        /// </summary>
        private bool readXML()
        {
            ///  국가법령정보센터 XML 읽어 오기
            bool Result = false;
            try
            {
                string sXML = string.Empty;
                // All request parameters come from clsDef.metaXml: LawId, LawsId, QryJsp (the
                // service URL), startdt and LawGbn.
                string sLawId = clsMXml.GetValueFromXml(clsDef.metaXml, "LawId", false);
                _LawsId = clsMXml.GetValueFromXml(clsDef.metaXml, "LawsId", false);
                string sQryJsp = clsMXml.GetValueFromXml(clsDef.metaXml, "QryJsp", false);
                string startdt = clsMXml.GetValueFromXml(clsDef.metaXml, "startdt", false);
                // The raw metadata date is kept in the _startdt field because it becomes the date
                // folder of every image and attachment URL, while the print methods format their
                // own local copy for display.
                _startdt = startdt;
                string sLawGbn = clsMXml.GetValueFromXml(clsDef.metaXml, "LawGbn", false);
                // GetXmlByLawId returns an empty string when LawId is empty or when the request
                // fails.
                sXML = GetXmlByLawId(sQryJsp, sLawId, sLawGbn, startdt);

                clsMCommon.LogWrite("GetXmlByLawId \r" + sXML, clsMDef.logFile);

                try
                {
                    // If the response cannot be parsed, the raw text is shown so the user can see
                    // what the service returned, and _dcXml is reset to null.
                    _dcXml = clsMXml.GetDocRoot(sXML);
                }
                catch (Exception)
                {
                    MessageBox.Show(sXML, "readXML SXML 오류");
                    _dcXml = null;
                }

                // Success means only that a document root exists; whether it holds a law, rule or
                // ordinance is decided later in Start.
                if (_dcXml == null) Result = false;
                else Result = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), e.TargetSite.ToString());
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// 전역: 준비01 문서 최대아이디 알아내기 
        /// 준비01 문서에 넣을때 고유번호
        ///  
        /// _id = 100000;
        /// _sJun = string.Empty;
        /// </summary>
        private void Start(bool save)
        {
            // Opens the template, lets the matching print method fill it, then replaces the viewer
            // with a new one that receives a copy of the result. The save argument is not read
            // here.
            try
            {
                // The progress form is reset to a 100-step bar; the print methods later resize it
                // from the number of markers they produced.
                Program.progress.setBarVal(100, 0);
                Program.progress.showForm("문서 생성중···");
                Program.progress.perform();

                TopMost = false;

                // Plain concatenation, so the configured FilePath must already end with a
                // separator for the name to be appended correctly.
                string filepath = _serverFilePath + _LawJunHwp;
                bool Result = false;
                // Fresh Hwp object that the selected print method writes into and returns as
                // axHwpCtrl1_Prt.
                HwpObjectLib.IHwpObject axHwpCtrl1_New = clsWin.initHwp();
                HwpObjectLib.IHwpObject axHwpCtrl1_Prt = null;

                // Result starts false, so the server copy is always tried first; the copy in the
                // application folder is opened only if that fails.
                if (!Result) Result = axHwpCtrl1_New.OpenServerHwp(filepath);
                if (!Result) Result = ExtensionMethods.Open(axHwpCtrl1_New, Path.Combine(Application.StartupPath, _LawJunHwp));
                // A missing template only produces a message; generation continues with whatever
                // the new Hwp object holds.
                if (!Result)
                {
                    MessageBox.Show("LawJun.hwp 파일을 열지못했습니다.\r r관리자에게 문의하세요");
                }

                /// 출력 문서를 저장합니다.
                Program.progress.setBarVal(100, 0);
                Program.progress.showForm("문서 생성중···");
                Program.progress.perform();

                ///자치법규
                if (_dcXml.root.SelectSingleNode("자치법규기본정보") != null)
                {
                    // The root is checked for 자치법규기본정보 first and then for 행정규칙기본정보; anything else
                    // is printed as a national law. _sfolder ("rule", "blaw" or "klaw") becomes
                    // the folder segment of image and attachment URLs.
                    _sfolder = "rule";
                    axHwpCtrl1_Prt = PrtJachiLaw(_dcXml, axHwpCtrl1_New);
                }
                else if (_dcXml.root.SelectSingleNode("행정규칙기본정보") != null)
                {
                    /// 행정규칙
                    _sfolder = "blaw";
                    axHwpCtrl1_Prt = PrtRule(_dcXml, axHwpCtrl1_New);
                }
                else
                {
                    /// 법령
                    _sfolder = "klaw";
                    axHwpCtrl1_Prt = PrtLaw(_dcXml, axHwpCtrl1_New);
                }

                /// 실행 결과물
                this.WindowState = FormWindowState.Maximized;

                // The tree panel is collapsed while a new viewer is created in panel1 and the
                // finished document is copied into it, and then expanded again.
                expandableSplitter1.Expanded = false;
                // Every Start creates a new viewer and assigns it to hwpA, so the handlers
                // afterwards work on the latest generated copy.
                hwpA = clsWin.hwpAuto_make(panel1);
                axHwpCtrl1_Prt.copyHwp(hwpA.axHwpCtrl1, true); // 완료하여 메모리에 올린 상태로 복사
                expandableSplitter1.Expanded = true;

            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }
            finally
            {
                // Runs on success and failure alike, so the progress form never stays open after
                // an exception.
                Program.progress.hideForm();
                this.TopMost = false;
            }
        }

        public void Event_nodeClick(object sender, EventArgs e)
        {
            // Only lets pending window messages run; tree clicks are handled by advTree1_NodeClick
            // and advTree1_AfterNodeSelect.
            System.Windows.Forms.Application.DoEvents();
        }
        public void Event_nodeDoubleClick(object sender, EventArgs e)
        {
        }

        private void makeInitTree(AdvTree advTree1, Node LawNode, Node bonNode, Node buchickNode, Node byulNode, string SLawName)
        {
            // Clears the tree and starts a batch update; the caller ends it with EndUpdate after
            // adding the content items.
            advTree1.Nodes.Clear();
            advTree1.BeginUpdate();

            // The LawNode argument is replaced by the new root, so the caller's own LawNode
            // variable keeps an empty Node and is not part of the tree.
            LawNode = makeRootNode(advTree1, SLawName);
            bonNode.CheckBoxVisible = true;
            Cell cell = new Cell();
            bonNode.Cells.Add(cell);
            bonNode.Checked = true;
            // Group items get the fixed keys "0001" to "0003", while content items get
            // clsCommon.GetID values. treeCheck only changes items with a non-empty key, so these
            // keys let a group's check state spread to its children.
            bonNode.DataKeyString = "0001";


            buchickNode.CheckBoxVisible = true;
            cell = new Cell();
            buchickNode.Cells.Add(cell);
            buchickNode.Checked = true;
            buchickNode.DataKeyString = "0002";

            byulNode.CheckBoxVisible = true;
            cell = new Cell();
            byulNode.Cells.Add(cell);
            byulNode.Checked = true;
            byulNode.DataKeyString = "0003";

            // The three groups go under the root in a fixed order: 조문목록, 부칙목록, 별표목록.
            LawNode.Nodes.Add(bonNode);
            LawNode.Nodes.Add(buchickNode);
            LawNode.Nodes.Add(byulNode);
        }


        private Node makeRootNode(AdvTree advTree1, string sTitle)
        {
            // Builds the root item with a check box and a cell, hooks the click handlers and adds
            // it to the tree. It has no DataKeyString, so treeCheck never changes the root itself.
            Node pNode = new Node();
            try
            {
                Cell cell = new Cell();
                pNode.Text = sTitle;
                pNode.CheckBoxVisible = true;
                pNode.Cells.Add(cell);
                pNode.Checked = true;

                // Both handlers are attached to the root only; content items made by
                // makeNewTreenode have none.
                pNode.NodeClick += new EventHandler(Event_nodeClick);
                pNode.NodeDoubleClick += new EventHandler(Event_nodeDoubleClick);

                advTree1.Nodes.Add(pNode);
            }
            catch
            {
            }
            // The node is returned even if adding it failed inside the empty catch.
            return pNode;
        }

        private void makeNewTreenode(Node pNode, string sTitle, string sContId, clsExtMHwp.pos pos)
        {
            // Each content item starts checked, so a freshly built outline prints everything on
            // the next refresh.
            Node nNode = new Node(sTitle);
            nNode.CheckBoxVisible = true;
            Cell cell = new Cell();
            nNode.Cells.Add(cell);
            nNode.Checked = true;

            // DataKeyString ties the item to the XML element stamped with the same contid, which
            // the filter pass finds through FindNodeByDataKey. Tag stores the position value
            // passed in.
            nNode.Tag = pos;
            nNode.DataKeyString = sContId;
            pNode.Nodes.Add(nNode);
        }

        #region 자치법규

        /// <summary>
        /// 자치법규 목록 트리 만들기
        /// </summary>
        /// <param name="dcXml"></param>
        private void PrtJachiLaw_tree(clsMXml.doc_root dcXml)
        {
            try
            {
                // Builds only the outline for a local ordinance without writing any document text.
                // _lawTree is fixed to true, so every tree branch below runs.
                clsExtMHwp.pos _axHwpMain_pos = new clsExtMHwp.pos();
                bool _lawTree = true;

                #region 조문정보 출력

                string LawName = string.Empty;
                string _gongpo_no = string.Empty;
                string _gongpotime = string.Empty;
                string _ministry = string.Empty;
                string _ministry_tel = string.Empty;
                // This local _startdt hides the field of the same name, so formatting it here
                // never changes the date used in image and attachment URLs.
                string _startdt = string.Empty;
                string _serial = string.Empty;
                string _jaechung = string.Empty;
                string _gubun = string.Empty;
                string _depmanager = string.Empty;
                string _joLgbn = string.Empty;

                XmlNode gibonNode = dcXml.root.SelectSingleNode("자치법규기본정보");
                if (gibonNode != null)
                {
                    if (gibonNode.SelectSingleNode("자치법규명") != null) LawName = gibonNode.SelectSingleNode("자치법규명").InnerText;
                    if (gibonNode.SelectSingleNode("공포일자") != null) _gongpotime = gibonNode.SelectSingleNode("공포일자").InnerText;
                    if (gibonNode.SelectSingleNode("공포번호") != null) _gongpo_no = gibonNode.SelectSingleNode("공포번호").InnerText;
                    if (gibonNode.SelectSingleNode("지자체기관명") != null) _ministry = gibonNode.SelectSingleNode("지자체기관명").InnerText;
                    if (gibonNode.SelectSingleNode("자치법규일련번호") != null) _serial = gibonNode.SelectSingleNode("자치법규일련번호").InnerText;
                    if (gibonNode.SelectSingleNode("제개정정보") != null) _jaechung = gibonNode.SelectSingleNode("제개정정보").InnerText;
                    if (gibonNode.SelectSingleNode("시행일자") != null) _startdt = gibonNode.SelectSingleNode("시행일자").InnerText;
                    if (gibonNode.SelectSingleNode("자치법규종류") != null) _gubun = gibonNode.SelectSingleNode("자치법규종류").InnerText;
                    if (gibonNode.SelectSingleNode("담당부서명") != null) _depmanager = gibonNode.SelectSingleNode("담당부서명").InnerText;
                    // _lawTitle joins the name and the digits of 공포일자: for example, 공포일자
                    // "2021-04-06" gives "Name_20210406".
                    _lawTitle = LawName + "_" + _gongpotime.Replace(".", "").Replace("-", "").Trim();
                }

                string _sJunHead = string.Empty;
                string SContent = string.Empty;

                Node LawNode = new Node();
                Node bonNode = new Node("조문목록");
                Node buchickNode = new Node("부칙목록");
                Node byulNode = new Node("별표목록");
                Node itemNode = new Node();

                if (_lawTree)
                {
                    makeInitTree(advTree1, LawNode, bonNode, buchickNode, byulNode, LawName);
                }

                // An empty 시행일자 falls back to 공포일자. Values of eight or more characters become
                // dotted, for example "20210406" becomes "2021.04.06.", and shorter values are
                // left as they are.
                if (_startdt == string.Empty) _startdt = _gongpotime;
                if (_startdt.Length >= 8)
                    _startdt = string.Format("{0}.{1}.{2}.", _startdt.Substring(0, 4), _startdt.Substring(4, 2), _startdt.Substring(6, 2));
                if (_gongpotime.Length >= 8)
                    _gongpotime = string.Format("{0}.{1}.{2}.", _gongpotime.Substring(0, 4), _gongpotime.Substring(4, 2), _gongpotime.Substring(6, 2));


                try
                {
                    // Strips leading zeros, for example "00123" becomes "123". A value that is not
                    // a number stays unchanged through the empty catch.
                    _gongpo_no = Convert.ToInt32(_gongpo_no).ToString();
                }
                catch
                {
                }
                

                try
                {
                    // Header text in the form "[시행 date] [ministry kind 제N호, date, 제개정정보]".
                    _sJunHead = string.Format("[시행 {0}] [{1} {2} 제{3}호, {4}, {5}]", _startdt, _ministry, _gubun, _gongpo_no, _gongpotime, _jaechung);
                }
                catch (Exception ex)
                {
                    clsMCommon.WMsg(ex);
                }

                string _joNo = string.Empty;
                string _joTitle = string.Empty;
                string _joContent = string.Empty;
                string _joEgbn = string.Empty;
                string sText = string.Empty;
                string _sCheckMsg = string.Empty;
                string _sCheckMsgAll = string.Empty;
                string _kctrlID_Base = string.Empty;

                // 조문, 부칙, 별표
                string sQuery = string.Format("{0}{1} | {0}{2} | {0}{3}", "descendant::", "조", "부칙", "별표단위");
                XmlNodeList lawNodeList = dcXml.root.SelectNodes(sQuery);
                foreach (XmlNode node in lawNodeList)
                {
                    try
                    {
                        if (_lawTree)
                        {
                            // Every matched element gets a new contid, which the print methods
                            // later use to find its tree item.
                            _kctrlID_Base = clsCommon.GetID();
                            clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                        }

                        if (node.Name == "조")
                        {
                            try
                            {
                                // 조문여부, and the first child of both 조제목 and 조내용, must exist or the
                                // catch below reports the error. The replacements close up "[ 제"
                                // and "< 개정" and drop a font-family paragraph tag.
                                _joEgbn = node.SelectSingleNode("조문여부").InnerText.Trim();
                                _joTitle = node.SelectSingleNode("조제목").FirstChild.InnerText.Trim();
                                _joContent = node.SelectSingleNode("조내용").FirstChild.InnerText.Trim().Replace("[ 제", "[제").Replace("< 개정", "<개정");
                                _joContent = _joContent.Replace("<p style=\"font-family:굴림체\">", "");
                                // Any article whose text contains "---" raises a 표 점검 message
                                // immediately, and the message is also added to _sCheckMsgAll.
                                if (_joContent.Contains("---"))
                                {
                                    _sCheckMsg = string.Format("\r표 점검 {0}-{1}-{2}-\rScont=\r{3}", LawName, _joNo, _joTitle, _joContent);
                                    _sCheckMsgAll += _sCheckMsg;
                                    MessageBox.Show(_sCheckMsg);
                                }

                                // A 조문여부 of "N" uses its whole content as the tree text. A "Y"
                                // article only contributes a heading built from its first line.
                                if (_joEgbn == "N")
                                {
                                    if (_lawTree)
                                    {
                                        makeNewTreenode(bonNode, _joContent, _kctrlID_Base, _axHwpMain_pos);
                                    }
                                }
                                if (_joEgbn == "Y")
                                {
                                    bool firstLine = true;
                                    sText = _joContent;
                                    string[] ar = sText.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string sLine in ar)
                                    {
                                        if (firstLine)
                                        {
                                            if (_lawTree)
                                            {
                                                _joNo = node.SelectSingleNode("조문번호").InnerText.Trim();
                                                // 조문번호 holds a four-character main number followed
                                                // by a sub-number: "000300" becomes main "0003" and
                                                // sub "00", which are converted to 3 and 0. A value
                                                // shorter than four characters makes Remove throw,
                                                // and the catch reports it.
                                                string sJoMain = _joNo.Remove(4);
                                                string sJoSub = _joNo.Substring(4);
                                                try
                                                {
                                                    sJoMain = Convert.ToInt32(sJoMain).ToString();
                                                }
                                                catch
                                                {
                                                }
                                                try
                                                {
                                                    sJoSub = Convert.ToInt32(sJoSub).ToString();
                                                }
                                                catch
                                                {
                                                }
                                                // Sub-number 0 gives "제3조(title)"; any other value,
                                                // such as 2, gives "제3조의2(title)".
                                                string SContentFirst = string.Format("제{0}조({1})", sJoMain, _joTitle);
                                                if (sJoSub != "0")
                                                {
                                                    SContentFirst = string.Format("제{0}조의{1}({2})", sJoMain, sJoSub, _joTitle);
                                                }
                                                makeNewTreenode(bonNode, SContentFirst, _kctrlID_Base, _axHwpMain_pos);
                                            }
                                        }
                                        firstLine = false;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
                            }
                        }
                        else if (node.Name == "부칙")
                        {
                            try
                            {
                                if (_lawTree)
                                {
                                    if (node.HasChildNodes)
                                    {
                                        // "부칙 <" is first closed up to "부칙<" and then every "부칙<"
                                        // is turned into "@@부칙 <". Splitting on "@@" and line
                                        // breaks therefore starts a new entry at each addendum
                                        // header, for example "부칙 <제12호,2020.1.1.> 이 규칙은..."
                                        // becomes its own entry.
                                        _joContent = node.SelectSingleNode("부칙내용").InnerText.Trim().Replace("부칙 <", "부칙<");
                                        _joContent = _joContent.Replace("부칙<", "@@부칙 <").Replace("<p style=\"font-family:굴림체\">", "");
                                        string[] arBuchick = _joContent.Split(new string[] { "@@", "\n", "\r", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                        _sabuchick = arBuchick;
                                        int nLine = 0;
                                        foreach (string sLine in arBuchick)
                                        {
                                            SContent = sLine;
                                            string sCompact = SContent;
                                            sCompact = sCompact.Replace(" ", "");
                                            // After removing spaces, an entry that is exactly "부칙"
                                            // (such as "부 칙") becomes its own tree item.
                                            if (sCompact.StartsWith("부칙") && sCompact.Length == "부칙".Length)
                                            {
                                                _kctrlID_Base = clsCommon.GetID();
                                                makeNewTreenode(buchickNode, SContent.Trim(), _kctrlID_Base, _axHwpMain_pos);
                                            }
                                            else if (sCompact.Trim().StartsWith("부칙"))
                                            {
                                                // A header with ">" is cut after it: "부칙
                                                // <제12호,2020.1.1.> 이 규칙은..." gives the title "부칙
                                                // <제12호,2020.1.1.>" and the text "이 규칙은...". Without
                                                // ">", the cut falls right after the word 부칙.
                                                int nIdx = SContent.IndexOf(">");
                                                if (nIdx > 0 && nIdx < SContent.Length)
                                                {
                                                    _joTitle = SContent.Substring(0, nIdx + 1).Trim();
                                                    sText = SContent.Substring(nIdx + 1).Trim();
                                                }
                                                else
                                                {
                                                    _joTitle = SContent.Substring(0, SContent.IndexOf("부칙") + 2).Trim();
                                                    sText = SContent.Substring(SContent.IndexOf("부칙") + 2).Trim();
                                                }
                                                if (_joTitle != string.Empty)
                                                {
                                                    _kctrlID_Base = clsCommon.GetID();
                                                    makeNewTreenode(buchickNode, _joTitle.Trim(), _kctrlID_Base, _axHwpMain_pos);
                                                }
                                                // _sabuchick is the same array as arBuchick, so
                                                // adding the "id:" prefix here changes the stored
                                                // entry but not the sLine already read.
                                                _sabuchick[nLine] = _kctrlID_Base + ":" + _sabuchick[nLine];
                                            }
                                            nLine++;
                                        }
                                        // The entries are kept on the element as one
                                        // newline-joined attribute so that a later filter pass can
                                        // reread them with their keys.
                                        clsExtMXml.SetAttVal(node, "sabuchick", string.Join("\n", _sabuchick));
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else if (node.Name == "별표단위")
                        {
                            try
                            {
                                // Attachments without a 별표키 attribute, or whose 별표첨부파일구분 does not
                                // start with "hwp" (case-insensitive), are left out of the
                                // outline.
                                string _byulKey = clsExtMXml.GetAttVal(node, "별표키", "");
                                if (_byulKey == string.Empty)
                                {
                                    continue;
                                }
                                // 별표첨부파일구분 and 별표제목 must each have a first child, or the catch
                                // below reports the error.
                                string _byulFileGbn = node.SelectSingleNode("별표첨부파일구분").FirstChild.InnerText.Trim();
                                if (!_byulFileGbn.ToLower().StartsWith("hwp"))
                                {
                                    continue;
                                }
                                string _byulTitle = node.SelectSingleNode("별표제목").FirstChild.InnerText.Trim();
                                if (_lawTree)
                                {
                                    makeNewTreenode(byulNode, _byulTitle.Trim(), _kctrlID_Base, _axHwpMain_pos);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
                            }
                        }

                        if (_lawTree)
                        {
                            // EndUpdate and ExpandAll run at the end of every loop pass, so the
                            // tree is redrawn and expanded after each 조, 부칙 or 별표단위 element.
                            advTree1.EndUpdate();
                            advTree1.ExpandAll();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
            }
        }

        /// <summary>
        /// 자치법규 출력
        /// </summary>
        /// <param name="dcXml"></param>
        /// <param name="axHwpCtrl_0"></param>
        /// <returns></returns>
        private HwpObjectLib.IHwpObject PrtJachiLaw(clsMXml.doc_root dcXml, HwpObjectLib.IHwpObject axHwpCtrl_0)
        {
            // Second Hwp object used only to open each downloaded attachment before it is inserted
            // into axHwpCtrl_0.
            HwpObjectLib.IHwpObject axHwpCtrl1_New = clsWin.initHwp();
            try
            {
                // Clears the shared marker state so that image ids restart at 100001 and dtJun
                // holds only this run's markers.
                _sJun = string.Empty;
                clsDef.dtJun.Rows.Clear();
                _id = 100000;
                clsExtMHwp.pos _axHwpMain_pos = new clsExtMHwp.pos();
                bool _lawTree = false;
                // The outline is still the designer's placeholder only before the first build;
                // after makeInitTree the root shows the law name and later runs go into filter
                // mode.
                if (advTree1.Nodes[0].Text == "node1")
                {
                    _lawTree = true;
                }


                // nStyle carries over between addendum lines, so an image line takes the style of
                // the last text line before it.
                int nStyle = NJo;

                #region 조문정보 출력

                string sImageUrl = string.Empty;
                string sImageName = string.Empty;
                string LawName = string.Empty;
                string _gongpo_no = string.Empty;
                string _gongpotime = string.Empty;
                string _ministry = string.Empty;
                string _sikhangdt = string.Empty;
                string _serial = string.Empty;
                string _jaechung = string.Empty;
                string _gubun = string.Empty;
                string _depmanager = string.Empty;

                XmlNode gibonNode = dcXml.root.SelectSingleNode("자치법규기본정보");
                if (gibonNode != null)
                {
                    if (gibonNode.SelectSingleNode("자치법규명") != null) LawName = gibonNode.SelectSingleNode("자치법규명").InnerText;
                    if (gibonNode.SelectSingleNode("공포일자") != null) _gongpotime = gibonNode.SelectSingleNode("공포일자").InnerText;
                    if (gibonNode.SelectSingleNode("공포번호") != null) _gongpo_no = gibonNode.SelectSingleNode("공포번호").InnerText;
                    if (gibonNode.SelectSingleNode("지자체기관명") != null) _ministry = gibonNode.SelectSingleNode("지자체기관명").InnerText;
                    if (gibonNode.SelectSingleNode("자치법규일련번호") != null) _serial = gibonNode.SelectSingleNode("자치법규일련번호").InnerText;
                    if (gibonNode.SelectSingleNode("제개정정보") != null) _jaechung = gibonNode.SelectSingleNode("제개정정보").InnerText;
                    if (gibonNode.SelectSingleNode("시행일자") != null) _sikhangdt = gibonNode.SelectSingleNode("시행일자").InnerText;
                    if (gibonNode.SelectSingleNode("자치법규종류") != null) _gubun = gibonNode.SelectSingleNode("자치법규종류").InnerText;
                    if (gibonNode.SelectSingleNode("담당부서명") != null) _depmanager = gibonNode.SelectSingleNode("담당부서명").InnerText;
                }

                string _sJunHead = string.Empty;
                string SContent = string.Empty;

                // addJun(name, NTitle) appends "@$styl07#$" followed by the name; the marker is
                // how jun_gae_TA_sub2_setStyle later finds the paragraph and applies style 7.
                _sJun = addJun(LawName, NTitle, "idx");

                Node LawNode = new Node();
                Node bonNode = new Node("조문목록");
                Node buchickNode = new Node("부칙목록");
                Node byulNode = new Node("별표목록");
                Node itemNode = new Node();

                if (_lawTree)
                {
                    makeInitTree(advTree1, LawNode, bonNode, buchickNode, byulNode, LawName);
                }

                // A "\r" is appended only if _sJun does not already end with one, so repeated
                // breaks never create empty paragraphs.
                _sJun = addJun("\r", 0, "idx");

                /// 시행일자가 등록되어 있지 않은 경우 공포일자가 입력됨
                if (_sikhangdt == string.Empty) _sikhangdt = _gongpotime;
                if (_sikhangdt.Length >= 8)
                    _sikhangdt = string.Format("{0}.{1}.{2}.", _sikhangdt.Substring(0, 4), _sikhangdt.Substring(4, 2), _sikhangdt.Substring(6, 2));
                if (_gongpotime.Length >= 8)
                    _gongpotime = string.Format("{0}.{1}.{2}.", _gongpotime.Substring(0, 4), _gongpotime.Substring(4, 2), _gongpotime.Substring(6, 2));


                try
                {
                    _gongpo_no = Convert.ToInt32(_gongpo_no).ToString();
                }
                catch
                {
                }
                
                try
                {
                    // Same header layout as the outline builder: "[시행 date] [ministry kind 제N호,
                    // date, 제개정정보]".
                    SContent = string.Format("[시행 {0}] [{1} {2} 제{3}호, {4}, {5}]", _sikhangdt, _ministry, _gubun, _gongpo_no, _gongpotime, _jaechung);
                }
                catch (Exception ex)
                {
                    clsMCommon.WMsg(ex);
                }
                _sJun = addJun(SContent, NLawInfo, "idx");
                _sJun = addJun("\r", 0, "idx");

                // 담당부서명 is printed on its own paragraph in the law-info style.
                SContent = string.Format("{0}", _depmanager);
                _sJun = addJun(SContent, NLawInfo, "idx");
                _sJun = addJun("\r", 0, "idx");

                string _joNo = string.Empty;
                string _joTitle = string.Empty;
                string _joContent = string.Empty;
                string _joEgbn = string.Empty;
                string sText = string.Empty;
                string _sCheckMsg = string.Empty;
                string _sCheckMsgAll = string.Empty;
                string _kctrlID_Base = string.Empty;
                // The text collected so far is turned into a Hwp document only once, just before
                // the first 별표단위. Attachments can then be appended after it, and the block after
                // the loop handles the case where no 별표단위 exists.
                bool _byulPrinted = false;

                // 조문, 부칙, 별표
                string sQuery = string.Format("{0}{1} | {0}{2} | {0}{3}", "descendant::", "조", "부칙", "별표단위");
                XmlNodeList lawNodeList = dcXml.root.SelectNodes(sQuery);
                foreach (XmlNode node in lawNodeList)
                {
                    try
                    {
                        // In the first build, each element gets a fresh contid. In filter mode,
                        // the stored contid is looked up in the tree, and the element is skipped
                        // if its item is missing or unchecked.
                        if (_lawTree)
                        {
                            _kctrlID_Base = clsCommon.GetID();
                            clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                        }
                        else
                        {
                            // 부칙 elements are not filtered here: their tree items are keyed per
                            // line through the sabuchick attribute, and each line is checked
                            // further below.
                            if (node.Name != "부칙")
                            {
                                _kctrlID_Base = clsExtMXml.GetAttVal(node, "contid", "");
                                itemNode = advTree1.FindNodeByDataKey(_kctrlID_Base);
                                if (itemNode == null || !itemNode.Checked)
                                {
                                    continue;
                                }
                            }
                        }

                        if (node.Name == "조")
                        {
                            try
                            {
                                _joEgbn = node.SelectSingleNode("조문여부").InnerText.Trim();
                                _joTitle = node.SelectSingleNode("조제목").FirstChild.InnerText.Trim();
                                _joContent = node.SelectSingleNode("조내용").FirstChild.InnerText.Trim().Replace("[ 제", "[제").Replace("< 개정", "<개정");
                                _joContent = _joContent.Replace("<p style=\"font-family:굴림체\">", "");
                                if (_joContent.Contains("---"))
                                {
                                    _sCheckMsg = string.Format("\r표 점검 {0}-{1}-{2}-\rScont=\r{3}", LawName, _joNo, _joTitle, _joContent);
                                    _sCheckMsgAll += _sCheckMsg;
                                    MessageBox.Show(_sCheckMsg);
                                }

                                if (_joEgbn == "N")
                                {
                                    // A 조문여부 "N" entry is printed whole in the NJang style and
                                    // followed by a paragraph break.
                                    _sJun = addJun(_joContent, NJang, "idx");
                                    _sJun = addJun("\r", 0, "idx");
                                    if (_lawTree)
                                    {
                                        makeNewTreenode(bonNode, _joContent, _kctrlID_Base, _axHwpMain_pos);
                                    }
                                    else
                                    {
                                        itemNode.Tag = _axHwpMain_pos;
                                    }
                                }
                                if (_joEgbn == "Y")
                                {
                                    bool firstLine = true;
                                    // Holds a 항 number image found on one line until the next
                                    // untagged text line, which gets it as a prefix.
                                    string sHangPrefix = string.Empty;
                                    sText = _joContent;
                                    string[] ar = sText.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string sLine in ar)
                                    {
                                        int nLineStyle = 0;
                                        string sLineText = sLine.Trim();
                                        if (sLineText.StartsWith("<img"))
                                        {
                                            // getImgId returns a file name or an empty string. For
                                            // char images it can return a 항 character from
                                            // clsDef._sHang, which the test below uses to
                                            // recognise a number glyph.
                                            sImageName = getImgId(sLineText);
                                            if (clsDef.SITE == "PRIRIRA") sImageName = sImageName.ToLower();
                                            if (sImageName != string.Empty)
                                            {
                                                /// 항 번호 이미지는 다음 줄 앞에 붙인다
                                                if (clsDef._sHang.IndexOf(sImageName) >= 0)
                                                {
                                                    sHangPrefix = sImageName + " ";
                                                }
                                                else
                                                {
                                                    // Image URL layout is
                                                    // base/_sfolder/_LawsId/_startdt/name, using the raw
                                                    // metadata date, not the dotted display date.
                                                    sImageUrl = string.Format("{0}/{1}/{2}/{3}/{4}", _ImageUrl, _sfolder, _LawsId, _startdt, sImageName);
                                                    if (clsMDef.debug)
                                                    {
                                                        sImageUrl = "http://203.0.113.10:9500/nornevel/dataFile/klaw/245089/112828247.gif";
                                                    }
                                                    // Only images that clsMCommon.FileExist confirms
                                                    // become "img" markers; otherwise the placeholder
                                                    // text 이미지 못찾음 is printed in the NHang style.
                                                    if (clsMCommon.FileExist(sImageUrl))
                                                    {
                                                        _sJun = addJun(sImageUrl, NHang, "img");
                                                    }
                                                    else
                                                    {
                                                        _sJun = addJun("이미지 못찾음", NHang, "idx");
                                                        _sJun = addJun("\r", 0, "idx");
                                                    }
                                                    // Lets the UI process messages between image checks.
                                                    System.Windows.Forms.Application.DoEvents();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // getJocontStyle tags the line by its number: "① ..."
                                            // gets <항>, "1. ..." and "2의3. ..." get <호>, "가. ..."
                                            // gets <목>, and "1) ..." gets <단>. The tag is then
                                            // mapped to a style and removed.
                                            sLineText = getJocontStyle(sLineText);
                                            if (sLineText.StartsWith("<항>"))
                                            {
                                                nLineStyle = NHang;
                                                sLineText = sLineText.Replace("<항>", "");
                                            }
                                            else if (sLineText.StartsWith("<호>"))
                                            {
                                                nLineStyle = NHo;
                                                sLineText = sLineText.Replace("<호>", "");
                                            }
                                            else if (sLineText.StartsWith("<목>"))
                                            {
                                                nLineStyle = NMok;
                                                sLineText = sLineText.Replace("<목>", "");
                                            }
                                            else if (sLineText.StartsWith("<단>"))
                                            {
                                                nLineStyle = NDan;
                                                sLineText = sLineText.Replace("<단>", "");
                                            }
                                            else
                                            {
                                                // An untagged first line is the article heading
                                                // (NJo). Untagged later lines are printed as 항, with
                                                // any pending number image placed in front.
                                                if (firstLine)
                                                {
                                                    nLineStyle = NJo;
                                                }
                                                else
                                                {
                                                    nLineStyle = NHang;
                                                    if (sHangPrefix != string.Empty)
                                                    {
                                                        sLineText = sHangPrefix + sLineText;
                                                        sHangPrefix = string.Empty;
                                                    }
                                                }
                                            }
                                            _sJun = addJun(sLineText, nLineStyle, "idx");
                                            _sJun = addJun("\r", 0, "idx");

                                            if (firstLine)
                                            {
                                                if (_lawTree)
                                                {
                                                    // The tree item is built only from the first line of
                                                    // a 조문여부 "Y" article, using the same main and
                                                    // sub-number rule as the outline builder.
                                                    _joNo = node.SelectSingleNode("조문번호").InnerText.Trim();
                                                    string sJoMain = _joNo.Remove(4);
                                                    string sJoSub = _joNo.Substring(4);
                                                    try
                                                    {
                                                        sJoMain = Convert.ToInt32(sJoMain).ToString();
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    try
                                                    {
                                                        sJoSub = Convert.ToInt32(sJoSub).ToString();
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    string SContentFirst = string.Format("제{0}조({1})", sJoMain, _joTitle);
                                                    if (sJoSub != "0")
                                                    {
                                                        SContentFirst = string.Format("제{0}조의{1}({2})", sJoMain, sJoSub, _joTitle);
                                                    }
                                                    makeNewTreenode(bonNode, SContentFirst, _kctrlID_Base, _axHwpMain_pos);
                                                }
                                                else
                                                {
                                                    // In filter mode the existing item only receives the
                                                    // current position in its Tag.
                                                    itemNode.Tag = _axHwpMain_pos;
                                                }
                                            }
                                            firstLine = false;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
                            }
                        }
                        else if (node.Name == "부칙")
                        {
                            try
                            {
                                if (_lawTree)
                                {
                                    if (node.HasChildNodes)
                                    {
                                        // During the first build the addenda are printed and
                                        // indexed in the same pass. Every entry gets an "id:"
                                        // prefix, and that prefix is stored in the sabuchick
                                        // attribute for later refreshes.
                                        _joContent = node.SelectSingleNode("부칙내용").InnerText.Trim().Replace("부칙 <", "부칙<");
                                        _joContent = _joContent.Replace("부칙<", "@@부칙 <").Replace("<p style=\"font-family:굴림체\">", "");
                                        string[] arBuchick = _joContent.Split(new string[] { "@@", "\n", "\r", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                        _sabuchick = arBuchick;
                                        int nLine = 0;
                                        foreach (string sLine in arBuchick)
                                        {
                                            SContent = sLine;
                                            string sCompact = SContent;
                                            sCompact = sCompact.Replace(" ", "");
                                            if (sCompact.StartsWith("부칙") && sCompact.Length == "부칙".Length)
                                            {
                                                _kctrlID_Base = clsCommon.GetID();
                                                _sJun = addJun(SContent.Trim(), NBu, "idx");
                                                _sJun = addJun("\r", 0, "idx");
                                                makeNewTreenode(buchickNode, SContent.Trim(), _kctrlID_Base, _axHwpMain_pos);
                                                // A bare "부칙" entry is printed in the NBu style and
                                                // keyed by its own new id.
                                                _sabuchick[nLine] = _kctrlID_Base + ":" + _sabuchick[nLine];
                                            }
                                            else if (sCompact.Trim().StartsWith("부칙"))
                                            {
                                                int nIdx = SContent.IndexOf(">");
                                                if (nIdx > 0 && nIdx < SContent.Length)
                                                {
                                                    _joTitle = SContent.Substring(0, nIdx + 1).Trim();
                                                    sText = SContent.Substring(nIdx + 1).Trim();
                                                }
                                                else
                                                {
                                                    _joTitle = SContent.Substring(0, SContent.IndexOf("부칙") + 2).Trim();
                                                    sText = SContent.Substring(SContent.IndexOf("부칙") + 2).Trim();
                                                }
                                                if (_joTitle != string.Empty)
                                                {
                                                    _kctrlID_Base = clsCommon.GetID();
                                                    _sJun = addJun(_joTitle.Trim(), NBu, "idx");
                                                    _sJun = addJun("\r", 0, "idx");
                                                    makeNewTreenode(buchickNode, _joTitle.Trim(), _kctrlID_Base, _axHwpMain_pos);
                                                }
                                                // Text that follows a header on the same entry is
                                                // printed as its own paragraph, with its style
                                                // chosen by getBuchickocontStyle.
                                                if (sText != string.Empty)
                                                {
                                                    nStyle = getBuchickocontStyle(sText);
                                                    _sJun = addJun(sText.Trim(), nStyle, "idx");
                                                    _sJun = addJun("\r", 0, "idx");
                                                }
                                                _sabuchick[nLine] = _kctrlID_Base + ":" + _sabuchick[nLine];
                                            }
                                            else
                                            {
                                                if (SContent != string.Empty)
                                                {
                                                    // Image entries use the style of the last text line;
                                                    // a missing image is replaced by the 이미지 못찾음 text.
                                                    if (SContent.StartsWith("<img"))
                                                    {
                                                        sImageName = getImgId(SContent);
                                                        if (clsDef.SITE == "PRIRIRA") sImageName = sImageName.ToLower();
                                                        if (sImageName != string.Empty)
                                                        {
                                                            sImageUrl = string.Format("{0}/{1}/{2}/{3}/{4}", _ImageUrl, _sfolder, _LawsId, _startdt, sImageName);
                                                            if (clsMCommon.FileExist(sImageUrl))
                                                            {
                                                                _sJun = addJun("\r", 0, "idx");
                                                                _sJun = addJun(sImageUrl, nStyle, "img");
                                                            }
                                                            else
                                                            {
                                                                _sJun = addJun("\r", 0, "idx");
                                                                _sJun = addJun("이미지 못찾음", nStyle, "idx");
                                                                _sJun = addJun("\r", 0, "idx");
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        nStyle = getBuchickocontStyle(SContent);
                                                        _sJun = addJun(SContent, nStyle, "idx");
                                                        _sJun = addJun("\r", 0, "idx");
                                                    }
                                                    // Body entries get the id of the most recent header,
                                                    // so unchecking a header in the tree also drops the
                                                    // lines that follow it on the next refresh.
                                                    _sabuchick[nLine] = _kctrlID_Base + ":" + _sabuchick[nLine];
                                                }
                                            }
                                            nLine++;
                                        }
                                        // Each addendum element keeps its own lines for the rebuild.
                                        clsExtMXml.SetAttVal(node, "sabuchick", string.Join("\n", _sabuchick));
                                    }
                                }
                                else
                                {
                                    // Filter mode rebuilds the addenda from the stored attribute
                                    // instead of the XML text, so the ids stay the same as the
                                    // tree items made in the first build.
                                    _sabuchick = clsExtMXml.GetAttVal(node, "sabuchick", "").Split('\n');
                                    foreach (string sBuchick in _sabuchick)
                                    {
                                        SContent = sBuchick;
                                        // The key is everything before the first ':'. An entry
                                        // without ':' makes Remove throw, and the empty catch
                                        // below ends the processing of that element.
                                        _kctrlID_Base = SContent.Remove(SContent.IndexOf(":"));
                                        itemNode = advTree1.FindNodeByDataKey(_kctrlID_Base);
                                        if (itemNode == null || !itemNode.Checked)
                                        {
                                            continue;
                                        }
                                        // Removes the "id:" prefix; the rest of the entry is
                                        // classified the same way as in the first build.
                                        SContent = SContent.Replace(_kctrlID_Base + ":", "");
                                        string sCompact = SContent;
                                        sCompact = sCompact.Replace(" ", "");
                                        if (sCompact.StartsWith("부칙") && sCompact.Length == "부칙".Length)
                                        {
                                            itemNode.Tag = _axHwpMain_pos;
                                            _sJun = addJun(SContent.Trim(), NBu, "idx");
                                            _sJun = addJun("\r", 0, "idx");
                                        }
                                        else if (sCompact.Trim().StartsWith("부칙"))
                                        {
                                            int nIdx = SContent.IndexOf(">");
                                            if (nIdx > 0 && nIdx < SContent.Length)
                                            {
                                                _joTitle = SContent.Substring(0, nIdx + 1).Trim();
                                                sText = SContent.Substring(nIdx + 1).Trim();
                                            }
                                            else
                                            {
                                                _joTitle = SContent.Substring(0, SContent.IndexOf("부칙") + 2).Trim();
                                                sText = SContent.Substring(SContent.IndexOf("부칙") + 2).Trim();
                                            }
                                            if (_joTitle != string.Empty)
                                            {
                                                itemNode.Tag = _axHwpMain_pos;
                                                _sJun = addJun(_joTitle, NBu, "idx");
                                                _sJun = addJun("\r", 0, "idx");
                                            }
                                            if (sText != string.Empty)
                                            {
                                                nStyle = getBuchickocontStyle(sText);
                                                _sJun = addJun(sText, nStyle, "idx");
                                                _sJun = addJun("\r", 0, "idx");
                                            }
                                        }
                                        else
                                        {
                                            if (SContent != string.Empty)
                                            {
                                                if (SContent.StartsWith("<img"))
                                                {
                                                    sImageName = getImgId(SContent);
                                                    if (clsDef.SITE == "PRIRIRA") sImageName = sImageName.ToLower();
                                                    if (sImageName != string.Empty)
                                                    {
                                                        sImageUrl = string.Format("{0}/{1}/{2}/{3}/{4}", _ImageUrl, _sfolder, _LawsId, _startdt, sImageName);
                                                        _sJun = addJun("\r", 0, "idx");
                                                        _sJun = addJun(sImageUrl, nStyle, "img");
                                                    }
                                                }
                                                else
                                                {
                                                    nStyle = getBuchickocontStyle(SContent);
                                                    _sJun = addJun(SContent, nStyle, "idx");
                                                    _sJun = addJun("\r", 0, "idx");
                                                    // A body line that getBuchickocontStyle classifies
                                                    // as NBu also records the position on the item.
                                                    if (nStyle == NBu)
                                                    {
                                                        itemNode.Tag = _axHwpMain_pos;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else if (node.Name == "별표단위")
                        {
                            try
                            {
                                /// 별표 앞까지 문서를 만든다
                                if (!_byulPrinted)
                                {
                                    // _id - 100000 counts the image markers, to which twice the
                                    // dtJun row count and 30 are added: with 5 images and 12 rows
                                    // this gives 5 + 24 + 30 = 59 steps.
                                    Program.progress.setBarVal(_id - 100000 + clsDef.dtJun.Rows.Count * 2 + 30, 0);
                                    // Loads the marker-laden text into the target document;
                                    // jun_gae_TA_sub2 then turns the markers into styles and
                                    // images.
                                    axHwpCtrl_0.SetTextFile(_sJun, "TEXT", "");
                                    Program.progress.perform();
                                    // The page width is passed on so that restored tables can be
                                    // resized to fit the page.
                                    int npageWidth = clsExtMHwp.getPageWidth(axHwpCtrl_0, false);
                                    jun_gae_TA_sub2(axHwpCtrl_0, npageWidth);
                                    // Attachments are always appended after the last page.
                                    clsExtMHwp.MoveLastPage(axHwpCtrl_0);
                                    _byulPrinted = true;
                                }

                                // Attachments without a 별표키, or whose 별표첨부파일구분 does not start with
                                // "hwp", are neither downloaded nor added to the tree.
                                string _byulKey = clsExtMXml.GetAttVal(node, "별표키", "");
                                if (_byulKey == string.Empty)
                                {
                                    continue;
                                }
                                string _byulFileGbn = node.SelectSingleNode("별표첨부파일구분").FirstChild.InnerText.Trim();
                                if (!_byulFileGbn.ToLower().StartsWith("hwp"))
                                {
                                    continue;
                                }
                                string _byulTitle = node.SelectSingleNode("별표제목").FirstChild.InnerText.Trim();
                                // Attachment URL is base/_sfolder/_LawsId/_startdt/key.ext, so a
                                // key "B1" with file type "hwp" ends in "/B1.hwp".
                                string _byulUrl = string.Format("{0}/{1}/{2}/{3}/{4}.{5}", _ImageUrl, _sfolder, _LawsId, _startdt, _byulKey, _byulFileGbn);

                                // An empty return means the download failed, which leads to the
                                // message branch below.
                                string tmpFilePath = clsMCommon.FileDownLoadToPcMsg(_byulUrl, false);
                                if (tmpFilePath != string.Empty)
                                {
                                    // The position is taken at the end of the document before
                                    // inserting, so the tree item points at the start of this
                                    // attachment. If insertHwpCtrlTo fails, saveblockAndInsertTo
                                    // is tried as the second way to copy the content.
                                    clsExtMHwp.MoveLastPage(axHwpCtrl_0);
                                    clsExtMHwp.GetPos(axHwpCtrl_0, ref _axHwpMain_pos, true);
                                    bool Result = false;
                                    axHwpCtrl1_New.Open(tmpFilePath, ExtensionMethods.saveExtension(tmpFilePath), clsWin.versionwarning);
                                    Result = axHwpCtrl1_New.insertHwpCtrlTo(axHwpCtrl_0, true);
                                    if (!Result)
                                    {
                                        Result = axHwpCtrl1_New.saveblockAndInsertTo(axHwpCtrl_0, true);
                                    }
                                }
                                else
                                {
                                    // On a failed download, a new page is added that lists the
                                    // URL, the title and a request to contact the administrator.
                                    axHwpCtrl_0.Run("BreakPage");
                                    clsExtMHwp.MoveLastPage(axHwpCtrl_0);
                                    clsExtMHwp.GetPos(axHwpCtrl_0, ref _axHwpMain_pos, true);
                                    clsExtMHwp.InsertText(axHwpCtrl_0, _byulUrl + "\r" + _byulTitle + "\r파일을 다운로드 하지 못했습니다.\r관리자에게 문의하세요!", NHang);
                                }

                                // The tree item reuses the contid stamped on this element at the
                                // top of the loop.
                                if (_lawTree)
                                {
                                    makeNewTreenode(byulNode, _byulTitle.Trim(), _kctrlID_Base, _axHwpMain_pos);
                                }
                                else
                                {
                                    itemNode.Tag = _axHwpMain_pos;
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
                            }
                        }

                        if (_lawTree)
                        {
                            advTree1.EndUpdate();
                            advTree1.ExpandAll();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
                    }
                }

                /// 별표가 없는 경우에도 문서를 만든다
                if (!_byulPrinted)
                {
                    // Runs only when no 별표단위 element reached the flush above, so the text is still
                    // turned into a styled document.
                    axHwpCtrl_0.SetTextFile(_sJun, "TEXT", "");
                    int nPageWidth = clsExtMHwp.getPageWidth(axHwpCtrl_0, false);
                    jun_gae_TA_sub2(axHwpCtrl_0, nPageWidth);
                }
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
            }
            // Returns the same document object that was passed in, including after an exception
            // caught above.
            return axHwpCtrl_0;
        }

    private string getImgId(string sText)
        {
            /// 법령 이미지 
            string sFileName = string.Empty;
            string sUrl = string.Empty;
            int nIdx = 0;
            string sPattern = string.Empty;
            try
            {
                // For flDownload links, the digits between "flSeq=" and "&" become the name:
                // "...flSeq=4567&..." gives "4567". The .png file is tried first, then the .jpg;
                // if neither exists, the result is empty.
                if (sText.Contains("flDownload"))
                {
                    sPattern = @"flSeq=\d{1,}[&]";
                    Match ma = Regex.Match(sText, sPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    if (ma.Success)
                    {
                        sUrl = ma.Value;
                        sUrl = sUrl.Replace("flSeq=", "");
                        sUrl = sUrl.Replace("&", "");
                        string url1 = string.Format("{0}/{1}/{2}/{3}/{4}", _ImageUrl, _sfolder, _LawsId, _startdt, sUrl + ".png");

                        if (clsMCommon.FileExist(url1))
                        {
                            sFileName = sUrl + ".png";
                        }
                        else
                        {
                            url1 = string.Format("{0}/{1}/{2}/{3}/{4}", _ImageUrl, _sfolder, _LawsId, _startdt, sUrl + ".jpg");
                            if (clsMCommon.FileExist(url1))
                            {
                                sFileName = sUrl + ".jpg";
                            }
                            else
                            {
                                sFileName = string.Empty;
                            }
                        }
                    }

                }
                else if (sText.Contains("<img src=\"http:"))
                {
                    // For absolute src links, the text up to the next quote is split on '/' and
                    // the last part is kept: ".../dir/name.gif" gives "name.gif".
                    sUrl = sText.Replace("<img src=\"http:", "");
                    sUrl = sUrl.Remove(sUrl.IndexOf("\"")).Trim();
                    string[] ar = sUrl.Split(new char[] { '/' });
                    Array.Reverse(ar);
                    sFileName = ar[0];
                }
                else if (sText.Contains("newlaib"))
                {
                    // For newlaib links, the name runs from after "char/" to the first space, or
                    // else the first tab; with neither, the name stays empty.
                    sUrl = sText.Substring(sText.IndexOf("char/") + "char/".Length);
                    nIdx = sUrl.IndexOf(" ");
                    if (nIdx > 0)
                    {
                        sFileName = sUrl.Remove(nIdx);
                    }
                    else {
                        nIdx = sUrl.IndexOf("\t");
                        if (nIdx > 0)
                        {
                            sFileName = sUrl.Remove(nIdx).Trim();
                        }
                    }

                    if (sText.Contains("newlaib/img/char"))
                    {
                        // char images are numbered glyphs: "3.gif" becomes clsDef._sHang[2]. A
                        // name that is not a number keeps the file name through the empty catch.
                        sUrl = sFileName.Replace(".gif", "");
                        try
                        {
                            sFileName = clsDef._sHang[Convert.ToInt32(sUrl) - 1].ToString();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
            }
            return sFileName;
        }

        #endregion

        #region 법령
        /// <summary>
        /// 국가법령정보센터 법령 목록 트리 만들기
        /// </summary>
        /// <param name="dcXml"></param>
        private void PrtLaw_tree(clsMXml.doc_root dcXml)
        {
            try
            {
                // Builds only the outline for a national law. Its addendum loop still calls
                // prtHang, which writes to _sJun, but the next print call clears _sJun first.
                clsExtMHwp.pos _axHwpMain_pos = new clsExtMHwp.pos();
                bool _lawTree = true;

                #region 조문정보 출력

                string sLawName = string.Empty;
                string _gongpo_no = string.Empty;
                string _gongpotime = string.Empty;
                string _ministry = string.Empty;
                string _ministry_tel = string.Empty;
                // This local _startdt hides the field, so the URL date taken from the metadata is
                // not changed here.
                string _startdt = string.Empty;
                string _serial = string.Empty;
                string _jaechung = string.Empty;
                string _gubun = string.Empty;
                string sText = string.Empty;

                XmlNode gibonNode = dcXml.root.SelectSingleNode(_기본정보);
                if (gibonNode != null)
                {
                    if (gibonNode.SelectSingleNode(_법령명_한글) != null) sLawName = gibonNode.SelectSingleNode(_법령명_한글).InnerText;
                    if (gibonNode.SelectSingleNode(_공포일자) != null) _gongpotime = gibonNode.SelectSingleNode(_공포일자).InnerText;
                    if (gibonNode.SelectSingleNode(_공포번호) != null) _gongpo_no = gibonNode.SelectSingleNode(_공포번호).InnerText;
                    if (gibonNode.SelectSingleNode(_소관부처) != null) _ministry = gibonNode.SelectSingleNode(_소관부처).InnerText;
                    if (gibonNode.SelectSingleNode(_시행일자) != null) _startdt = gibonNode.SelectSingleNode(_시행일자).InnerText;
                    if (gibonNode.SelectSingleNode(_제개정구분) != null) _jaechung = gibonNode.SelectSingleNode(_제개정구분).InnerText;
                    if (gibonNode.SelectSingleNode("법령ID") != null) _serial = gibonNode.SelectSingleNode("법령ID").InnerText;
                    if (gibonNode.SelectSingleNode("법종구분") != null) _gubun = gibonNode.SelectSingleNode("법종구분").InnerText;
                    if (gibonNode.SelectSingleNode("전화번호") != null) _ministry_tel = gibonNode.SelectSingleNode("전화번호").InnerText;
                    _lawTitle = sLawName + "_" + _gongpotime.Replace(".", "").Replace("-", "").Trim();
                }

                Node LawNode = new Node();
                Node bonNode = new Node("조문목록");
                Node buchickNode = new Node("부칙목록");
                Node byulNode = new Node("별표목록");
                Node itemNode = new Node();

                if (_lawTree)
                {
                    makeInitTree(advTree1, LawNode, bonNode, buchickNode, byulNode, sLawName);
                }

                // The dates are cut without a length check. A 시행일자 or 공포일자 shorter than eight
                // characters throws, and the outer catch reports it and leaves the tree partly
                // built.
                _startdt = string.Format("{0}.{1}.{2}.", _startdt.Substring(0, 4), _startdt.Substring(4, 2), _startdt.Substring(6, 2));
                _gongpotime = string.Format("{0}.{1}.{2}.", _gongpotime.Substring(0, 4), _gongpotime.Substring(4, 2), _gongpotime.Substring(6, 2));


                try
                {
                    _gongpo_no = Convert.ToInt32(_gongpo_no).ToString();
                }
                catch
                {
                }

                // 조문
                XmlNodeList joMunaNodeList = dcXml.root.SelectNodes("descendant::" + _조문단위);
                string _kctrlID_Base = string.Empty;
                foreach (XmlNode node in joMunaNodeList)
                {
                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }
                    // The tree item text is the whole trimmed first child of 조문내용.
                    sText = node.SelectSingleNode(_조문내용).FirstChild.InnerText.Trim();

                    if (_lawTree)
                    {
                        makeNewTreenode(bonNode, sText, _kctrlID_Base, _axHwpMain_pos);
                    }
                }

                // 부칙
                XmlNodeList buchickNodeList = dcXml.root.SelectNodes("descendant::" + _부칙단위);
                foreach (XmlNode node in buchickNodeList)
                {
                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }

                    // 부칙공포일자, 부칙공포번호 and 부칙내용 must all exist in each unit, or the exception ends
                    // the whole tree build.
                    string _sigh = node.SelectSingleNode("부칙공포일자").InnerText;
                    string _bugnom = node.SelectSingleNode("부칙공포번호").InnerText;
                    XmlNode _dt = node.SelectSingleNode("부칙내용");

                    for (XmlNode RN = _dt.FirstChild; RN != null; RN = RN.NextSibling)
                    {
                        sText = RN.InnerText.Trim();
                        if (sText != string.Empty)
                        {
                            // This tree-only pass still calls prtHang, so addendum text goes into
                            // _sJun while the tree is built.
                            _axHwpMain_pos = prtHang(sText, -1);
                            if (RN == _dt.FirstChild)
                            {
                                if (_lawTree)
                                {
                                    makeNewTreenode(buchickNode, sText, _kctrlID_Base, _axHwpMain_pos);
                                }
                            }
                        }
                    }
                }

                XmlNodeList byulNodeList = dcXml.root.SelectNodes("descendant::별표단위");


                string _byuls = string.Empty;
                int BC = 0;
                foreach (XmlNode node in byulNodeList)
                {
                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }
                    // Each 별표단위 becomes a tree item named by 별표제목, whether or not it has a
                    // downloadable file.
                    string _byulNode = node.SelectSingleNode("별표제목").InnerText.Trim();
                    if (_lawTree)
                    {
                        makeNewTreenode(byulNode, _byulNode, _kctrlID_Base, _axHwpMain_pos);
                    }
                }

                if (_lawTree)
                {
                    advTree1.EndUpdate();
                    advTree1.ExpandAll();
                }
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
            }
        }

        /// <summary>
        /// 국가법령정보센터 법령 출력
        /// 
        ///  _id = 100000;
        ///  _sJun = string.Empty;
        /// </summary>
        /// <param name="dcXml"></param>
        /// <param name="axHwpCtrl_0"></param>
        /// <returns></returns>
        private HwpObjectLib.IHwpObject PrtLaw(clsMXml.doc_root dcXml, HwpObjectLib.IHwpObject axHwpCtrl_0)
        {
            // Second Hwp object used to open downloaded attachments before they are inserted into
            // axHwpCtrl_0.
            HwpObjectLib.IHwpObject axHwpCtrl1_New = clsWin.initHwp();
            try
            {
                _sJun = string.Empty;
                clsDef.dtJun.Rows.Clear();
                _id = 100000;
                clsExtMHwp.pos _axHwpMain_pos = new clsExtMHwp.pos();
                bool _lawTree = false;
                // Same mode test as the other print methods: the designer placeholder means the
                // first build.
                if ( advTree1.Nodes[0].Text == "node1" )
                {
                    _lawTree = true;
                }

                #region 조문정보 출력

                string sLawName = string.Empty;
                string _gongpo_no = string.Empty;
                string _gongpotime = string.Empty;
                string _ministry = string.Empty;
                string _ministry_tel = string.Empty;
                string _sikhangdt = string.Empty;
                string _serial = string.Empty;
                string _jaechung = string.Empty;
                string _gubun = string.Empty;
                string _depmanager = string.Empty;

                XmlNode gibonNode = dcXml.root.SelectSingleNode(_기본정보);
                if (gibonNode != null)
                {
                    if (gibonNode.SelectSingleNode(_법령명_한글) != null) sLawName = gibonNode.SelectSingleNode(_법령명_한글).InnerText;
                    if (gibonNode.SelectSingleNode(_공포일자) != null) _gongpotime = gibonNode.SelectSingleNode(_공포일자).InnerText;
                    if (gibonNode.SelectSingleNode(_공포번호) != null) _gongpo_no = gibonNode.SelectSingleNode(_공포번호).InnerText;
                    if (gibonNode.SelectSingleNode(_소관부처) != null) _ministry = gibonNode.SelectSingleNode(_소관부처).InnerText;
                    if (gibonNode.SelectSingleNode(_시행일자) != null) _sikhangdt = gibonNode.SelectSingleNode(_시행일자).InnerText;
                    if (gibonNode.SelectSingleNode(_제개정구분) != null) _jaechung = gibonNode.SelectSingleNode(_제개정구분).InnerText;
                    if (gibonNode.SelectSingleNode("법령ID") != null) _serial = gibonNode.SelectSingleNode("법령ID").InnerText;
                    if (gibonNode.SelectSingleNode("법종구분") != null) _gubun = gibonNode.SelectSingleNode("법종구분").InnerText;
                    if (gibonNode.SelectSingleNode("전화번호") != null) _ministry_tel = gibonNode.SelectSingleNode("전화번호").InnerText;
                }

                string SContent = string.Empty;

                // The law name is written in the title style and followed by a paragraph break.
                _sJun = addJun(sLawName, NTitle, "idx");
                _sJun = addJun("\r", 0, "idx");

                Node LawNode = new Node();
                Node bonNode = new Node("조문목록");
                Node buchickNode = new Node("부칙목록");
                Node byulNode = new Node("별표목록");
                Node itemNode = new Node();

                if (_lawTree)
                {
                    makeInitTree(advTree1, LawNode, bonNode, buchickNode, byulNode, sLawName);
                }

                // As in PrtLaw_tree, both dates must have at least eight characters. Otherwise the
                // exception skips all remaining output, and the outer catch reports it.
                _sikhangdt = string.Format("{0}.{1}.{2}.", _sikhangdt.Substring(0, 4), _sikhangdt.Substring(4, 2), _sikhangdt.Substring(6, 2));
                _gongpotime = string.Format("{0}.{1}.{2}.", _gongpotime.Substring(0, 4), _gongpotime.Substring(4, 2), _gongpotime.Substring(6, 2));


                try
                {
                    _gongpo_no = Convert.ToInt32(_gongpo_no).ToString();
                }
                catch
                {
                }
                
                // Header in the form "[시행 date] [kind 제N호, date, 제개정구분]".
                SContent = string.Format("[시행 {0}] [{1} 제{2}호, {3}, {4}]", _sikhangdt, _gubun, _gongpo_no, _gongpotime, _jaechung);
                _sJun = addJun(SContent, NLawInfo, "idx");
                _sJun = addJun("\r", 0, "idx");

                // The ministry and its phone number are printed joined by a comma.
                SContent = string.Format("{0},{1}", _ministry, _ministry_tel);
                _sJun = addJun(SContent, NLawInfo, "idx");
                _sJun = addJun("\r", 0, "idx");

                System.Windows.Forms.Application.DoEvents();

                // 조문
                XmlNodeList joMunaNodeList = dcXml.root.SelectNodes("descendant::" + _조문단위);
                string _kctrlID_Base = string.Empty;
                foreach (XmlNode node in joMunaNodeList)
                {
                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }
                    else
                    {
                        // Filter mode: an article is printed only if the tree item with its contid
                        // exists and is checked.
                        _kctrlID_Base = clsExtMXml.GetAttVal(node, "contid", "");
                        itemNode = advTree1.FindNodeByDataKey(_kctrlID_Base);
                        if (itemNode == null || !itemNode.Checked)
                        {
                            continue;
                        }
                    }
                    SContent = string.Empty;
                    SContent = node.SelectSingleNode(_조문내용).FirstChild.InnerText.Trim();
                    // Real articles (조문여부 equal to "조문") are walked element by element by
                    // PrtLaw4Hang; other entries are printed whole in the NJang style.
                    if (node.SelectSingleNode(_조문여부).InnerText == _조문)
                    {
                        PrtLaw4Hang(node, _LawsId);
                    }
                    else
                    {
                        //자치법규 또는 행정규칙적인 경우 조문이 마침표 부호 붙어서 조문의 내용이 번호 이후부터 출력된다
                        _sJun = addJun(SContent, NJang, "idx");
                    }


                    if (_lawTree)
                    {
                        makeNewTreenode(bonNode, SContent, _kctrlID_Base, _axHwpMain_pos);
                    }
                    else
                    {
                        itemNode.Tag = _axHwpMain_pos;
                    }

                    // Every article ends with a paragraph break, which addJun drops if one is
                    // already there.
                    _sJun = addJun("\r", 0, "idx");
                }

                // 부칙
                XmlNodeList buchickNodeList = dcXml.root.SelectNodes("descendant::" + _부칙단위);
                foreach (XmlNode node in buchickNodeList)
                {

                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }
                    else
                    {
                        // Addendum units are filtered by one contid per unit, unlike the per-line
                        // keys used on the 자치법규 path.
                        _kctrlID_Base = clsExtMXml.GetAttVal(node, "contid", "");
                        itemNode = advTree1.FindNodeByDataKey(_kctrlID_Base);
                        if (itemNode == null || !itemNode.Checked)
                        {
                            continue;
                        }
                    }


                    string _sigh = node.SelectSingleNode("부칙공포일자").InnerText;
                    string _bugnom = node.SelectSingleNode("부칙공포번호").InnerText;
                    XmlNode _dt = node.SelectSingleNode("부칙내용");

                    // Each non-empty child of 부칙내용 is printed through prtHang with a style chosen
                    // from its text. Only the first child creates or updates the tree item.
                    for (XmlNode RN = _dt.FirstChild; RN != null; RN = RN.NextSibling)
                    {
                        SContent = RN.InnerText.Trim();
                        if (SContent != string.Empty)
                        {
                            _axHwpMain_pos = prtHang(SContent, -1);
                            if (RN == _dt.FirstChild)
                            {
                                if (_lawTree)
                                {
                                    makeNewTreenode(buchickNode, SContent, _kctrlID_Base, _axHwpMain_pos);
                                }
                                else
                                {
                                    itemNode.Tag = _axHwpMain_pos;
                                }
                            }
                        }
                    }
                }
                // The progress size is computed the same way as on the other paths, with an extra
                // 3 steps.
                Program.progress.setBarVal(_id - 100000 + clsDef.dtJun.Rows.Count * 2 + 3, 0);
                axHwpCtrl_0.SetTextFile(_sJun, "TEXT", "");
                Program.progress.perform();

                /// 표를 포함한 상태로 
                int npageWidth = clsExtMHwp.getPageWidth(axHwpCtrl_0, false);
                // Styles and images are applied before any attachment is appended, so the marker
                // search only sees text produced by addJun.
                jun_gae_TA_sub2(axHwpCtrl_0, npageWidth);
                clsExtMHwp.MoveLastPage(axHwpCtrl_0);

                XmlNodeList byulNodeList = dcXml.root.SelectNodes("descendant::별표단위");


                string _byuls = string.Empty;
                int BC = 0;
                string _byulUrl = string.Empty;

                foreach (XmlNode node in byulNodeList)
                {
                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }
                    else
                    {
                        _kctrlID_Base = clsExtMXml.GetAttVal(node, "contid", "");
                        itemNode = advTree1.FindNodeByDataKey(_kctrlID_Base);
                        if (itemNode == null || !itemNode.Checked)
                        {
                            continue;
                        }
                    }


                    // 별표구분 picks the letter placed in front of the file key; a value not listed
                    // leaves the prefix empty.
                    string _byulGbn = node.SelectSingleNode("별표구분").InnerText.Trim();
                    string _byulsName = string.Empty;
                    if (_byulGbn == "별지") _byulsName = "A";
                    else if (_byulGbn == "별표") _byulsName = "C";
                    else if (_byulGbn == "부록") _byulsName = "D";
                    else if (_byulGbn == "서식") _byulsName = "E";
                    else if (_byulGbn == "별첨") _byulsName = "F";
                    else if (_byulGbn == "부속서") _byulsName = "G";
                    else if (_byulGbn == "붙임") _byulsName = "H";
                    else if (_byulGbn == "서식") _byulsName = "I";
                    else if (_byulGbn == "양식") _byulsName = "J";
                    // The link text only serves as a gate: it must be non-empty and contain '=',
                    // or the attachment is skipped.
                    string _byulLink = node.SelectSingleNode("별표서식파일링크").InnerText.Trim();
                    if (_byulLink == string.Empty)
                    {
                        continue;
                    }
                    int dn = _byulLink.IndexOf("=");
                    if (dn < 0)
                    {
                        continue;
                    }

                    BC++;
                    if (BC > 4) BC = 4;
                    _byulLink = _byulLink.Substring(dn + 1);
                    // The file name comes from the 별표키 attribute, which replaces the value just
                    // cut from the link.
                    _byulLink = clsExtMXml.GetAttVal(node, "별표키", "");
                    // URL layout is base/_sfolder/_LawsId/_startdt/letter+key.hwp; for example,
                    // prefix "C" with key "K1" ends in "/CK1.hwp".
                    _byulUrl = _ImageUrl + "/" + _sfolder + "/" + _LawsId + "/" + _startdt + "/" + _byulsName + _byulLink + ".hwp";
                    string _byulNode = node.SelectSingleNode("별표제목").InnerText.Trim();

                    string tmpFilePath = clsMCommon.FileDownLoadToPcMsg(_byulUrl, false);
                    // The position is taken before the download result is known; the success
                    // branch takes it again at the end of the document.
                    velvetixClass.clsExtMHwp.GetPos(axHwpCtrl_0, ref _axHwpMain_pos, true);
                    if (tmpFilePath != string.Empty)
                    {
                        clsExtMHwp.MoveLastPage(axHwpCtrl_0);
                        clsExtMHwp.GetPos(axHwpCtrl_0, ref _axHwpMain_pos, true);
                        bool Result = false;
                        axHwpCtrl1_New.Open(tmpFilePath, ExtensionMethods.saveExtension(tmpFilePath), clsWin.versionwarning);
                        // If insertHwpCtrlTo reports failure, saveblockAndInsertTo is the second
                        // way to copy the attachment.
                        Result = axHwpCtrl1_New.insertHwpCtrlTo(axHwpCtrl_0, true);
                        if (!Result)
                        {
                            Result = axHwpCtrl1_New.saveblockAndInsertTo(axHwpCtrl_0, true);
                        }
                    }
                    else
                    {
                        axHwpCtrl_0.Run("BreakPage");
                        clsExtMHwp.MoveLastPage(axHwpCtrl_0);
                        clsExtMHwp.GetPos(axHwpCtrl_0, ref _axHwpMain_pos, true);
                        // A failed download leaves a page with the URL, the title and a contact
                        // notice in the NHang style.
                        clsExtMHwp.InsertText(axHwpCtrl_0, _byulUrl + "\r" + _byulNode + "\r파일을 다운로드 하지 못했습니다.\r관리자에게 문의하세요!", NHang);
                    }
                    if (_lawTree)
                    {
                        makeNewTreenode(byulNode, _byulNode, _kctrlID_Base, _axHwpMain_pos);
                    }
                    else
                    {
                        itemNode.Tag = _axHwpMain_pos;
                    }
                }

                if (_lawTree)
                {
                    advTree1.EndUpdate();
                    advTree1.ExpandAll();
                }
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
            }
            return axHwpCtrl_0;
        }

        /// <summary>
        /// 국가법령정보센터 XML 처리
        /// 항호목단
        /// 국가법령정보센터 XML 조문의 레벨
        /// 조문단위 &lt; 항 &lt; 호 &lt; 목 &lt; 단
        /// 엘리먼트명을 찾아 문단레벨을 변경하여 준비01에 적용
        /// </summary>        
        /// <param name="XNode">조문 엘리먼트</param>
        /// <param name="LawID">법령 아이디</param>
        private void PrtLaw4Hang(XmlNode XNode, string LawID)
        {
            // Walks an article depth-first. Each 조문단위, 항, 호, 목 and 단 element prints its own text
            // at its level, and the recursion then visits every child, so 조문단위 > 항 > 호 prints in
            // the styles NJo, NHang, NHo in document order.
            try
            {
                string _Title = string.Empty;
                string _Content = string.Empty;
                string sText = string.Empty;
                int nStyleIdx = NJo;

                // Text nodes and elements with other names print nothing, but their children are
                // still visited below.
                if ((XNode.NodeType == XmlNodeType.Element) &&
                    (XNode.Name == _조문단위 || XNode.Name == _항 || XNode.Name == _호 || XNode.Name == _목 || XNode.Name == _단)
                   )
                {
                    if (XNode.Name == _조문단위)
                    {
                        ///조문단위
                        nStyleIdx = NJo;
                        // The article text is appended without a trailing break; the next prtHang
                        // call adds a "\r" before its own text.
                        sText = XNode.SelectSingleNode(_조문내용).FirstChild.InnerText;
                        _sJun = addJun(sText.Trim(), nStyleIdx, "idx");
                    }
                    else if (XNode.Name == _항)
                    {
                        // 항
                        nStyleIdx = NHang;
                        // Each child of 항내용 is printed separately, so inline image elements and
                        // text keep their order.
                        if (XNode.SelectSingleNode("항내용") != null)
                        {
                            for (XmlNode sNode = XNode.SelectSingleNode("항내용").FirstChild; sNode != null; sNode = sNode.NextSibling)
                            {
                                sText = sNode.InnerText;
                                prtHang(sText, nStyleIdx);
                            }
                        }

                    }
                    else if (XNode.Name == _호)
                    {
                        // 호
                        nStyleIdx = NHo;
                        if (XNode.SelectSingleNode("호내용") != null)
                        {
                            for (XmlNode sNode = XNode.SelectSingleNode("호내용").FirstChild; sNode != null; sNode = sNode.NextSibling)
                            {
                                sText = sNode.InnerText;
                                prtHang(sText, nStyleIdx);
                            }
                        }

                    }
                    else if (XNode.Name == _목)
                    {
                        // 목
                        nStyleIdx = NMok;
                        if (XNode.SelectSingleNode("목내용") != null)
                        {
                            for (XmlNode sNode = XNode.SelectSingleNode("목내용").FirstChild; sNode != null; sNode = sNode.NextSibling)
                            {
                                sText = sNode.InnerText;
                                prtHang(sText, nStyleIdx);
                            }
                        }

                    }

                    else if (XNode.Name == _단)
                    {
                        // 단
                        nStyleIdx = NDan;
                        if (XNode.SelectSingleNode("단내용") != null)
                        {
                            for (XmlNode sNode = XNode.SelectSingleNode("단내용").FirstChild; sNode != null; sNode = sNode.NextSibling)
                            {
                                sText = sNode.InnerText;
                                prtHang(sText, nStyleIdx);
                            }
                        }

                    }

                }
                // 자식 노드
                for (XmlNode cNode = XNode.FirstChild; cNode != null; cNode = cNode.NextSibling)
                {
                    // Recursion reaches the container elements such as 항내용 too, but their names
                    // match none of the five levels, so nothing is printed twice.
                    PrtLaw4Hang(cNode, LawID);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
            }
        }

        /// <summary>
        /// 항호목단 한 줄 또는 이미지를 준비01 문자열에 넣는다
        /// </summary>
        /// <param name="SText">내용</param>
        /// <param name="NStyleIdx">스타일 번호 (0보다 작으면 내용으로 판단)</param>
        /// <returns></returns>
        private clsExtMHwp.pos prtHang(string SText, int NStyleIdx)
        {
            // Returns a new pos, which the caller stores as the position of the addendum item.
            clsExtMHwp.pos pos = new clsExtMHwp.pos();

            try
            {
                // Blank input adds nothing to _sJun.
                if (SText.Trim() == string.Empty) return pos;
                string _Title = string.Empty;
                string _FileName = string.Empty;


                /// 법령 이미지 
                if (SText.Trim().StartsWith("<img id="))
                {
                    // Several images may share one text; splitting on "<img" handles each one in
                    // turn.
                    string[] imgTags = SText.Split(new string[] { "<img" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string imgTag in imgTags)
                    {
                        // The id is taken by removing the tag text: " id=\"123\"></img>" gives
                        // "123".
                        _FileName = imgTag.Replace(" id=\"", "").Replace("<img id=\"", "").Replace("\">", "").Replace("</img>", "").Trim();

                        // Images here are always looked up as .gif under
                        // base/_sfolder/_LawsId/_startdt.
                        _Title = string.Format("{0}/{1}/{2}/{3}/{4}.gif", _ImageUrl, _sfolder, _LawsId, _startdt, _FileName);
                        if (clsMDef.debug) _Title = "http://203.0.113.10:9500/ralrobex/dataFile/law/img/2000.GIF";
                        if (clsMCommon.FileExist(_Title))
                        {
                            _sJun = addJun(_Title, NHang, "img");
                        }
                        else
                        {
                            _sJun = addJun("이미지 못찾음", NHang, "idx");
                            _sJun = addJun("\r", 0, "idx");
                        }
                    }

                }
                else if (SText.Trim() != "</img>")
                {
                    // A negative style means the caller left the choice to getBuchickocontStyle,
                    // which picks the style from the line's numbering.
                    if (NStyleIdx < 0)
                    {
                        NStyleIdx = getBuchickocontStyle(SText);
                    }

                    // The break goes before the text, so every call starts its own paragraph;
                    // addJun ignores the break if _sJun already ends with one.
                    _sJun = addJun("\r", 0, "idx");
                    _sJun = addJun(SText.Trim(), NStyleIdx, "idx");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
            }
            // On an exception the message is shown and an empty position is still returned.
            return pos;
        }
        #endregion

        /// <summary>
        /// 행정규칙 목록 트리 만들기
        /// </summary>
        private void PrtRule_tree(clsMXml.doc_root dcXml)
        {
            try
            {
                HwpObjectLib.IHwpObject axHwpCtrl1_New = clsWin.initHwp();

                // Builds only the outline for an administrative rule. Its one _sJun write, the
                // 담당부서기관명 line, is cleared again when PrtRule starts.
                clsExtMHwp.pos _axHwpMain_pos = new clsExtMHwp.pos();
                bool _lawTree = true;
                // isC is set when any 조문내용 element exists; lines are then classified by
                // getBuchickocontStyle instead of being taken as article headings.
                bool isC = false; // 조문 유무

                int nStyle = NJo;

                #region 조문정보 출력

                string sLawName = string.Empty;
                string _gongpo_no = string.Empty;
                string _gongpotime = string.Empty;
                string _ministry = string.Empty;
                string _ministry_tel = string.Empty;
                // This local _startdt hides the field, so the URL date taken from the metadata
                // stays unchanged.
                string _startdt = string.Empty;
                string _serial = string.Empty;
                string _jaechung = string.Empty;
                string _gubun = string.Empty;
                string _depmanager = string.Empty;
                string _joLgbn = string.Empty;

                XmlNode gibonNode = dcXml.root.SelectSingleNode("행정규칙기본정보");
                if (gibonNode != null)
                {
                    if (gibonNode.SelectSingleNode("행정규칙명") != null) sLawName = gibonNode.SelectSingleNode("행정규칙명").InnerText;
                    if (gibonNode.SelectSingleNode("발령일자") != null) _gongpotime = gibonNode.SelectSingleNode("발령일자").InnerText;
                    if (gibonNode.SelectSingleNode("발령번호") != null) _gongpo_no = gibonNode.SelectSingleNode("발령번호").InnerText;
                    if (gibonNode.SelectSingleNode("소관부처명") != null) _ministry = gibonNode.SelectSingleNode("소관부처명").InnerText;
                    if (gibonNode.SelectSingleNode("행정규칙ID") != null) _serial = gibonNode.SelectSingleNode("행정규칙ID").InnerText;
                    if (gibonNode.SelectSingleNode("제개정구분명") != null) _jaechung = gibonNode.SelectSingleNode("제개정구분명").InnerText;
                    if (gibonNode.SelectSingleNode("시행일자") != null) _startdt = gibonNode.SelectSingleNode("시행일자").InnerText;
                    if (gibonNode.SelectSingleNode("행정규칙종류") != null) _gubun = gibonNode.SelectSingleNode("행정규칙종류").InnerText;
                    if (gibonNode.SelectSingleNode("담당부서기관명") != null) _depmanager = gibonNode.SelectSingleNode("담당부서기관명").InnerText;
                    _lawTitle = sLawName + "_" + _gongpotime.Replace(".", "").Replace("-", "").Trim();
                }

                string sText = string.Empty;
                string SContent = string.Empty;

                Node LawNode = new Node();
                Node bonNode = new Node("조문목록");
                Node buchickNode = new Node("부칙목록");
                Node byulNode = new Node("별표목록");
                Node itemNode = new Node();

                if (_lawTree)
                {
                    makeInitTree(advTree1, LawNode, bonNode, buchickNode, byulNode, sLawName);
                }

                if (_startdt == string.Empty) _startdt = _gongpotime;
                if (_startdt.Length >= 8)
                    _startdt = string.Format("{0}.{1}.{2}.", _startdt.Substring(0, 4), _startdt.Substring(4, 2), _startdt.Substring(6, 2));
                if (_gongpotime.Length >= 8)
                    _gongpotime = string.Format("{0}.{1}.{2}.", _gongpotime.Substring(0, 4), _gongpotime.Substring(4, 2), _gongpotime.Substring(6, 2));


                try
                {
                    _gongpo_no = Convert.ToInt32(_gongpo_no).ToString();
                }
                catch
                {
                }

                try
                {
                    // The ministry (argument 5) comes first: "[시행 date] [ministry kind 제N호, date,
                    // 제개정구분명]".
                    SContent = string.Format("[시행 {0}] [{5} {1} 제{2}호, {3}, {4}]", _startdt, _gubun, _gongpo_no, _gongpotime, _jaechung, _ministry);
                }
                catch (Exception ex)
                {
                    clsMCommon.WMsg(ex);
                }

                SContent = string.Format("{0}", _depmanager);
                _sJun = addJun(SContent, NLawInfo, "idx");
                _sJun = addJun("\r", 0, "idx");

                // 조문
                XmlNodeList joMunaNodeList = dcXml.root.SelectNodes("descendant::조문내용");
                // These are the content elements themselves, not wrapper units, so each one
                // carries its own contid.
                if (joMunaNodeList.Count >= 1)
                {
                    isC = true;
                }
                string _kctrlID_Base = string.Empty;
                foreach (XmlNode node in joMunaNodeList)
                {
                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }

                    // X counts kept lines, so the first kept line always makes a tree item even
                    // when it is not classified as NJo.
                    int X = 0;
                    sText = node.FirstChild.InnerText.Trim();
                    // Only '\n' splits lines here; a '\r' stays inside the line until Trim removes
                    // it at the ends.
                    string[] ar = sText.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string sLine in ar)
                    {
                        /// 법령의 경우 이미지가 조문내용에서 \n으로 문장 1개 있을수 있다
                        if (sLine.Trim() == "</img>")
                        {
                            // Image lines are skipped in the outline because they have no heading
                            // text.
                            continue;
                        }
                        if (sLine.Trim().StartsWith("<img id="))
                        {
                            continue;
                        }

                        if (isC)
                        {
                            SContent = sLine.Trim();
                            nStyle = getBuchickocontStyle(SContent);
                        }
                        else
                        {
                            SContent = sLine;
                            nStyle = NJo;
                        }



                        if (nStyle == NJo || X == 0)
                        {
                            if (_lawTree)
                            {
                                string SContentFirst = string.Empty;

                                // getJangJoTitle keeps only the numbered head of the line. Its
                                // title pattern is greedy and runs to the last ')': "제5조(신청) 신청인은
                                // (별지) 서식" gives "제5조(신청) 신청인은 (별지)".
                                SContentFirst = getJangJoTitle(SContent);

                                // Cutting after the first ')' shortens that example to "제5조(신청)".
                                // The cut happens only when something follows the ')'.
                                int nIdx = SContentFirst.IndexOf(")");
                                if (nIdx > 0 && nIdx < SContentFirst.Length - 1)
                                {
                                    try
                                    {
                                        SContentFirst = SContentFirst.Remove(nIdx + 1);
                                    }
                                    catch
                                    {
                                    }
                                }
                                makeNewTreenode(bonNode, SContentFirst, _kctrlID_Base, _axHwpMain_pos);
                            }
                            else
                            {
                                itemNode.Tag = _axHwpMain_pos;
                            }
                        }
                        X++;
                    }
                }




                /// 부칙
                XmlNodeList buchickNodeList = dcXml.root.SelectNodes("descendant::부칙내용");
                foreach (XmlNode node in buchickNodeList)
                {

                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }

                    sText = node.FirstChild.InnerText.Trim();
                    string[] ar = sText.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string sLine in ar)
                    {
                        SContent = sLine.Trim();
                        // Only lines classified as NBu, meaning they start with 부칙 once spaces are
                        // removed, become addendum tree items. All of them share the element's
                        // contid.
                        nStyle = getBuchickocontStyle(SContent);

                        if (nStyle == NBu)
                        {
                            if (_lawTree)
                            {
                                makeNewTreenode(buchickNode, sLine, _kctrlID_Base, _axHwpMain_pos);
                            }
                        }

                    }
                }

                /// 별표
                string _byuls = string.Empty;
                string _byulsName = string.Empty;
                string _byulLink = string.Empty;
                string _byulUrl = string.Empty;
                string _byulTitle = string.Empty;
                string tmpFilePath = string.Empty;
                int dn = 0;
                int BC = 0;
                XmlNodeList byulNodeList = dcXml.root.SelectNodes("descendant::별표단위");

                foreach (XmlNode node in byulNodeList)
                {

                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }


                    string _byulGbn = node.SelectSingleNode("별표구분").InnerText.Trim();
                    _byulsName = string.Empty;
                    if (_byulGbn == "별지") _byulsName = "A";
                    else if (_byulGbn == "별표") _byulsName = "C";
                    else if (_byulGbn == "부록") _byulsName = "D";
                    else if (_byulGbn == "서식") _byulsName = "E";
                    else if (_byulGbn == "별첨") _byulsName = "F";
                    else if (_byulGbn == "부속서") _byulsName = "G";
                    else if (_byulGbn == "붙임") _byulsName = "H";
                    else if (_byulGbn == "서식") _byulsName = "I";
                    else if (_byulGbn == "양식") _byulsName = "J";
                    // Attachments whose link is empty or has no '=' are left out of the outline.
                    _byulLink = node.SelectSingleNode("별표서식파일링크").InnerText.Trim();
                    if (_byulLink == string.Empty)
                    {
                        continue;
                    }
                    dn = _byulLink.IndexOf("=");
                    if (dn < 0)
                    {
                        continue;
                    }

                    BC++;
                    if (BC > 4) BC = 4;
                    _byulTitle = node.SelectSingleNode("별표제목").InnerText.Trim();

                    if (_lawTree)
                    {
                        makeNewTreenode(byulNode, _byulTitle, _kctrlID_Base, _axHwpMain_pos);
                    }
                }

                /// 첨부파일 처리
                XmlNode att_node = dcXml.root.SelectSingleNode("descendant::첨부파일");
                if (att_node != null)
                {
                    // Children of 첨부파일 are read in order. Each 첨부파일명 sets the title used by the
                    // next 첨부파일링크, which is the element that gets the contid and the tree item.
                    XmlNode chtm = att_node.FirstChild;
                    while (chtm != null)
                    {
                        if (chtm.Name == "첨부파일명")
                        {
                            _byulTitle = chtm.InnerText.Trim();
                        }
                        else if (chtm.Name == "첨부파일링크")
                        {
                            if (_lawTree)
                            {
                                _kctrlID_Base = clsCommon.GetID();
                                clsExtMXml.SetAttVal(chtm, "contid", _kctrlID_Base);
                            }
                            _byulLink = chtm.InnerText.Trim();
                            if (_byulLink == string.Empty)
                            {
                                chtm = chtm.NextSibling;
                                continue;
                            }
                            dn = _byulLink.IndexOf("=");
                            if (dn < 0)
                            {
                                chtm = chtm.NextSibling;
                                continue;
                            }
                            if (_lawTree)
                            {
                                makeNewTreenode(byulNode, _byulTitle, _kctrlID_Base, _axHwpMain_pos);
                            }
                            else
                            {
                                itemNode.Tag = _axHwpMain_pos;
                            }
                        }

                        chtm = chtm.NextSibling;
                    }
                }



                if (_lawTree)
                {
                    advTree1.EndUpdate();
                    advTree1.ExpandAll();
                }
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
            }
        }


        /// <summary>
        /// 행정규칙 출력
        /// 시행일자는 _법령id_기본정보.기본정보.시행일자
        /// </summary>
        private HwpObjectLib.IHwpObject PrtRule(clsMXml.doc_root dcXml, HwpObjectLib.IHwpObject axHwpCtrl_0)
        {
            // Second Hwp object used to open downloaded attachments before they are inserted into
            // axHwpCtrl_0.
            HwpObjectLib.IHwpObject axHwpCtrl1_New = clsWin.initHwp();
            try
            {
                _sJun = string.Empty;
                clsDef.dtJun.Rows.Clear();
                _id = 100000;
                clsExtMHwp.pos _axHwpMain_pos = new clsExtMHwp.pos();
                bool _lawTree = false;
                if (advTree1.Nodes[0].Text == "node1")
                {
                    _lawTree = true;
                }
                // As in the outline builder, isC switches line classification to
                // getBuchickocontStyle.
                bool isC = false; // 조문 유무
                int nStyle = NJo;

                #region 조문정보 출력

                string sImageUrl = string.Empty;
                string sImageName = string.Empty;
                string sLawName = string.Empty;
                string _gongpo_no = string.Empty;
                string _gongpotime = string.Empty;
                string _ministry = string.Empty;
                string _sikhangdt = string.Empty;
                string _serial = string.Empty;
                string _jaechung = string.Empty;
                string _gubun = string.Empty;
                string _depmanager = string.Empty;

                XmlNode gibonNode = dcXml.root.SelectSingleNode("행정규칙기본정보");
                if (gibonNode != null)
                {
                    if (gibonNode.SelectSingleNode("행정규칙명") != null) sLawName = gibonNode.SelectSingleNode("행정규칙명").InnerText;
                    if (gibonNode.SelectSingleNode("발령일자") != null) _gongpotime = gibonNode.SelectSingleNode("발령일자").InnerText;
                    if (gibonNode.SelectSingleNode("발령번호") != null) _gongpo_no = gibonNode.SelectSingleNode("발령번호").InnerText;
                    if (gibonNode.SelectSingleNode("소관부처명") != null) _ministry = gibonNode.SelectSingleNode("소관부처명").InnerText;
                    if (gibonNode.SelectSingleNode("행정규칙ID") != null) _serial = gibonNode.SelectSingleNode("행정규칙ID").InnerText;
                    if (gibonNode.SelectSingleNode("제개정구분명") != null) _jaechung = gibonNode.SelectSingleNode("제개정구분명").InnerText;
                    if (gibonNode.SelectSingleNode("시행일자") != null) _sikhangdt = gibonNode.SelectSingleNode("시행일자").InnerText;
                    if (gibonNode.SelectSingleNode("행정규칙종류") != null) _gubun = gibonNode.SelectSingleNode("행정규칙종류").InnerText;
                    if (gibonNode.SelectSingleNode("담당부서기관명") != null) _depmanager = gibonNode.SelectSingleNode("담당부서기관명").InnerText;
                }

                string sText = string.Empty;
                string SContent = string.Empty;

                // Rule name in the title style; its paragraph break follows after the tree is set
                // up.
                _sJun = addJun(sLawName, NTitle, "idx");

                Node LawNode = new Node();
                Node bonNode = new Node("조문목록");
                Node buchickNode = new Node("부칙목록");
                Node byulNode = new Node("별표목록");
                Node itemNode = new Node();

                if (_lawTree)
                {
                    makeInitTree(advTree1, LawNode, bonNode, buchickNode, byulNode, sLawName);
                }

                _sJun = addJun("\r", 0, "idx");

                if (_sikhangdt == string.Empty) _sikhangdt = _gongpotime;
                if (_sikhangdt.Length >= 8)
                    _sikhangdt = string.Format("{0}.{1}.{2}.", _sikhangdt.Substring(0, 4), _sikhangdt.Substring(4, 2), _sikhangdt.Substring(6, 2));
                if (_gongpotime.Length >= 8)
                    _gongpotime = string.Format("{0}.{1}.{2}.", _gongpotime.Substring(0, 4), _gongpotime.Substring(4, 2), _gongpotime.Substring(6, 2));


                try
                {
                    _gongpo_no = Convert.ToInt32(_gongpo_no).ToString();
                }
                catch
                {
                }

                try
                {
                    // Same header layout as PrtRule_tree, with the ministry first.
                    SContent = string.Format("[시행 {0}] [{5} {1} 제{2}호, {3}, {4}]", _sikhangdt, _gubun, _gongpo_no, _gongpotime, _jaechung, _ministry);
                }
                catch (Exception ex)
                {
                    clsMCommon.WMsg(ex);
                }
                _sJun = addJun(SContent, NLawInfo, "idx");
                _sJun = addJun("\r", 0, "idx");

                SContent = string.Format("{0}", _depmanager);
                _sJun = addJun(SContent, NLawInfo, "idx");
                _sJun = addJun("\r", 0, "idx");

                // 조문
                XmlNodeList joMunaNodeList = dcXml.root.SelectNodes("descendant::조문내용");
                // Any 조문내용 element switches on content-based styling for all of them.
                if (joMunaNodeList.Count >= 1)
                {
                    isC = true;
                }
                string _kctrlID_Base = string.Empty;

                foreach (XmlNode node in joMunaNodeList)
                {
                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }
                    else
                    {
                        // Filter mode: every tree item made from one 조문내용 element shares that
                        // element's key, so the whole element is printed or skipped by the single
                        // item the lookup returns.
                        _kctrlID_Base = clsExtMXml.GetAttVal(node, "contid", "");
                        itemNode = advTree1.FindNodeByDataKey(_kctrlID_Base);
                        if (itemNode == null || !itemNode.Checked)
                        {
                            continue;
                        }
                    }

                    int X = 0;
                    sText = node.FirstChild.InnerText.Trim();
                    string[] ar = sText.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string sLine in ar)
                    {
                        /// 법령의 경우 이미지가 조문내용에서 \n으로 문장 1개 있을수 있다
                        if (sLine.Trim() == "</img>")
                        {
                            continue;
                        }
                        if (sLine.Trim().StartsWith("<img id="))
                        {
                            // The image id is the text left after removing the img tag parts, for
                            // example "<img id=\"77\">" gives "77".
                            sImageName = sLine.Replace("<img id=\"", "").Replace("\">", "").Replace("</img>", "").Trim();
                            // This layout has no '/' between the base and "blaw" and uses the
                            // rule's ID (_serial), so the trimmed ImageURL must end in '/'. The
                            // extension is ".gif" for the PRIRIRA site and ".GIF" for every other
                            // site.
                            if (clsDef.SITE == "PRIRIRA")
                                sImageUrl = string.Format("{0}blaw/{1}/{2}/{3}.gif", _ImageUrl, _serial, _startdt, sImageName);
                            else
                                sImageUrl = string.Format("{0}blaw/{1}/{2}/{3}.GIF", _ImageUrl, _serial, _startdt, sImageName);
                            if (clsMCommon.FileExist(sImageUrl))
                            {
                                // Images here use style 0 and get their own paragraph break; a
                                // missing image becomes 이미지 못찾음 in the NHang style.
                                _sJun = addJun(sImageUrl, 0, "img");
                                _sJun = addJun("\r", 0, "idx");
                            }
                            else
                            {
                                _sJun = addJun("\r", 0, "idx");
                                _sJun = addJun("이미지 못찾음", NHang, "idx");
                                _sJun = addJun("\r", 0, "idx");
                            }
                        }
                        else
                        {
                            if (isC)
                            {
                                SContent = sLine.Trim();
                                // For example, "제3조(목적) ..." gets NJo, "① ..." NHang, "1. ..."
                                // NHo, "가. ..." NMok and "1) ..." NDan.
                                nStyle = getBuchickocontStyle(SContent);
                            }
                            else
                            {
                                SContent = sLine;
                                nStyle = NJo;
                            }

                            _sJun = addJun(SContent, nStyle, "idx");

                            // A line becomes a tree item when it is an article heading or the
                            // first text line of its element.
                            if (nStyle == NJo || X == 0)
                            {
                                if (_lawTree)
                                {
                                    string SContentFirst = string.Empty;
                                    
                                    SContentFirst = getJangJoTitle(SContent);
                                    
                                    int nIdx = SContentFirst.IndexOf(")");
                                    if (nIdx > 0 && nIdx < SContentFirst.Length - 1)
                                    {
                                        try
                                        {
                                            SContentFirst = SContentFirst.Remove(nIdx + 1);
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    makeNewTreenode(bonNode, SContentFirst, _kctrlID_Base, _axHwpMain_pos);
                                }
                                else
                                {
                                    itemNode.Tag = _axHwpMain_pos;
                                }
                            }
                            X++;
                            // Each printed line is closed by a break, which addJun drops if one is
                            // already there.
                            _sJun = addJun("\r", 0, "idx");
                        }
                    }
                }




                /// 부칙
                XmlNodeList buchickNodeList = dcXml.root.SelectNodes("descendant::부칙내용");
                foreach (XmlNode node in buchickNodeList)
                {

                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }
                    else
                    {
                        _kctrlID_Base = clsExtMXml.GetAttVal(node, "contid", "");
                        itemNode = advTree1.FindNodeByDataKey(_kctrlID_Base);
                        if (itemNode == null || !itemNode.Checked)
                        {
                            continue;
                        }
                    }

                    sText = node.FirstChild.InnerText.Trim();
                    string[] ar = sText.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string sLine in ar)
                    {
                        SContent = sLine.Trim();
                        nStyle = getBuchickocontStyle(SContent);
                        // Every addendum line is printed with its computed style; lines classified
                        // as NBu also become or update the tree item.
                        _sJun = addJun(SContent, nStyle, "idx");
                        _sJun = addJun("\r", 0, "idx");

                        if (nStyle == NBu)
                        {
                            if (_lawTree)
                            {
                                makeNewTreenode(buchickNode, sLine, _kctrlID_Base, _axHwpMain_pos);
                            }
                            else
                            {
                                itemNode.Tag = _axHwpMain_pos;
                            }
                        }

                    }
                }
                // Turns the collected text into the styled document before the attachment
                // downloads begin.
                Program.progress.setBarVal(_id - 100000 + clsDef.dtJun.Rows.Count * 2 + 3, 0);
                axHwpCtrl_0.SetTextFile(_sJun, "TEXT", "");
                Program.progress.perform();

                /// 표를 포함한 상태로 
                int npageWidth = clsExtMHwp.getPageWidth(axHwpCtrl_0, false);
                jun_gae_TA_sub2(axHwpCtrl_0, npageWidth);
                clsExtMHwp.MoveLastPage(axHwpCtrl_0);

                /// 별표
                string _byulKey = string.Empty;
                string _byulsName = string.Empty;
                string _byulLink = string.Empty;
                string _byulUrl = string.Empty;
                string _byulTitle = string.Empty;
                string tmpFilePath = string.Empty;
                int dn = 0;
                int BC = 0;
                XmlNodeList byulNodeList = dcXml.root.SelectNodes("descendant::별표단위");

                foreach (XmlNode node in byulNodeList)
                {

                    if (_lawTree)
                    {
                        _kctrlID_Base = clsCommon.GetID();
                        clsExtMXml.SetAttVal(node, "contid", _kctrlID_Base);
                    }
                    else
                    {
                        _kctrlID_Base = clsExtMXml.GetAttVal(node, "contid", "");
                        itemNode = advTree1.FindNodeByDataKey(_kctrlID_Base);
                        if (itemNode == null || !itemNode.Checked)
                        {
                            continue;
                        }
                    }


                    string _byulGbn = node.SelectSingleNode("별표구분").InnerText.Trim();
                    _byulsName = string.Empty;
                    if (_byulGbn == "별지") _byulsName = "A";
                    else if (_byulGbn == "별표") _byulsName = "C";
                    else if (_byulGbn == "부록") _byulsName = "D";
                    else if (_byulGbn == "서식") _byulsName = "E";
                    else if (_byulGbn == "별첨") _byulsName = "F";
                    else if (_byulGbn == "부속서") _byulsName = "G";
                    else if (_byulGbn == "붙임") _byulsName = "H";
                    else if (_byulGbn == "서식") _byulsName = "I";
                    else if (_byulGbn == "양식") _byulsName = "J";
                    _byulLink = node.SelectSingleNode("별표서식파일링크").InnerText.Trim();
                    if (_byulLink == string.Empty)
                    {
                        continue;
                    }
                    dn = _byulLink.IndexOf("=");
                    if (dn < 0)
                    {
                        continue;
                    }

                    BC++;
                    if (BC > 4) BC = 4;
                    // The part after the first '=' is cut from the link, but the 별표키 attribute
                    // replaces it as the file key.
                    _byulKey = _byulLink.Substring(dn + 1);
                    _byulKey = clsExtMXml.GetAttVal(node, "별표키", "");
                    // URL layout is base/_sfolder/rule ID/_startdt/letter+key.hwp.
                    _byulUrl = string.Format("{0}/{1}/{2}/{3}/{4}{5}.hwp", _ImageUrl, _sfolder, _serial, _startdt, _byulsName, _byulKey);
                    _byulTitle = node.SelectSingleNode("별표제목").InnerText.Trim();

                    tmpFilePath = clsMCommon.FileDownLoadToPcMsg(_byulUrl, false);
                    // clsMDef.MSG_SHOW shows each attachment URL before insertion.
                    if (clsMDef.MSG_SHOW) MessageBox.Show(_byulUrl, "SByulUrl-별표파일경로");
                    if (tmpFilePath != string.Empty)
                    {
                        clsExtMHwp.MoveLastPage(axHwpCtrl_0);
                        clsExtMHwp.GetPos(axHwpCtrl_0, ref _axHwpMain_pos, true);
                        bool Result = false;
                        axHwpCtrl1_New.Open(tmpFilePath, ExtensionMethods.saveExtension(tmpFilePath), clsWin.versionwarning);
                        Result = axHwpCtrl1_New.insertHwpCtrlTo(axHwpCtrl_0, true);
                        if (!Result)
                        {
                            Result = axHwpCtrl1_New.saveblockAndInsertTo(axHwpCtrl_0, true);
                        }
                    }
                    else
                    {
                        // A failed download leaves a page that lists the URL and title with a
                        // contact notice.
                        axHwpCtrl_0.Run("BreakPage");
                        clsExtMHwp.MoveLastPage(axHwpCtrl_0);
                        clsExtMHwp.GetPos(axHwpCtrl_0, ref _axHwpMain_pos, true);
                        clsExtMHwp.InsertText(axHwpCtrl_0, _byulUrl + "\r" + _byulTitle + "\r파일을 다운로드 하지 못했습니다.\r관리자에게 문의하세요!", NHang);
                        _sJun = addJun(_byulUrl + " " + _byulTitle + " 파일을 다운로드 하지 못했습니다.\r관리자에게 문의하세요!", NHang, "idx");
                    }
                    if (_lawTree)
                    {
                        makeNewTreenode(byulNode, _byulTitle, _kctrlID_Base, _axHwpMain_pos);
                    }
                    else
                    {
                        itemNode.Tag = _axHwpMain_pos;
                    }
                }

                /// 첨부파일 처리
                XmlNode att_node = dcXml.root.SelectSingleNode("descendant::첨부파일");
                if (att_node != null)
                {
                    // The title for each link comes from the 첨부파일명 element before it, as in
                    // PrtRule_tree.
                    XmlNode chtm = att_node.FirstChild;
                    while (chtm != null)
                    {
                        if (chtm.Name == "첨부파일명")
                        {
                            _byulTitle = chtm.InnerText.Trim();
                        }
                        else if (chtm.Name == "첨부파일링크")
                        {
                            if (_lawTree)
                            {
                                _kctrlID_Base = clsCommon.GetID();
                                clsExtMXml.SetAttVal(chtm, "contid", _kctrlID_Base);
                            }
                            else
                            {
                                // The contid stored on the link element in the first build decides
                                // whether the attachment is printed on a refresh.
                                _kctrlID_Base = clsExtMXml.GetAttVal(chtm, "contid", "");
                                itemNode = advTree1.FindNodeByDataKey(_kctrlID_Base);
                                if (itemNode == null || !itemNode.Checked)
                                {
                                    chtm = chtm.NextSibling;
                                    continue;
                                }
                            }
                            _byulLink = chtm.InnerText.Trim();
                            if (_byulLink == string.Empty)
                            {
                                chtm = chtm.NextSibling;
                                continue;
                            }
                            dn = _byulLink.IndexOf("=");
                            if (dn < 0)
                            {
                                chtm = chtm.NextSibling;
                                continue;
                            }
                            // The key is everything after the first '=': a link ending in "=789"
                            // gives "789", while "a=1&b=2" gives "1&b=2".
                            _byulKey = _byulLink.Substring(dn + 1);
                            _byulUrl = string.Format("{0}/{1}/{2}/{3}/{4}{5}.hwp", _ImageUrl, _sfolder, _serial, _startdt, _byulsName, _byulKey);
                            tmpFilePath = clsMCommon.FileDownLoadToPcMsg(_byulUrl, false);
                            if (clsMDef.MSG_SHOW) MessageBox.Show(_byulUrl, "SByulUrl-별표파일경로");
                            if (tmpFilePath != string.Empty)
                            {
                                clsExtMHwp.MoveLastPage(axHwpCtrl_0);
                                clsExtMHwp.GetPos(axHwpCtrl_0, ref _axHwpMain_pos, true);
                                bool Result = false;
                                axHwpCtrl1_New.Open(tmpFilePath, ExtensionMethods.saveExtension(tmpFilePath), clsWin.versionwarning);
                                Result = axHwpCtrl1_New.insertHwpCtrlTo(axHwpCtrl_0, true);
                                if (!Result)
                                {
                                    Result = axHwpCtrl1_New.saveblockAndInsertTo(axHwpCtrl_0, true);
                                }
                            }
                            else
                            {
                                axHwpCtrl_0.Run("BreakPage");
                                clsExtMHwp.MoveLastPage(axHwpCtrl_0);
                                clsExtMHwp.GetPos(axHwpCtrl_0, ref _axHwpMain_pos, true);
                                clsExtMHwp.InsertText(axHwpCtrl_0, _byulUrl + "\r" + _byulTitle + "\r파일을 다운로드 하지 못했습니다.\r관리자에게 문의하세요!", NHang);

                            }
                            if (_lawTree)
                            {
                                makeNewTreenode(byulNode, _byulTitle, _kctrlID_Base, _axHwpMain_pos);
                            }
                            else
                            {
                                itemNode.Tag = _axHwpMain_pos;
                            }
                        }

                        chtm = chtm.NextSibling;
                    }
                }



                if (_lawTree)
                {
                    advTree1.EndUpdate();
                    advTree1.ExpandAll();
                }
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.TargetSite.ToString());
            }
            return axHwpCtrl_0;
        }

        private string getLawXML(string sURL)
        {
            string sXML = string.Empty;
            try
            {
                // Reads the whole response at sURL as UTF-8 and returns it trimmed.
                WebClient webClient = new WebClient();
                webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                webClient.Encoding = Encoding.UTF8;

                Stream data = webClient.OpenRead(sURL);
                StreamReader reader = new StreamReader(data, Encoding.UTF8);
                sXML = reader.ReadToEnd().Trim();
            }
            catch (Exception ex)
            {
                // Any exception leaves the empty string as the result; the error text built here
                // is not shown.
                string sErMsg = sURL + " getLawXML 에러\n" + ex.ToString();
            }
            return sXML;
        }

        /// <summary>
        /// 문자열에 항, 호목단을 판단한다
        /// </summary>
        /// <param name="SText"></param>
        /// <returns></returns>
        private int GetJoHangGbn(string SText)
        {
            // Lines that match no rule are classed as NBon.
            int ret = NBon;
            try
            {
                Match ma = Regex.Match(SText, _PatternPyunJang, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                Match ma2 = Regex.Match(SText, _PatternJo, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                // Headings are tested before numbered items: chapter-like heads give NJang, titled
                // articles NJo, and lines starting with 부칙 give NBu.
                if (ma.Success) return NJang;
                if (ma2.Success) return NJo;
                if (SText.StartsWith("부칙")) return NBu;

                // The scan starts at index 1, so the first character of clsDef._sHang never marks
                // a 항.
                for (int i = 1; i < clsDef._sHang.Length; i++)
                {
                    if (SText.StartsWith(clsDef._sHang[i].ToString()))
                    {
                        return NHang;
                    }
                }

                // "1." to "99." mark 호; "10." does not match "1." because the second character
                // differs.
                for (int b = 1; b < 100; b++)
                {
                    if (SText.StartsWith(b.ToString() + "."))
                    {
                        return NHo;
                    }
                }

                // 목 markers are the characters of clsDef._sMok from index 1, each followed by '.'.
                for (int b = 1; b < clsDef._sMok.Length; b++)
                {
                    if (SText.StartsWith(clsDef._sMok[b].ToString() + "."))
                    {
                        return NMok;
                    }
                }

                // "1)" to "99)" mark 단. These are tested last, so a line that matched an earlier
                // rule never reaches here.
                for (int b = 1; b < 100; b++)
                {
                    if (SText.StartsWith(b.ToString() + ")"))
                    {
                        return NDan;
                    }
                }
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex);
            }
            return ret;
        }





        /// <summary>
        /// 국가법령정보센터 XML참조
        /// </summary>
        /// <param name="SURL"></param>
        /// <param name="LawId"></param>
        /// <returns></returns>
        private string GetXmlByLawId(string SURL, string LawId, string LawGbn, string startdt)
        {
            // No request is made without a LawId; the empty string makes GetDocRoot's input empty.
            if (LawId == string.Empty) return string.Empty;
            string SXML = string.Empty;
            try
            {
                using WebClient webClient = new WebClient();
                webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");

                // LawId, startdt and LawGbn are sent as query-string parameters appended to the
                // QryJsp URL.
                webClient.QueryString["LawId"] = LawId;
                webClient.QueryString["startdt"] = startdt;
                webClient.QueryString["LawGbn"] = LawGbn;

                ServicePoint servicePoint = ServicePointManager.FindServicePoint(new Uri(SURL));
                // The lease timeout is in milliseconds: 100,000,000 ms is about 27.8 hours before
                // a pooled connection is renewed.
                servicePoint.ConnectionLeaseTimeout = 100000000;

                Encoding encd = System.Text.Encoding.UTF8;

                // The BELRELIA site is decoded as EUC-KR and all other sites as UTF-8.
                if (clsDef.SITE == "BELRELIA")
                {
                    encd = System.Text.Encoding.GetEncoding("euc-kr");
                }

                webClient.Encoding = encd;

                Stream data = webClient.OpenRead(SURL);
                StreamReader reader = new StreamReader(data, encd);
                SXML = reader.ReadToEnd();
                reader.Close();
                SXML = SXML.Trim();
                // A body that is the literal text "null" is treated as no data.
                if (SXML.Equals("null")) SXML = "";
            }
            catch (Exception ex)
            {
                // Errors are shown through clsMCommon.WMsg, and whatever SXML holds, usually
                // empty, is returned.
                clsMCommon.WMsg(ex);
            }
            return SXML;
        }

        private void FrmLawPrt_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the Hwp controls the form created, in either mode.
            velvetixClass.clsMCommon.DisposeHwpCtrl(this);
        }


        private string splitText(string sText)
        {
            /// 조문 정제
            /// 목록번호 줄바꿈 처리
            string _numList = "②③④⑤⑥⑦⑧⑨⑩⑪⑫⑬⑭⑮⑯⑰⑱⑲⑳㉑㉒㉓㉔㉕㉖㉗㉘㉙㉚㉛㉜㉝㉞㉟㊱㊲㊳㊴㊵㊶㊷㊸㊹㊺㊻㊼㊽㊾㊿";

            // Inserts break markers so that each numbered part starts on its own line with a level
            // tag in front.
            string sLine = sText;
            // Every '<' of an img tag starts a new line, and every '>' ends one.
            sLine = sLine.Replace("<img", "\r<img");
            sLine = sLine.Replace(">", ">\r");

            // The list starts at ②, so the first 항 stays on the article line, while " ②" becomes
            // "\r<항>②".
            for (int p = 0; p < _numList.Length; p++)
            {
                sLine = sLine.Replace(" " + _numList[p].ToString(), "\r<항>" + _numList[p].ToString());
                sLine = sLine.Replace("\r\n" + _numList[p].ToString(), "\r<항>" + _numList[p].ToString());
                sLine = sLine.Replace("\r" + _numList[p].ToString(), "\r<항>" + _numList[p].ToString());
            }


            // Numbers 0 to 99 followed by '.' are tagged as 호, so " 3." becomes "\r<호>3.".
            for (int p = 0; p < 100; p++)
            {
                sLine = sLine.Replace(" " + p.ToString() + ".", "\r<호>" + p.ToString() + ".");
                sLine = sLine.Replace("\r\n" + p.ToString() + ".", "\r<호>" + p.ToString() + ".");
                sLine = sLine.Replace("\r" + p.ToString() + ".", "\r<호>" + p.ToString() + ".");
            }

            // "N호의" references are tagged as 호 and get a '.' added after 호의.
            for (int p = 0; p < 100; p++)
            {
                sLine = sLine.Replace(" " + p.ToString() + "호의", "\r<호>" + p.ToString() + "호의.");
                sLine = sLine.Replace("\r\n" + p.ToString() + "호의", "\r<호>" + p.ToString() + "호의.");
                sLine = sLine.Replace("\r" + p.ToString() + "호의", "\r<호>" + p.ToString() + "호의.");
            }

            // Characters of clsDef._sMok followed by '.' are tagged as 목.
            for (int p = 0; p < clsDef._sMok.Length; p++)
            {
                sLine = sLine.Replace(" " + clsDef._sMok[p].ToString() + ".", "\r<목>" + clsDef._sMok[p].ToString() + ".");
                sLine = sLine.Replace("\r\n" + clsDef._sMok[p].ToString() + ".", "\r<목>" + clsDef._sMok[p].ToString() + ".");
                sLine = sLine.Replace("\r" + clsDef._sMok[p].ToString() + ".", "\r<목>" + clsDef._sMok[p].ToString() + ".");
            }

            // Numbers 0 to 99 followed by ')' are tagged as 단, so " 1)" becomes "\r<단>1)".
            for (int p = 0; p < 100; p++)
            {
                sLine = sLine.Replace(" " + p.ToString() + ")", "\r<단>" + p.ToString() + ")");
                sLine = sLine.Replace("\r\n" + p.ToString() + ")", "\r<단>" + p.ToString() + ")");
                sLine = sLine.Replace("\r" + p.ToString() + ")", "\r<단>" + p.ToString() + ")");
            }

            return sLine;
        }


        private string getJocontStyle(string sLine)
        {
            // Adds one level tag in front of the line and leaves untagged any line that matches
            // none of the patterns.
            string sResult = sLine;
            string p1 = @"^[①②③④⑤⑥⑦⑧⑨⑩⑪⑫⑬⑭⑮⑯⑰⑱⑲⑳㉑㉒㉓㉔㉕㉖㉗㉘㉙㉚㉛㉜㉝㉞㉟㊱㊲㊳㊴㊵㊶㊷㊸㊹㊺㊻㊼㊽㊾㊿]";
            // The range 가-허 covers 가 through 하, so "가." to "하." are all read as 목 numbers.
            string p2 = @"^[가-허]\."; 
            string p3 = @"^[0-9]+\)";
            string p4 = @"^\d{1,2}\.";
            string p5 = @"^\d{1,2}의\d{1,2}\.";
            try
            {
                Match ma1 = Regex.Match(sLine, p1, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                Match ma4 = Regex.Match(sLine, p4, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

                Match ma2 = Regex.Match(sLine, p2, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                Match ma3 = Regex.Match(sLine, p3, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                Match ma5 = Regex.Match(sLine, p5, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

                // The order of tests decides ties: circled digits first, then "N.", then 목, then
                // "N)", and finally "N의M.", which also becomes 호.
                if (ma1.Success)
                {
                    sResult = "<항>" + sLine;
                }
                else if (ma4.Success)
                {
                    sResult = "<호>" + sLine;
                }
                else if (ma2.Success)
                {
                    sResult = "<목>" + sLine;
                }
                else if (ma3.Success)
                {
                    sResult = "<단>" + sLine;
                }
                else if (ma5.Success)
                {
                    sResult = "<호>" + sLine;
                }
            }
            catch (Exception)
            {
            }
            return sResult;
        }

        /// <summary>
        /// 부칙, 조, 항호목단 줄의 스타일 번호를 판단한다
        /// </summary>
        /// <param name="sLine"></param>
        /// <returns></returns>
        private int getBuchickocontStyle(string sLine)
        {
            // Spaces are removed only for the 부칙 test, so "부 칙" still gives NBu; the patterns
            // below run on the original line.
            string para = sLine.Replace(" ", "");
            if (para.StartsWith("부칙"))
                return NBu;
            else
            {
                int iHeading = 0;

                string p1 = @"^제\d{1,}[편장절관]";
                string p2 = @"^제\d{1,}조.{0,5}\(.{1,}\)";
                string p2X = @"^제\d{1,}조";
                string p3 = @"^[①②③④⑤⑥⑦⑧⑨⑩⑪⑫⑬⑭⑮⑯⑰⑱⑲⑳㉑㉒㉓㉔㉕㉖㉗㉘㉙㉚㉛㉜㉝㉞㉟㊱㊲㊳㊴㊵㊶㊷㊸㊹㊺㊻㊼㊽㊾㊿]";
                string p4 = @"^[가-허]\.";
                string p5 = @"^[0-9]+\)";
                string p6 = @"^\d{1,2}\.";
                string p7 = @"^\d{1,2}의\d{1,2}\.";
                try
                {
                    // Order: titled article NJo, circled digit NHang, "N." NHo, 목 NMok, "N)" NDan,
                    // "N의M." NHo, plain "제N조" NJo. "100. ..." matches none of them because "N."
                    // allows at most two digits.
                    Match ma0 = Regex.Match(sLine, p2, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma0X = Regex.Match(sLine, p2X, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma1 = Regex.Match(sLine, p3, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma1X = Regex.Match(sLine, p6, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma2 = Regex.Match(sLine, p4, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma3 = Regex.Match(sLine, p5, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma5 = Regex.Match(sLine, p7, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

                    if (ma0.Success) // 조 (제목 포함)
                    {
                        iHeading = NJo;
                    }
                    else if (ma1.Success) // 원문자 형식 
                    {
                        iHeading = NHang;
                    }
                    else if (ma1X.Success) // 숫자반점 형식
                    {
                        iHeading = NHo;
                    }
                    else if (ma2.Success) // 한글 형식
                    {
                        iHeading = NMok;
                    }
                    else if (ma3.Success) // 숫자) 형식
                    {
                        iHeading = NDan;
                    }
                    else if (ma5.Success) // 숫자의 형식
                    {
                        iHeading = NHo;
                    }
                    else if (ma0X.Success) // 조
                    {
                        iHeading = NJo;
                    }
                    else
                    {
                        // Anything else, including chapter heads such as "제2장 총칙", is styled as
                        // NHang.
                        iHeading = NHang;
                    }

                }
                catch (Exception)
                {
                }
                // A regex exception leaves iHeading at 0, the plain paragraph style.
                return iHeading;
            }
        }

        /// <summary>
        /// 장, 조의 제목을 구한다
        /// </summary>
        /// <param name="sLine"></param>
        /// <returns></returns>
        private string getJangJoTitle(string sLine)
        {
            // Returns the numbered head of the line: a titled article first, then a bare "제N조",
            // then a chapter-like head such as "제2장". Other lines are returned as they are.
            string para = sLine.Replace(" ", "");
            string result = string.Empty;


            string p1 = @"^제\d{1,}[편장절관]";
            string p2 = @"^제\d{1,}조.{0,5}\(.{1,}\)";
            string p2X = @"^제\d{1,}조";

            try
            {
                Match ma2 = Regex.Match(sLine, p2, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                Match ma2X = Regex.Match(sLine, p2X, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                Match ma1 = Regex.Match(sLine, p1, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

                // The titled pattern is greedy, so callers that want only "제N조(title)" cut the
                // result after the first ')'.
                if (ma2.Success)
                    result = ma2.Value;
                else if (ma2X.Success)
                    result = ma2X.Value;
                else if (ma1.Success)
                    result = ma1.Value;
                else
                    result = sLine; // 부칙, 별표 등은 그대로
            }
            catch (Exception)
            {
            }
            return result;
        }




        /// <summary>
        /// MakeTag4Text 
        /// </summary>
        /// <param name="Contents"></param>
        /// <param name="GBN"></param>
        /// <returns></returns>
        private string MakeTag4Text(string Contents, string GBN)
        {

            // Turns numbered text into nested XML: hang, ho, mok and dan elements with a contno
            // attribute, each holding cont elements of text.
            string Result = string.Empty;
            Result = Contents.Trim();
            string[] sTags = new[] { "</hang>", "</ho>", "</mok>", "</dan>" };
            string[] sTag = new[] { "hang", "ho", "mok", "dan" };
            // seti[i] is 1 while an element of level i (0 hang to 3 dan) is open; it drives which
            // elements are closed before a new one starts.
            string[] setT = new string[4];
            int[] seti = new int[4];

            string sLineAll = string.Empty;
            string sLineSum = string.Empty;
            string sContcd = string.Empty;
            string sContNo = string.Empty;
            string sContNO = string.Empty;

            string p4 = @"^[①②③④⑤⑥⑦⑧⑨⑩⑪⑫⑬⑭⑮⑯⑰⑱⑲⑳㉑㉒㉓㉔㉕㉖㉗㉘㉙㉚㉛㉜㉝㉞㉟㊱㊲㊳㊴㊵㊶㊷㊸㊹㊺㊻㊼㊽㊾㊿]";
            string p3 = @"^[가-허]\.";
            string p2 = @"^[0-9]+\)";
            string p1 = @"^\d{1,2}\.";
            string p2X = @"^\d{1,2}의\d{1,2}\.";

            string _sContsubno = string.Empty;
            string _sprevContNO = string.Empty;

            
            int nSI = 0;
            // Carriage returns are dropped and lines split on '\n'; blank lines are skipped below.
            string[] lines = Result.Replace("\r", "").Split(new[] { '\n' });
            string sXml = string.Empty;
            MemoryStream mStream = new MemoryStream();
            XmlTextWriter xw = new XmlTextWriter(mStream, Encoding.UTF8);
            xw.Formatting = Formatting.Indented;

            try
            {
                bool firstLine = true;
                foreach (string sLine in lines)
                {
                    _sContsubno = "";
                    sLineAll = sLine.TrimStart(' ');
                    if (sLineAll.Equals(""))
                    {
                        continue;
                    }
                    Match ma0 = System.Text.RegularExpressions.Regex.Match(sLineAll, p4, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma1 = System.Text.RegularExpressions.Regex.Match(sLineAll, p1, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma2 = System.Text.RegularExpressions.Regex.Match(sLineAll, p3, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma3 = System.Text.RegularExpressions.Regex.Match(sLineAll, p2, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match ma4 = System.Text.RegularExpressions.Regex.Match(sLineAll, p2X, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

                    sContNo = "";
                    // A circled digit gets as contno its position in clsDef._sHang.
                    if (ma0.Success)
                    {
                        sContcd = sTag[0];
                        sContNo = ma0.Value;
                        for (int i = 0; i < clsDef._sHang.Length; i++)
                        {
                            if (clsDef._sHang.Substring(i, 1).Equals(sContNo))
                            {
                                sContNO = i.ToString();
                            }
                        }
                    }
                    else if (ma1.Success)
                    {
                        sContcd = sTag[1];
                        sContNo = ma1.Value;
                        // For "12. text", contno is "12".
                        sContNO = sContNo.Remove(sContNo.IndexOf("."));
                    }
                    else if (ma2.Success)
                    {
                        sContcd = sTag[2];
                        sContNo = ma2.Value;
                        // The 목 number is the index of the matching entry in clsDef._sArrMok,
                        // counted from 1.
                        for (int i2 = 1; i2 <= clsDef._sArrMok.Length; i2++)
                        {
                            if (clsDef._sArrMok[i2].Equals(sContNo))
                            {
                                sContNO = i2.ToString();
                                break;
                            }
                        }
                    }
                    else if (ma3.Success)
                    {
                        sContcd = sTag[3];
                        sContNo = ma3.Value;
                        // The 단 number comes from clsCommon.selectDanNum.
                        sContNO = clsCommon.selectDanNum(sContNo);
                    }
                    else if (ma4.Success)
                    {
                        // "3의2." opens a ho with contno "3" and contsubno "2".
                        sContcd = sTag[1]; // 조와 호가 혼재하는 부칙
                        string ex_Content = ma4.Value;
                        sContNO = ex_Content.Remove(ex_Content.IndexOf("의"));
                        _sContsubno = ex_Content.Substring(ex_Content.IndexOf("의") + 1);
                        _sContsubno = _sContsubno.Remove(_sContsubno.IndexOf("."));
                    }
                    else if (firstLine)
                    {
                        // An unnumbered first line opens hang contno "1" so that text always sits
                        // inside a hang.
                        sContcd = sTag[0];
                        sContNO = "1";
                    }

                    // A numbered line, or the first line, first flushes the collected text into
                    // the open element as a cont.
                    if (firstLine || ma0.Success || ma1.Success || ma2.Success || ma3.Success || ma4.Success)
                    {
                        nSI = clsCommon.FindArrayIndex(sTag, sContcd);
                        if (sLineSum.Length > 1)
                        {
                            xw.WriteElementString("cont", makeNewLineSum(_sprevContNO, sLineSum));
                            sLineSum = "";
                        }

                        // Closes the open elements at the new level and every deeper level. For
                        // example, lines "① A", "1. B", "2. C", "② D" give hang(1) > ho(1), ho(2),
                        // then a new hang.
                        for (int i = 3; i >= nSI; i--)
                        {
                            if (seti[i] != 0)
                                xw.WriteEndElement();
                            seti[i] = 0;
                        }

                        // Marks the level as open and writes the element with its number.
                        seti[nSI] = 1;
                        xw.WriteStartElement(sContcd);
                        xw.WriteAttributeString("contno", sContNO);
                        if (ma4.Success)
                        {
                            xw.WriteAttributeString("contsubno", _sContsubno);
                        }
                    }

                    // Continuation lines join the current text with "@@@" between them.
                    if (sLineSum.Trim() == string.Empty)
                    {
                        sLineSum = sLineSum + sLineAll;
                    }
                    else
                    {
                        sLineSum = sLineSum + "@@@" + sLineAll;
                    }
                    _sprevContNO = sContcd;
                    firstLine = false;
                }

                // The last collected text goes into the innermost open element.
                if (sLineSum.Length >= 1)
                {
                    xw.WriteElementString("cont", makeNewLineSum(_sprevContNO, sLineSum));
                    sLineSum = "";
                }

                // Closes every element still open, deepest first.
                for (int i = 3; i >= 0; i--)
                {
                    if (seti[i] != 0)
                        xw.WriteEndElement();
                }

                xw.Flush();
                // Rewinds the stream so that the reader gets everything the writer flushed.
                mStream.Position = 0;

                StreamReader sr = new StreamReader(mStream);
                sXml = sr.ReadToEnd();

                xw.Close();
                sr.Close();
                mStream.Flush();

            }
            catch (Exception ex)
            {
                MessageBox.Show(this.ToString() + ":makeTag4Text \r\n" + Result + "\n\r 오류내용 \n\r: " + ex.ToString());
                // On an exception the whole text becomes a single cont, which the wrap below
                // places in hang contno "1".
                sXml = "<cont>" + Result + "</cont>";
            }

            // Text that starts with a bare cont is wrapped in a hang so that the result always
            // starts with a hang element.
            if (sXml.StartsWith("<cont"))
            {
                sXml = "<hang contno=\"1\">\r" + sXml + "\r</hang>";
            }
            return sXml;

        }

        /// <summary>
        /// 항호목단으로 구분된 줄의 번호와 내용 사이 간격을 맞춘다
        /// </summary>
        /// <param name="sContcd"></param>
        /// <param name="sLineSum"></param>
        /// <returns></returns>
        private string makeNewLineSum(string sContcd, string sLineSum)
        {
            // Leaves exactly one space between the number and the text, using the tag name of the
            // last element.
            string _prefix = string.Empty;
            string _text = string.Empty;
            string sLineResult = sLineSum;
            if (sContcd.Equals("hang"))
            {
                // For hang, a leading character found in clsDef._sHang is split off: "①이 법은"
                // becomes "① 이 법은".
                if (clsDef._sHang.Contains(sLineSum.Substring(0, 1)))
                {
                    _prefix = sLineSum.Substring(0, 1);
                    _text = sLineSum.Substring(1).Trim();
                    sLineResult = _prefix + " " + _text;
                }
            }
            else if (sContcd.Equals("ho") || sContcd.Equals("mok"))
            {
                // For ho and mok, the cut falls after the first '.': "1.정의" becomes "1. 정의". Text
                // without '.' comes back as a space followed by the trimmed text.
                _prefix = sLineSum.Substring(0, sLineSum.IndexOf(".") + 1);
                _text = sLineSum.Substring(sLineSum.IndexOf(".") + 1).Trim();
                sLineResult = _prefix + " " + _text;
            }
            else if (sContcd.Equals("dan"))
            {
                // For dan, the cut falls after the first ')': "1)가" becomes "1) 가".
                _prefix = sLineSum.Substring(0, sLineSum.IndexOf(")") + 1);
                _text = sLineSum.Substring(sLineSum.IndexOf(")") + 1).Trim();
                sLineResult = _prefix + " " + _text;
            }
            return sLineResult;
        }

        /// <summary>
        /// tree 클릭이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void advTree1_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            try
            {
                // Exceptions, including those raised before any viewer exists, are swallowed by
                // the empty catch.
                clsExtMHwp.pos tmpPos = new clsExtMHwp.pos();
                if (hwpA.axHwpCtrl1 == null) return;
                // Selecting the root item returns to the first page.
                if (advTree1.SelectedNode.Level == 0)
                {
                    clsExtMHwp.MoveFirstPage(hwpA.axHwpCtrl1);
                }
                else
                {
                    // Navigation searches the document for the item's text; the position stored in
                    // Tag is not used.
                    string _text = getNodeTxt4Tree(advTree1.SelectedNode);

                    if (_text != string.Empty)
                    {
                        // The cursor is placed on the last page before repeatFind is called with
                        // the item text. SetPos then moves to the found position, and MovePos "27"
                        // follows.
                        clsExtMHwp.MoveLastPage(hwpA.axHwpCtrl1);
                        tmpPos = hwpA.axHwpCtrl1.repeatFind(_text, 1, 0);
                        clsExtMHwp.SetPos(hwpA.axHwpCtrl1, tmpPos, true);
                        hwpA.axHwpCtrl1.MovePos("27", "", "");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private string getNodeTxt4Tree(Node node)
        {
            // Single place that decides which text the document search uses for a tree item.
            string _text = node.Text;
            return _text;
        }

        private void advTree1_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            /// node 체커 처리 
            treeCheck(e.Node);
        }


        private void treeCheck(Node node)
        {
            // Recursively copies the clicked item's check state to every descendant that has a
            // DataKeyString, so unchecking 부칙목록 drops all addenda on the next refresh.
            if (node.HasChildNodes)
            {
                Node _node = node.Nodes[0];

                while (_node != null)
                {
                    // Items without a key keep their own state, but the recursion still passes
                    // through them.
                    if (_node.DataKeyString != string.Empty)
                        _node.Checked = node.Checked;
                    treeCheck(_node);
                    _node = _node.NextNode;
                }
            }
        }


        private void panel1_Resize(object sender, EventArgs e)
        {
            // Keeps the hosted viewer the same size as panel1.
            clsWin.reSize2(hwpA, panel1);
        }

        /// <summary>
        /// 준비01 문자열에 내용을 추가한다
        /// </summary>
        /// <param name="contents"></param>
        /// <param name="styleIdx"></param>
        /// <param name="gbn">[gbn=idx] [gbn=idx,int styleIdx] [gbn=tbl], [gbn=img]</param>
        /// <returns></returns>
        private string addJun(string contents, int styleIdx, string gbn = "idx")
        {
            // Empty content is ignored and _sJun is returned unchanged.
            if (contents == "")
            {
                return _sJun;
            }
            else if (gbn == "idx" && styleIdx < 0)
            {
                // A negative style with "idx" appends the raw text without any marker.
                _sJun += contents;
                return _sJun;
            }
            else if (contents == "\r")
            {
                // A break is added only when _sJun does not already end with "\r", so no empty
                // paragraphs appear.
                if (_sJun.EndsWith("\r")) return _sJun;
                _sJun += contents;
                return _sJun;
            }
            else
            {
                // Images and tables get unique ids: the first is "@$100001#$". The id stays ten
                // characters long until _id passes 999999.
                string sId = string.Format("@${0}#$", (++_id).ToString());//_스트링 형식으로 매번 변경될수 있으므로 고유아이디로
                if (gbn == "tbl" || gbn == "img")
                {
                    _sJun += sId;
                    // The row stores the id, the kind, the style and the URL or HTML, which
                    // jun_gae_TA_sub2_restoreTable uses to insert the content.
                    clsDef.dtJun.Rows.Add(new string[] {
                     sId,
                     gbn,
                     styleIdx.ToString(), // 00 		콤보박스 번호때문에
                     contents            // 표 테이블 HTMLXML		
                    });
                }
                else if (gbn == "idx")
                {
                    // Text markers are shared per style: style 2 always gives "@$styl02#$", which
                    // is also ten characters long.
                    sId = string.Format("@${0}{1}#$", "styl", styleIdx.ToString().PadLeft(2, '0'));
                    // Rows.Find needs a primary key on clsDef.dtJun; only the first text of each
                    // style is stored, and that text is not used later.
                    if (clsDef.dtJun.Rows.Find(sId) == null)
                    {
                        clsDef.dtJun.Rows.Add(new string[] {
                         sId,
                         gbn,
                         styleIdx.ToString(), // 00 		콤보박스 번호때문에
                         contents            // 표 테이블 HTMLXML		
                        });
                    }
                    // Only the marker and the content go into the document text; the marker is
                    // replaced by the style once the document is built.
                    _sJun += sId + contents;
                }
                return _sJun;
            }
        }

        internal void jun_gae_TA_sub2(HwpObjectLib.IHwpObject axHwpCtrl1, int nPageWidth)
        {
            try
            {
                // Styles are applied while the markers are still in the text, because the markers
                // are how each paragraph's style is found; restoreTable removes them afterwards.
                jun_gae_TA_sub2_setStyle(axHwpCtrl1);
                // With no markers registered there is nothing to restore.
                if (clsDef.dtJun.Rows.Count > 0)
                {
                    HwpObjectLib.IHwpObject tmpHwp1 = clsWin.initHwp();
                    jun_gae_TA_sub2_restoreTable(axHwpCtrl1, tmpHwp1, nPageWidth, clsDef.dtJun);
                }
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex.ToString(), "jun_gae_TA_sub2");
            }
            finally
            {
            }
        }

        internal void jun_gae_TA_sub2_setStyle(HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            try
            {
                // Walks the document from the start, one step per MovePos "10", and reads the text
                // of each step until GetSelectedText sets nRet to 101.
                clsExtMHwp.MoveFirstPage(axHwpCtrl1);
                int nRet = 2;
                string SX = string.Empty;
                // Each pass updates the progress form.
                while (nRet != 101)
                {
                    Program.progress.perform();
                    clsExtMHwp.pos pos1 = new clsExtMHwp.pos();
                    clsExtMHwp.GetPos(axHwpCtrl1, ref pos1, true);
                    bool blockOk = axHwpCtrl1.MovePos("10", "", "");
                    clsExtMHwp.GetPos(axHwpCtrl1, ref pos1, false);

                    SX = clsExtMHwp.GetSelectedText(axHwpCtrl1, pos1, ref nRet); // 셀렉트 만들어서 하이라이트 시킨 텍스트를 잡아 냄
                    string sGbn = string.Empty;
                    if (SX != null && SX.StartsWith("@$"))
                    {
                        // Every marker is ten characters long, so the first ten characters of a
                        // step that starts with "@$" form the dtJun key.
                        sGbn = SX.Substring(0, 10);

                        DataRow sDr = clsDef.dtJun.Rows.Find(sGbn);
                        if (sDr != null)
                        {
                            string sIdx = sDr["idx"].ToString();
                            int iIdx = Convert.ToInt32(sIdx);
                            // The style number stored with the marker is applied to the current
                            // paragraph.
                            clsExtMHwp.StyleEx(axHwpCtrl1, iIdx);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex.ToString(), "junTA_sub2_setStyle");
            }
            finally
            {
            }
        }

        internal void jun_gae_TA_sub2_restoreTable(HwpObjectLib.IHwpObject axHwpCtrl1, HwpObjectLib.IHwpObject hwpTemp, int nPageWidth, DataTable dtJun)
        {
            // 표, 그림도 후처리

            try
            {
                // Uses one RepeatFind action and one parameter set for all searches.
                HwpObjectLib.IDHwpAction pDHA = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("RepeatFind");
                HwpObjectLib.IDHwpParameterSet pDHPST = (HwpObjectLib.IDHwpParameterSet)pDHA.CreateSet();
                pDHA.GetDefault(pDHPST);

                // The search starts from the first page; each row's search then continues from
                // wherever the previous one left the cursor.
                clsExtMHwp.MoveFirstPage(axHwpCtrl1);

                // 1. 서식과 표를 처리한다.
                axHwpCtrl1.SetMessageBoxMode(16);                
                // Runs once per marker row, in the order in which addJun registered them.
                foreach (DataRow dr in dtJun.Rows)
                {
                    Program.progress.perform();
                    string sId = dr["id"].ToString();
                    string sGbn = dr["gbn"].ToString();
                    string sIdx = dr["idx"].ToString();
                    int iIdx = Convert.ToInt32(sIdx);
                    string sCont = dr["cont"].ToString();

                    pDHPST.SetItem("FindString", sId);
                    pDHPST.SetItem("ReplaceString ", "");
                    pDHPST.SetItem("IgnoreFindString", 0);
                    pDHPST.SetItem("IgnoreMessage", 1);
                    pDHPST.SetItem("Direction", 0);
                    pDHPST.SetItem("FindType", 1);
                    bool blockOk = pDHA.Execute(pDHPST);
                    clsExtMHwp.pos pos0 = clsExtMHwp.GetSelectedPos(axHwpCtrl1);

                    // Style markers need nothing at this stage; styling was done earlier and the
                    // markers are removed by the final loop.
                    if (sGbn == "idx")
                    {
                    }
                    else if (sGbn == "tbl")
                    {
                        // The table's HTML is built in the scratch document, resized to the page
                        // width, and inserted as HWP content at the found marker.
                        hwpTemp.Clear("1");
                        hwpTemp.SetTextFile(sCont, "HTML", "insertfile");
                        clsExtMHwp.tableResizeLeft(hwpTemp, nPageWidth, 1, 1);
                        object contentOfnewHwp = hwpTemp.GetTextFile("HWP", "").ToString();
                        axHwpCtrl1.SetTextFile(contentOfnewHwp, "HWP", "insertfile");
                        clsExtMHwp.StyleEx(axHwpCtrl1, iIdx);

                    }
                    else if (sGbn == "img")
                    {
                        // The image URL is downloaded and inserted at the marker, then styled.
                        hwpInsertImage(axHwpCtrl1, sCont);
                        clsExtMHwp.StyleEx(axHwpCtrl1, iIdx);
                    }
                    // "Delete" runs after every row, including style-marker rows.
                    axHwpCtrl1.Run("Delete");
                }
                // Style markers appear once per paragraph, so they are cleared here by a
                // replace-all for each row rather than by the single find above.
                foreach (DataRow dr in clsDef.dtJun.Rows)
                {
                    Program.progress.perform();
                    clsExtMHwp.MoveFirstPage(axHwpCtrl1);
                    string sId = dr["id"].ToString();
                    string sGbn = dr["gbn"].ToString();
                    clsExtMHwp.allReplaceString(axHwpCtrl1, sId, "");
                }

            }
            catch (Exception ex)
            {
                clsMCommon.WMsg(ex.ToString(), "junTA_sub2_restoreTable");
            }
            finally
            {
            }
        }

        internal void hwpInsertImage(HwpObjectLib.IHwpObject axHwpCtrl1, string sImageUrl)
        {
            // The URL is downloaded to a local file first; an empty path inserts nothing, and the
            // marker is later cleared, leaving that spot empty.
            string sFilePath = clsMCommon.FileDownLoadToPc(sImageUrl);
            if (sFilePath == "") return;
            axHwpCtrl1.InsertPicture(sFilePath, "", "", "", "", "", "", "");
        }

    }




}
