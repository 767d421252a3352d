/*
 * Runs the contract and general advisory review window. It embeds HWP editors in panels, downloads
 * the files named in clsDef.metaXml, and lets the user copy contract articles into a
 * review-opinion document, then save it to the server or the PC. FrmEvvitroLaw_Shown drives setup:
 * it attaches hwp1 (source) and hwp2 (opinion), picks the mode from clsDef.SubJob, builds the
 * navigation trees, then opens the opinion file. The makeMokcha methods scan a source document for
 * article headings and insert a named field at each heading. They either list the headings as
 * checkable tree nodes or, in copy mode, gather the checked articles in the scratch control
 * axHwpCtrl3 and insert the result into hwp2. Tree nodes keep each heading's start position in
 * Tag, so copy mode needs a tree from an earlier pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using HwpObjectLib;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

using velvetixClass;

namespace AutoReport
{
    public partial class FrmEvvitroLaw : Form
    {
        /// <summary>
        /// Off-screen HWP control used only by the PC save: buttonItem_saveToPc copies hwp2's
        /// document into it and saves that copy.
        /// </summary>
        private HwpObjectLib.IHwpObject axHwpCtrl4Save = clsWin.initHwp(0);
        /// <summary>
        /// Scratch HWP control for copy mode; checked articles are gathered here before the whole
        /// document is inserted into hwp2. openContractFile clears it after opening a contract.
        /// </summary>
        private HwpObjectLib.IHwpObject axHwpCtrl3 = clsWin.initHwp(0);

        /// <summary>
        /// Embedded editor in panel1 that shows the single contract, or the selected
        /// general-advisory attachment; the single-file scan reads from it.
        /// </summary>
        private clsWin.hwpAuto hwp1;
        /// <summary>
        /// Embedded editor in panel2 that holds the review-opinion document, which the toolbar
        /// formats, copied articles go into and both save buttons write out.
        /// </summary>
        private clsWin.hwpAuto hwp2;

        /// <summary>
        /// Created only by makeMokcha_계약자문. Its selected tab index is the index into contfiles, so
        /// code that reads it must run after that method.
        /// </summary>
        private SuperTabControl superTabControl1;

        /// <summary>
        /// Per-contract state in multiple-contract mode: its own embedded editor, its own article
        /// tree and the display name shown on its tab.
        /// </summary>
        private struct contfile
        {
            internal clsWin.hwpAuto hwp3;
            internal AdvTree advTree;
            internal string afileName;
            internal string afileViewName;
        }
        /// <summary>
        /// Indexed by superTabControl1.SelectedTabIndex. Entries past the number of successful
        /// downloads keep default values, with null hwp3 and advTree.
        /// </summary>
        private contfile[] contfiles;

        /// <summary>
        /// Set in general advisory mode or when metaXml has multipleContFiles = Y. In contract mode
        /// it switches from the single-file tree to the tabbed trees, and it decides which scan
        /// buttonItem_moveMokcha runs.
        /// </summary>
        private bool _multipleContFiles = false;
        /// <summary>
        /// Server path of the single contract, read from the contfile element of metaXml.
        /// </summary>
        private String _contfile = String.Empty;
        /// <summary>
        /// Server path of the review-opinion file; its folder also locates the EVVITRO_004_1.hwp
        /// template.
        /// </summary>
        private String _viewfile = String.Empty;
        /// <summary>
        /// Display name of the opinion. The server save offers it for editing, and the PC save uses
        /// it as the file name.
        /// </summary>
        private String _viewfilename = String.Empty;
        /// <summary>
        /// Local copy of _viewfile, downloaded on the first openViewFile call and reused by later
        /// ones.
        /// </summary>
        private String _viewfilePc = String.Empty;
        /// <summary>
        /// Upload endpoint handed to SaveToServer.
        /// </summary>
        private String _SaveJsp = String.Empty;
        /// <summary>
        /// Last path segment of _viewfile; it decides template handling and is the default upload
        /// name.
        /// </summary>
        private String _saveViewFile = String.Empty;
        /// <summary>
        /// True only when clsDef.SubJob is FrmEvvitroLaw; it picks the contract trees over the
        /// attachment tree.
        /// </summary>
        private bool _bContract = false;
        /// <summary>
        /// Endpoint passed to clsCommon.deleteFile after each download.
        /// </summary>
        private String _DeleteUrl = String.Empty;
        /// <summary>
        /// Local copy of the EVVITRO_004_1.hwp template, reopened by the copy mode of
        /// makeMokcha_4계약자문 and makeMokcha_new on every run.
        /// </summary>
        private String _evvitro_004_1Pc = String.Empty;
        /// <summary>
        /// Server path of that template, derived from _viewfile's folder.
        /// </summary>
        private String _evvitro_004_1 = String.Empty;

        /// <summary>
        /// These controls are declared here rather than with the other designer fields;
        /// InitializeComponent still creates and lays them out.
        /// </summary>
        SplitContainer splitContainer1;
        SplitContainer splitContainer2;
        AdvTree advTree1;
        Node node1;
        NodeConnector nodeConnector1;
        DevComponents.DotNetBar.ElementStyle elementStyle1;

        /// <summary>
        /// 생성자
        /// </summary>
        public FrmEvvitroLaw()
        {
            // Only builds the controls; HWP editors are attached and documents loaded later, in
            // FrmEvvitroLaw_Shown.
            InitializeComponent();
        }

        private void FrmEvvitroLaw_Load(object sender, EventArgs e)
        {
        }
        private void FrmEvvitroLaw_Shown(object sender, EventArgs e)
        {
            // The form is maximized before the editors are embedded in panel1 and panel2, and
            // again at the end of setup.
            WindowState = FormWindowState.Maximized;

            // Both editors must exist before anything below opens a document: openContractFile,
            // makeMokcha and openViewFile use hwp1 or hwp2 directly.
            hwp_hwp1();

            hwp_hwp2();
            // Processes pending window messages from the embedding before any document is loaded.
            Application.DoEvents();

            // The sub-job name chooses the mode. Any value other than the two handled here leaves
            // _bContract false, so setup falls through to the general-advisory attachment tree.
            if (clsDef.SubJob.Equals("FrmEvvitroLaw"))
            {
                panel_contract.BringToFront();
                this.advTree1.BringToFront();
                _bContract = true;
                this.Text = "계약자문 의견(ver 5.0)";
            }
            else if (clsDef.SubJob.Equals("FrmEvvitroConsult"))
            {
                // Both modes use panel_contract, and panel_consult stays behind it. In this mode
                // advTree2 is raised over advTree1 in the left pane.
                panel_contract.BringToFront();
                this.advTree2.BringToFront();
                _bContract = false;

                // General advisory always takes the multiple-file path for the contfile lookup
                // below. It also hides the article-copy button.
                _multipleContFiles = true;
                buttonItem_moveMokcha.Visible = false;
                this.Text = "일반자문 의견(ver 5.0)";
            }

            // The metadata flag can also force multiple-file mode in contract advisory.
            if (clsMXml.GetValueFromXml(clsDef.metaXml, "multipleContFiles") == "Y")
            {
                _multipleContFiles = true;
            }
            // With MSG_SHOW set, each value read during setup is also shown in a message box.
            if (clsMDef.MSG_SHOW)
            {
                MessageBox.Show(clsMXml.GetValueFromXml(clsDef.metaXml, "multipleContFiles"), "_multipleContFiles");
            }

            if (_multipleContFiles)
            {
                // In multiple-file mode the contfile element holds a DID key rather than a path.
                // The matching PARAM value from TB_LM_ALLDOWN replaces it in metaXml.
                String sDid = clsMXml.GetValueFromXml(clsDef.metaXml, "contfile");
                if (clsMDef.MSG_SHOW)
                {
                    MessageBox.Show(sDid, "sDid");
                }

                // Skipped when the key is empty or debug is set, which leaves metaXml unchanged.
                if (sDid != String.Empty && !clsMDef.debug)
                {
                    // Single quotes are doubled so the key stays inside one SQL string literal; a
                    // key O'1 becomes 'O''1' in the query.
                    String sSql = String.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", sDid.Replace("'", "''"));
                    if (clsMDef.MSG_SHOW)
                    {
                        MessageBox.Show(sSql, "sSql");
                    }

                    String afiles = clsCommon.getDataFromDB(sSql, sDid, "PARAM");

                    if (clsMDef.MSG_SHOW)
                    {
                        MessageBox.Show(afiles, "afiles");
                    }

                    // Only the exact text <contfile>key</contfile> is replaced. If the element is
                    // written differently, for example with attributes or inner spaces, metaXml
                    // stays as it was.
                    clsDef.metaXml = clsDef.metaXml.Replace(String.Format("<contfile>{0}</contfile>", sDid), String.Format("<contfile>{0}</contfile>", afiles));
                }
            }
            
            // Read after the lookup above, so this and every later read sees the updated metaXml.
            _DeleteUrl = clsMXml.GetValueFromXml(clsDef.metaXml, "DeleteUrl"); 
            _viewfile = clsMXml.GetValueFromXml(clsDef.metaXml, "viewfile", true);
            if (_viewfile != String.Empty)
            {
                String[] s = _viewfile.Split('/');
                Array.Reverse(s);
                // Swaps the file name for the EVVITRO_004_1.hwp template in the same server
                // folder. For example, "a/b/x.hwp" becomes "a/b/EVVITRO_004_1.hwp". Replace
                // changes every occurrence of that name in the path.
                _evvitro_004_1 = _viewfile.Replace(s[0], "EVVITRO_004_1.hwp");
                // Downloaded once here. Copy mode reopens this local copy on every run, so each
                // opinion insert starts from the template.
                _evvitro_004_1Pc = clsMCommon.FileDownLoadToPc(_evvitro_004_1);
            }
            _viewfilename = clsMXml.GetValueFromXml(clsDef.metaXml, "viewfilename");
            _SaveJsp = clsMXml.GetValueFromXml(clsDef.metaXml, "SaveJsp");

            // Contract mode builds the article tree or trees before the opinion file is opened at
            // the end; general mode builds the attachment tree instead.
            if (_bContract)
            {
                if (_multipleContFiles)
                {
                    // Multiple files: makeMokcha_계약자문 builds one tab, tree and editor for each
                    // afile element.
                    makeMokcha_계약자문();
                }
                else
                {
                    // Single file: the contract comes from the contfile path. No tree is built
                    // when that path is empty or the file fails to open.
                    _contfile = clsMXml.GetValueFromXml(clsDef.metaXml, "contfile");
                    if (_contfile != String.Empty)
                    {
                        if (openContractFile(_contfile))
                        {
                            // 계약 조문 만들기 -> 왼쪽 네비게이션 영역에 출력
                            makeMokcha(hwp1.axHwpCtrl1, true);
                        }
                    }
                }
            }
            else
            {
                // Attachment list for general advisory. Each child node's Tag is a local path that
                // advTree2_AfterNodeSelect opens.
                makeMokcha2();
                // Selecting index 1 raises advTree2_AfterNodeSelect, so an attachment is shown at
                // once. The root node carries no Tag and would be ignored there.
                this.advTree2.SelectedIndex = 1;
                // Event_nodeClick2 only pumps pending window messages.
                Event_nodeClick2(sender, e);
            }
           

            if (_viewfile != String.Empty)
            {
                // Opens the opinion in hwp2 after the source trees are built; for the two shared
                // templates this also fills header fields from metaXml.
                openViewFile(_viewfile);                
            }

            WindowState = FormWindowState.Maximized;
            // Applies the fixed splitter layout once everything is loaded.
            sizeA();
        }

        private void FrmEvvitroLaw_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the embedded HWP controls attached to this form.
            clsMCommon.DisposeHwpCtrl(this);
        }

        private bool openContractFile(String contractFile)
        {
            try
            {
                // The last '/' segment is the file name: "docs/x/a.docx" gives "a.docx".
                String[] s1 = contractFile.Split('/');
                Array.Reverse(s1);
                String serverFile = s1[0];
                FileInfo serverFile_fileInfo = new FileInfo(serverFile);

                // Downloads _contfile, the same value the caller passes, keeping the extension so
                // the local copy can be opened by format.
                String localfile = clsMCommon.FileDownLoadToPc(_contfile, serverFile_fileInfo.Extension);
                // The server copy is deleted right after the download, before the result is
                // checked.
                clsCommon.deleteFile(_DeleteUrl, serverFile_fileInfo.Name);

                // An empty local path means the download failed, and no document is opened.
                if (localfile == String.Empty)
                {
                    return false;
                }
                // The lower-cased extension picks the import format: .hwp and .hwpx open natively,
                // .docx as OOXML and .doc as MSWORD. Any other extension opens nothing but still
                // returns true.
                if (serverFile_fileInfo.Extension.ToLower() == ".hwp" || serverFile_fileInfo.Extension.ToLower() == ".hwpx")
                {
                    hwp1.axHwpCtrl1.Open(localfile);
                }
                else if (serverFile_fileInfo.Extension.ToLower() == ".docx")
                {
                    hwp1.axHwpCtrl1.Open(localfile,"OOXML","");
                }
                if (serverFile_fileInfo.Extension.ToLower() == ".doc")
                {
                    hwp1.axHwpCtrl1.Open(localfile,"MSWORD","");
                }
                // Clears the scratch control so a later copy run starts from an empty document.
                axHwpCtrl3.Clear("");
                return true;
            }
            catch (Exception e)
            {
                // Any exception is shown through WMsg and returned as false, so setup skips
                // makeMokcha.
                clsMCommon.WMsg(e);
                return false;
            }
        }

        // 검토의견(hwp)
        private bool openViewFile(String viewFile)
        {
            try
            {
                // Same last-segment rule as openContractFile: "a/b/EVVITRO_004.hwp" gives
                // _saveViewFile "EVVITRO_004.hwp".
                String[] s = viewFile.Split('/');
                Array.Reverse(s);
                _saveViewFile = s[0];

                // The server copy is deleted below, so a later call reopens the first download.
                if (_viewfilePc == String.Empty) _viewfilePc = clsMCommon.FileDownLoadToPc(viewFile);
                String localfile = _viewfilePc;
                // hwp2 always opens the cached local copy, so buttonItem_refresh reloads the
                // downloaded version.
                hwp2.axHwpCtrl1.Open(localfile);

                // EVVITRO_004.hwp and EVVITRO_005.hwp are shared templates. They are never
                // deleted from the server, and only they get their header fields filled from
                // metaXml.
                if (_saveViewFile != "EVVITRO_004.hwp" && _saveViewFile != "EVVITRO_005.hwp")
                {
                   clsCommon.deleteFile(_DeleteUrl, _saveViewFile);
                }

                // Each header field is filled from the metaXml element of the same name; date,
                // dept and title are copied as they are.
                if (_saveViewFile == "EVVITRO_004.hwp" || _saveViewFile == "EVVITRO_005.hwp")
                {
                    String sDate = clsMXml.GetValueFromXml(clsDef.metaXml, "date");
                    clsExtMHwp.InsertFieldText(hwp2.axHwpCtrl1, "date", sDate);
                    String sDept = clsMXml.GetValueFromXml(clsDef.metaXml, "dept");
                    clsExtMHwp.InsertFieldText(hwp2.axHwpCtrl1, "dept", sDept);
                    String sTitle = clsMXml.GetValueFromXml(clsDef.metaXml, "title");
                    clsExtMHwp.InsertFieldText(hwp2.axHwpCtrl1, "title", sTitle);
                    String sAfile = clsMXml.GetValueFromXml(clsDef.metaXml, "filename");
                    // filename holds a DID key, and its PARAM value lists the attached documents.
                    if (sAfile != String.Empty)
                    {
                        String sSql = String.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", sAfile.Replace("'", "''"));
                        String afiles = clsCommon.getDataFromDB(sSql, sAfile, "PARAM");
                        // An empty result becomes a single space, so the adddoc field is still
                        // written.
                        if (afiles == String.Empty)
                        {
                            afiles = " ";
                        }

                        // Entries are separated by "@@", and each separator becomes a line break
                        // plus a space: "a.pdf@@b.hwp" becomes "a.pdf\r\n b.hwp".
                        afiles = afiles.Replace("@@", "\r\n ");
                        clsExtMHwp.InsertFieldText(hwp2.axHwpCtrl1, "adddoc", afiles);
                        // Cancel drops any selection left after the field is filled.
                        hwp2.axHwpCtrl1.Run("Cancel");
                    }
                    // sasil is also a DID key, and its PARAM text goes into the sasil field.
                    sAfile = clsMXml.GetValueFromXml(clsDef.metaXml, "sasil");
                    if (sAfile != String.Empty)
                    {
                        String sSql = String.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", sAfile.Replace("'", "''"));
                        String sSasil = clsCommon.getDataFromDB(sSql, sAfile, "PARAM");
                        // With no stored text the field gets a prompt asking the user to enter the
                        // facts. Otherwise "^^" marks line breaks, so "x^^y" becomes "x\r\ny".
                        if (sSasil == String.Empty)
                        {
                            sSasil = "사실관계를 입력하세요!";
                        }
                        else
                        {
                            sSasil = sSasil.Replace("^^", "\r\n");
                        }

                        clsExtMHwp.InsertFieldText(hwp2.axHwpCtrl1, "sasil", sSasil);
                    }
                    
                }
                // Also covers a SubJob that matched neither mode, since _bContract is false then
                // too.
                if (!_bContract)
                {
                    buttonItem_moveMokcha.Visible = false;
                }

                return true;
            }
            catch (Exception e)
            {
                clsMCommon.WMsg(e);
                return false;
            }
        }
        
        /// <summary>
        /// 일반자문 첨부파일 목록을 트리로 보여준다.
        /// </summary>
        private void makeMokcha2()
        {
            // Builds a two-level tree in advTree2: a fixed root, and one child for each afile
            // element. Each child is labelled with the element text and tagged with the local path
            // of its downloaded serverfile attribute.
            try
            {
                this.advTree2.BringToFront();

                Node node0 = new Node();

                // Clearing first rebuilds the tree from scratch, and BeginUpdate defers redrawing
                // until EndUpdate below.
                this.advTree2.Nodes.Clear();
                this.advTree2.BeginUpdate();
                node0.Text = "일반자문 첨부파일";
                node0.NodeClick += this.Event_nodeClick2;
                node0.NodeDoubleClick += Event_nodeDoubleClick2;
                this.advTree2.Nodes.Add(node0);

                clsMXml.doc_root xDoc = new clsMXml.doc_root(clsDef.metaXml);

                // Every afile element under the root counts, at any depth.
                XmlNodeList nodeList = xDoc.root.SelectNodes("descendant::afile");

                String afiles = String.Empty;

                foreach (XmlNode node in nodeList)
                {

                    Node child = new Node(node.InnerText);

                    String serverFile = clsExtMXml.GetAttVal(node, "serverfile");
                    // An empty result is treated as a failed download.
                    String localfile = clsMCommon.FileDownLoadToPc(serverFile, true);
                    if (localfile == String.Empty)
                    {
                        clsMCommon.WMsg("파일을 다운로드 하지 못했습니다.\r" + serverFile, "서버파일다운로드 오류");
                        // A failed file gets a message and no node, and it is left out of the
                        // deletion list.
                        continue;
                    }
                    FileInfo localfile_fileInfo = new FileInfo(localfile);
                    afiles = afiles + "@" + localfile_fileInfo.Name;
                    child.Tag = localfile;
                    child.NodeClick += this.Event_nodeClick2;
                    child.NodeDoubleClick += Event_nodeDoubleClick2;  // tree node 더블 클릭할때 아래를 동작하라
                    node0.Nodes.Add(child);
                }

                this.advTree2.EndUpdate();
                this.advTree2.ExpandAll(); // advTree2 트리구조 펼치기

                // One deletion call after the loop covers every downloaded file.
                clsCommon.deleteFile(_DeleteUrl, afiles);
            }
            catch (Exception e)
            {
                // Any failure, including unreadable metaXml, is reported, and the nodes added so
                // far stay in the tree.
                clsMCommon.WMsg(e);
            }
        }

        private void makeMokcha_계약자문()
        {
            // Builds the multiple-contract view. A tab control is created in code over the left
            // pane with one tab for each downloaded afile, and each tab holds its own article
            // tree. Each contract also gets its own embedded editor in splitContainer2.Panel1.
            try
            {
                superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
                ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
                // Added to the same panel as the designer trees, and raised over them below.
                this.splitContainer1.Panel1.Controls.Add(this.superTabControl1);

                // 
                // ControlBox
                // 
                this.superTabControl1.ControlBox.CloseBox.Name = "";
                this.superTabControl1.ControlBox.MenuBox.Name = "";
                this.superTabControl1.ControlBox.Name = "";
                this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
                this.superTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.superTabControl1.Location = new System.Drawing.Point(0, 0);
                this.superTabControl1.Name = "superTabControl1";
                // Tab reordering stays off. The handlers index contfiles by SelectedTabIndex, so a
                // moved tab would point at the wrong contract.
                this.superTabControl1.ReorderTabsEnabled = false;
                this.superTabControl1.SelectedTabFont = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold);
                this.superTabControl1.SelectedTabIndex = 0;
                this.superTabControl1.Size = new System.Drawing.Size(242, 479);
                this.superTabControl1.TabFont = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                this.superTabControl1.TabIndex = 0;
                this.superTabControl1.Text = "superTabControl1";
                ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
                this.superTabControl1.BringToFront();

                clsMXml.doc_root xDoc = new clsMXml.doc_root(clsDef.metaXml);
                XmlNodeList nodeList = xDoc.root.SelectNodes("descendant::afile");
                // contfiles gets one slot for each afile element, even when some downloads fail
                // later.
                int fileCount = nodeList.Count;

                contfiles = new contfile[fileCount];

                // i counts successful downloads only, because a failed file hits continue before
                // i++. This keeps tab i, contfiles[i] and the tree named "advTree" + i in step.
                int i = 0;
                foreach (XmlNode node in nodeList)
                {
                    String serverFile = clsExtMXml.GetAttVal(node, "serverfile");
                    String localfile = clsMCommon.FileDownLoadToPc(serverFile, true);
                    if (localfile == String.Empty)
                    {
                        clsMCommon.WMsg("파일을 다운로드 하지 못했습니다.\r" + serverFile, "서버파일다운로드 오류");
                        continue;
                    }
                    // The afile text is both the stored display name and the tab title.
                    contfiles[i].afileViewName = node.InnerText;
                    if (i >= 0)
                    {
                        superTabControl1.CreateTab(contfiles[i].afileViewName);
                    }
                    // A new tree for each tab. Inside this loop the local names hide the form
                    // fields advTree1 and node1.
                    AdvTree advTree1 = new AdvTree();
                    Node node1 = new Node();
                    NodeConnector nodeConnector1 = new NodeConnector();
                    DevComponents.DotNetBar.ElementStyle elementStyle1 = new DevComponents.DotNetBar.ElementStyle();

                    // 
                    // advTree1
                    // 
                    advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
                    advTree1.AllowDrop = true;
                    advTree1.BackColor = System.Drawing.SystemColors.Window;
                    advTree1.BackgroundStyle.Class = "TreeBorderKey";
                    advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                    advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
                    advTree1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
                    advTree1.Location = new System.Drawing.Point(0, 0);
                    advTree1.Name = "advTree" + i.ToString();
                    advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            node1});
                    // The connector and node style are the form-level ones, shared with the
                    // designer tree advTree1.
                    advTree1.NodesConnector = this.nodeConnector1;
                    advTree1.NodeStyle = this.elementStyle1;
                    advTree1.PathSeparator = ";";
                    advTree1.Size = new System.Drawing.Size(100, 100);
                    advTree1.Styles.Add(this.elementStyle1);
                    advTree1.TabIndex = 0;
                    advTree1.Text = "advTree1";
                    // 
                    // node1
                    // 
                    node1.Expanded = true;
                    node1.Name = "node1";
                    node1.Text = "node1";
                    // 
                    // nodeConnector1
                    // 
                    nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
                    // 
                    // elementStyle1
                    // 
                    elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                    elementStyle1.Name = "elementStyle1";
                    elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
                    //
                    superTabControl1.SelectedTabIndex = i;
                    // Selecting tab i just before this makes SelectedPanel and SelectedTab the tab
                    // just created, so the tree lands in it.
                    superTabControl1.SelectedPanel.Controls.Add(advTree1);
                    superTabControl1.SelectedTab.Text = contfiles[i].afileViewName;
                    advTree1.Dock = System.Windows.Forms.DockStyle.Fill;

                    // 조문 가져와서 보여주기
                    contfiles[i].hwp3 = hwp_hwp3(contfiles[i].hwp3, splitContainer2.Panel1);
                    FileInfo localfile_fileInfo = new FileInfo(localfile);
                    // hwp_hwp3 above creates a new editor, because each entry's hwp3 starts null,
                    // and embeds it in splitContainer2.Panel1 next to the others. The contract
                    // opens there.
                    contfiles[i].hwp3.axHwpCtrl1.Open(localfile);

                    contfiles[i].advTree = advTree1;
                    // Scans the contract just opened, inserting a field at each article heading
                    // and filling this tab's tree with the headings.
                    makeMokcha_4계약자문(contfiles[i].hwp3.axHwpCtrl1, advTree1, true);
                    i++;

                    // Both handlers find the tree and editor through the selected tab, not through
                    // the sender.
                    advTree1.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree0_AfterNodeSelect);
                    advTree1.NodeClick += new TreeNodeMouseEventHandler(this.advTree0_NodeClick);
                }

                // Attached after the loop, so creating and selecting tabs above does not call the
                // handler while contfiles is still being filled.
                superTabControl1.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(this.superTabControl1_SelectedTabChanged);
                // Returning to the first tab raises the handler when another tab was selected.
                // That raises the first tree and shows only the first contract.
                superTabControl1.SelectedTabIndex = 0;
            }
            catch (Exception e)
            {
                clsMCommon.WMsg(e);
            }
        }
        /// <summary>
        /// Jumps the selected tab's editor to the field named after the chosen heading. The scan
        /// gave each article a field with its heading as the name, so the node "제3조(목적)" finds the
        /// field "제3조(목적)".
        /// </summary>
        private void advTree0_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            int i = superTabControl1.SelectedTabIndex;
            if (contfiles[i].advTree.SelectedNode != null)
            {
                clsExtMHwp.MoveToFieldExM(contfiles[i].hwp3.axHwpCtrl1, contfiles[i].advTree.SelectedNode.Text, false, true, false);
            }
        }

        /// <summary>
        /// Passes the clicked node's check state down to its descendants.
        /// </summary>
        private void advTree0_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            treeCheck(e.Node);
        }

        private void superTabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            // One index serves both the tab control and contfiles.
            int i = superTabControl1.SelectedTabIndex;

            // Every tab tree sits in one panel area, so the chosen tab's tree must be raised on
            // top. The contract views share one panel too, so only the chosen tab's view is shown.
            contfiles[i].advTree.BringToFront();
            // Entries with null hwp3 are skipped.
            for (int j = 0; j < contfiles.Length; j++)
                if (contfiles[j].hwp3 != null) contfiles[j].hwp3.axHwpCtrl1.XHwpWindows.Active_XHwpWindow.Visible = j == i ? 1 : 0;
        }
        private void advTree2_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            // Opens the selected attachment by the extension of its Tag path. HWP formats go into
            // hwp1 and panel1 is raised; PDFs go to webBrowser1, which is raised. Anything else
            // clears hwp1 and is opened outside the form.
            if (this.advTree2.SelectedNode != null)
            {
                // The root node has no Tag, so selecting it does nothing.
                if (this.advTree2.SelectedNode.Tag == null)
                    return;
                String fileName = this.advTree2.SelectedNode.Tag.ToString();
                if (fileName == String.Empty) return;

                // Only the text after the last '/' is used. FileInfo reads its extension, and
                // ToLower makes "x.PDF" match ".pdf".
                String[] s = fileName.Split('/');
                Array.Reverse(s);
                String serverFile = s[0];

                FileInfo serverFile_fileInfo = new FileInfo(serverFile);
                if ((serverFile_fileInfo.Extension.ToLower() == ".hwp") || (serverFile_fileInfo.Extension.ToLower() == ".hwpx"))
                {
                    hwp1.axHwpCtrl1.Open(this.advTree2.SelectedNode.Tag.ToString());
                    panel1.BringToFront();
                }
                else if (serverFile_fileInfo.Extension.ToLower() == ".pdf")
                {
                    webBrowser1.Navigate(fileName);
                    webBrowser1.BringToFront();
                }
                else
                {
                    hwp1.axHwpCtrl1.Clear("1");
                    String localfile = clsMCommon.FileDownLoadToPc(fileName);
                    // Process.Start opens the local file with the program the shell associates
                    // with its extension.
                    Process.Start(localfile);
                }
            }
        }

        public void Event_nodeClick2(object sender, EventArgs e)
        {
            // Only pumps pending window messages.
            Application.DoEvents();
        }

        public void Event_nodeDoubleClick2(object sender, EventArgs e)
        {
        }

        // evvitro_004_1 을 <뷰어1>의 내용을 복사 ( 목차 위주로 -> <검토의견>)으로 조문 만들기
        // 계약자문 (여러 계약서 파일)
        private void makeMokcha_4계약자문(HwpObjectLib.IHwpObject axHwpCtrl_0, AdvTree advTree1, bool bMakeTree)
        {
            // Scans the given source document from its first line for article headings such as
            // "제3조(목적)" and inserts a field named after each one at its start. In tree mode the
            // headings become checked child nodes of a new root in advTree1, each tagged with its
            // start position. In copy mode each checked article is copied, followed by a "(검토의견)"
            // line, into axHwpCtrl3, which is loaded from EVVITRO_004_1. The old js–je range in
            // hwp2 is then deleted and the result is inserted at js.
            try
            {
                // Set once any heading is found. If none is found, the article-copy button is
                // disabled at the end.
                bool _editCheck = false;
                advTree1.BringToFront();
                Node node0 = new Node();
                Cell cell1 = new Cell();
                advTree1.AllowDrop = true;
                node0.Expanded = true;

                if (bMakeTree)
                {
                    // Tree mode clears old nodes, and BeginUpdate defers redrawing until
                    // EndUpdate.
                    advTree1.Nodes.Clear();
                    advTree1.BeginUpdate();
                    node0.Text = "계약서 조문";
                    node0.CheckBoxVisible = true;
                    node0.Cells.Add(cell1);
                    node0.Checked = true;
                    node0.NodeClick += this.Event_nodeClick;
                    node0.NodeDoubleClick += Event_nodeDoubleClick;
                    advTree1.Nodes.Add(node0);
                }
                else
                {
                    // Copy mode starts from a fresh copy of the EVVITRO_004_1 template.
                    axHwpCtrl3.Clear("1");
                    axHwpCtrl3.Open(_evvitro_004_1Pc);
                    clsExtMHwp.MoveFirstPage(axHwpCtrl3);
                }
                // Controls of these three kinds are removed from the source before the scan, and
                // the source document itself is changed.
                clsExtMHwp.DeleteCtrlM(axHwpCtrl_0, "%clk");
                clsExtMHwp.DeleteCtrlM(axHwpCtrl_0, "head");
                clsExtMHwp.DeleteCtrlM(axHwpCtrl_0, "foot");

                // The scan always starts at the first page of the source.
                clsExtMHwp.MoveFirstPage(axHwpCtrl_0);

                // iCol is passed by reference to GetSelectedText, which updates it. The loop ends
                // once iCol becomes 101, or earlier when a line starting with 부칙 is read.
                int iCol = 2; //컬럼번호
                // Each heading pattern needs 제, a number and 조, with up to five characters between
                // them, then a title in (), 【】 or []. All three are anchored at the start of the
                // text read.
                String sRegex1 = @"^제.{0,5}\d{1,}.{0,5}조.{0,5}\(.{1,}\)";
                String sRegex2 = @"^제.{0,5}\d{1,}.{0,5}조.{0,5}\【.{1,}\】";
                String sRegex3 = @"^제.{0,5}\d{1,}.{0,5}조.{0,5}\[.{1,}\]";

                int checkCount = 0;
                while (iCol != 101) // 문서의 마지막 줄 만날 때까지
                {
                    clsExtMHwp.pos Sp;
                    Sp = new clsExtMHwp.pos();
                    // Records the caret as the start of the span, moves once, then records the new
                    // caret as its end. The text between is one scan step.
                    clsExtMHwp.GetPos(axHwpCtrl_0, ref Sp, true);

                    bool bRes = axHwpCtrl_0.MovePos("10", "", "");
                    clsExtMHwp.GetPos(axHwpCtrl_0, ref Sp, false);

                    String sValue = clsExtMHwp.GetSelectedText(axHwpCtrl_0, Sp, ref iCol);

                    // Spaces are removed first, so "부 칙" also ends the scan, and nothing after it
                    // is examined.
                    if (sValue.Replace(" ", "").StartsWith("부칙"))
                    {
                        break;
                    }

                    // All three patterns are tried. When several match, the 【】 match is used
                    // before the [] match, and [] before ().
                    Match match1 = Regex.Match(sValue, sRegex1, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match match2 = Regex.Match(sValue, sRegex2, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match match3 = Regex.Match(sValue, sRegex3, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    if (match1.Success || match2.Success || match3.Success)
                    {
                        String matchValue = match1.Value;
                        if (match2.Success)
                            matchValue = match2.Value;
                        else if (match3.Success)
                            matchValue = match3.Value;

                        // The greedy .{1,} can run to the last closing bracket, so the name is cut
                        // at the first one: "제3조(목적) 이 계약(갑)" gives "제3조(목적)". For a 【】 or []
                        // match without ")", IndexOf gives -1, so this yields "" before the name
                        // is replaced below.
                        String mokchaName = matchValue.Substring(0, matchValue.IndexOf(")") + 1);
                        if (match2.Success)
                        {
                            mokchaName = matchValue.Substring(0, matchValue.IndexOf("】") + 1);
                        }
                        else if (match3.Success)
                        {
                            mokchaName = matchValue.Substring(0, matchValue.IndexOf("]") + 1);
                        }

                        // The field is inserted at the span's start, then the caret returns to the
                        // span's end so the next step continues after this heading.
                        clsExtMHwp.SetPos(axHwpCtrl_0, Sp, true);
                        clsExtMHwp.InsertFieldTemplate(axHwpCtrl_0, mokchaName, "", "", 0, false);

                        clsExtMHwp.SetPos(axHwpCtrl_0, Sp, false);
                        _editCheck = true;
                        if (bMakeTree)
                        {

                            // The node text equals the field name; advTree0_AfterNodeSelect and
                            // FindNodeByText below both match on it.
                            Node child = new Node(mokchaName);

                            child.CheckBoxVisible = true;

                            cell1 = new Cell();
                            child.Cells.Add(cell1);

                            child.Checked = true;

                            child.NodeClick += this.Event_nodeClick;
                            child.NodeDoubleClick += Event_nodeDoubleClick;  // tree node 더블 클릭할때 아래를 동작하라
                            // Tag keeps this heading's start position. Copy mode reads it from the
                            // next sibling as the end of the article before it.
                            child.Tag = Sp;

                            node0.Nodes.Add(child);
                            Application.DoEvents();
                        }
                        else
                        {
                            // Copy mode works only against a tree built by an earlier tree-mode
                            // scan. FindNodeByText returns one node, so two identical headings
                            // resolve to that same node.
                            Node treeChecked = advTree1.FindNodeByText(mokchaName);
                            if (treeChecked != null)
                            {
                                if (treeChecked.Checked)
                                {
                                    // An article runs from its heading to the next heading's
                                    // start, for example from "제3조(목적)" up to the start of "제4조".
                                    // The last heading has no next node, so its span ends one more
                                    // move past its own line.
                                    Node next = treeChecked.NextNode;
                                    if (next != null)
                                    {
                                        clsExtMHwp.pos Ep;
                                        Ep = (clsExtMHwp.pos)next.Tag;
                                        Sp.elist = Ep.slist;
                                        Sp.epara = Ep.spara;
                                        Sp.epos = Ep.spos;
                                    }
                                    else
                                    {
                                        bRes = axHwpCtrl_0.MovePos("10", "", "");
                                        clsExtMHwp.GetPos(axHwpCtrl_0, ref Sp, false);
                                    }
                                    clsExtMHwp.SelectTextM(axHwpCtrl_0, Sp);
                                    // The selected article is taken in HWP format and pasted at
                                    // the end of the scratch document, keeping its formatting.
                                    object saveblock = axHwpCtrl_0.GetTextFile("HWP", "saveblock");

                                    axHwpCtrl_0.Run("Cancel");

                                    Application.DoEvents();

                                    // 문서의 끝으로 이동 후 선택된 조문을 복사
                                    clsExtMHwp.MoveLastPage(axHwpCtrl3);
                                    axHwpCtrl3.SetTextFile(saveblock, "HWP", "insertfile");
                                    ++checkCount;
                                    // After each article the scratch document is saved under the
                                    // relative names "1.hwp", "2.hwp" and so on.
                                    ExtensionMethods.SaveAs(axHwpCtrl3, String.Format("{0}.hwp", checkCount));

                                    clsExtMHwp.MoveLastPage(axHwpCtrl3);
                                    // A line break and a "(검토의견)" heading follow each copied
                                    // article, for the reviewer's text.
                                    clsExtMHwp.BreakLine(axHwpCtrl3);
                                    clsExtMHwp.InsertText(axHwpCtrl3, "(검토의견)\r\r");
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }
                if (bMakeTree)
                {
                    advTree1.EndUpdate();
                    advTree1.ExpandAll(); // advTree1 트리구조 펼치기
                    Application.DoEvents();
                }
                else
                {
                    clsExtMHwp.pos sp;
                    sp = new clsExtMHwp.pos();

                    // Everything between the js and je fields of the opinion is deleted first, so
                    // a second run replaces the articles inserted earlier instead of stacking
                    // them.
                    if (clsExtMHwp.MoveToFieldExM(hwp2.axHwpCtrl1, "js", false, false, false))
                    {
                        clsExtMHwp.GetPos(hwp2.axHwpCtrl1, ref sp, true);
                        if (clsExtMHwp.MoveToFieldExM(hwp2.axHwpCtrl1, "je", false, true, false))
                        {
                            clsExtMHwp.GetPos(hwp2.axHwpCtrl1, ref sp, false);
                            clsExtMHwp.SelectTextM(hwp2.axHwpCtrl1, sp);
                            hwp2.axHwpCtrl1.Run("Delete");
                        }
                    }
                    // 검토의견 문서의 js 필드 위치에 체크된 조문이 삽입됨
                    if (clsExtMHwp.MoveToFieldExM(hwp2.axHwpCtrl1, "js", false, false, false))
                    {
                        // A paragraph break is added at js, and the whole scratch document is
                        // inserted at the caret there.
                        clsExtMHwp.InsertText(hwp2.axHwpCtrl1, "\r");
                    }
                    clsExtMHwp.DeleteCtrlM(axHwpCtrl3, "%clk");
                    clsExtMHwp.DeleteCtrlM(axHwpCtrl3, "head");
                    clsExtMHwp.DeleteCtrlM(axHwpCtrl3, "foot");
                    // 글꼴 지정
                    axHwpCtrl3.Run("SelectAll");
                    // All copied text is set to 함초롬바탕 at size 1200 before the transfer.
                    axHwpCtrl3.CharShape("함초롬바탕", 1200);
                    object saveblock = axHwpCtrl3.GetTextFile("HWP", "saveblock");
                    hwp2.axHwpCtrl1.SetTextFile(saveblock, "HWP", "insertfile");
                }
                // Disabled only when no heading was found in the whole scan.
                if (!_editCheck) buttonItem_moveMokcha.Enabled = false;

                // Leaves the source editor at its first page.
                clsExtMHwp.MoveFirstPage(axHwpCtrl_0);
            }
            catch (Exception e)
            {
                // Any failure is reported, and the scan ends where it stood.
                clsMCommon.WMsg(e);
            }
        }

        // evvitro_004_1 을 <뷰어1>의 내용을 복사 ( 목차 위주로 -> <검토의견>)으로 조문 만들기
        // copy 기능 -> 검토의견 만들기
        // 계약자문
        private void makeMokcha_new(HwpObjectLib.IHwpObject axHwpCtrl_0, AdvTree advTree1, bool bMakeTree)
        {
            // Same scan as makeMokcha_4계약자문; buttonItem_moveMokcha runs it with bMakeTree false in
            // multiple-file mode. Its copy branch differs: it applies StyleEx 9 after each
            // heading, sets 휴먼명조 at 1200, keeps the js–je range, and inserts at hwp2's current
            // caret. It then saves the scratch copy under a random name in TmpPath.
            try
            {
                bool _editCheck = false;
                advTree1.BringToFront();
                Node node0 = new Node();
                Cell cell1 = new Cell();

                if (bMakeTree)
                {
                    advTree1.Nodes.Clear();
                    advTree1.BeginUpdate();
                    node0.Text = "계약서 조문";
                    node0.CheckBoxVisible = true;
                    node0.Cells.Add(cell1);
                    node0.Checked = true;
                    node0.NodeClick += this.Event_nodeClick;
                    node0.NodeDoubleClick += Event_nodeDoubleClick;
                    advTree1.Nodes.Add(node0);
                }
                else
                {
                    axHwpCtrl3.Clear("1");
                    // The template is reloaded, so each run starts from EVVITRO_004_1 again.
                    axHwpCtrl3.Open(_evvitro_004_1Pc);
                    clsExtMHwp.MoveFirstPage(axHwpCtrl3);
                }
                clsExtMHwp.DeleteCtrlM(axHwpCtrl_0, "%clk");
                clsExtMHwp.DeleteCtrlM(axHwpCtrl_0, "head");
                clsExtMHwp.DeleteCtrlM(axHwpCtrl_0, "foot");

                clsExtMHwp.MoveFirstPage(axHwpCtrl_0);

                int iCol = 2; //컬럼번호
                String sRegex1 = @"^제.{0,5}\d{1,}.{0,5}조.{0,5}\(.{1,}\)";
                String sRegex2 = @"^제.{0,5}\d{1,}.{0,5}조.{0,5}\【.{1,}\】";
                String sRegex3 = @"^제.{0,5}\d{1,}.{0,5}조.{0,5}\[.{1,}\]";

                while (iCol != 101) // 문서의 마지막 줄 만날 때까지
                {
                    clsExtMHwp.pos Sp;
                    Sp = new clsExtMHwp.pos();
                    clsExtMHwp.GetPos(axHwpCtrl_0, ref Sp, true);

                    bool bRes = axHwpCtrl_0.MovePos("10", "", "");
                    clsExtMHwp.GetPos(axHwpCtrl_0, ref Sp, false);

                    String sValue = clsExtMHwp.GetSelectedText(axHwpCtrl_0, Sp, ref iCol);

                    if (sValue.Replace(" ", "").StartsWith("부칙"))
                    {
                        break;
                    }

                    Match match1 = Regex.Match(sValue, sRegex1, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match match2 = Regex.Match(sValue, sRegex2, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match match3 = Regex.Match(sValue, sRegex3, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    if (match1.Success || match2.Success || match3.Success)
                    {
                        String matchValue = match1.Value;
                        if (match2.Success)
                            matchValue = match2.Value;
                        else if (match3.Success)
                            matchValue = match3.Value;

                        String mokchaName = matchValue.Substring(0, matchValue.IndexOf(")") + 1);
                        if (match2.Success)
                        {
                            mokchaName = matchValue.Substring(0, matchValue.IndexOf("】") + 1);
                        }
                        else if (match3.Success)
                        {
                            mokchaName = matchValue.Substring(0, matchValue.IndexOf("]") + 1);
                        }

                        clsExtMHwp.SetPos(axHwpCtrl_0, Sp, true);
                        clsExtMHwp.InsertFieldTemplate(axHwpCtrl_0, mokchaName, "", "", 0, false);

                        clsExtMHwp.SetPos(axHwpCtrl_0, Sp, false);
                        _editCheck = true;
                        if (bMakeTree)
                        {

                            Node child = new Node(mokchaName);

                            child.CheckBoxVisible = true;

                            cell1 = new Cell();
                            child.Cells.Add(cell1);

                            child.Checked = true;

                            child.NodeClick += this.Event_nodeClick;
                            child.NodeDoubleClick += Event_nodeDoubleClick;  // tree node 더블 클릭할때 아래를 동작하라
                            child.Tag = Sp;

                            node0.Nodes.Add(child);
                        }
                        else
                        {
                            // The tree passed in belongs to the selected tab, so only articles
                            // checked in that tab are copied.
                            Node treeChecked = advTree1.FindNodeByText(mokchaName);
                            if (treeChecked != null)
                            {
                                if (treeChecked.Checked)
                                {
                                    Node next = treeChecked.NextNode;
                                    if (next != null)
                                    {
                                        clsExtMHwp.pos Ep;
                                        Ep = (clsExtMHwp.pos)next.Tag;
                                        Sp.elist = Ep.slist;
                                        Sp.epara = Ep.spara;
                                        Sp.epos = Ep.spos;
                                    }
                                    else
                                    {
                                        bRes = axHwpCtrl_0.MovePos("10", "", "");
                                        clsExtMHwp.GetPos(axHwpCtrl_0, ref Sp, false);
                                    }
                                    clsExtMHwp.SelectTextM(axHwpCtrl_0, Sp);
                                    object saveblock = axHwpCtrl_0.GetTextFile("HWP", "saveblock");

                                    axHwpCtrl_0.Run("Cancel");

                                    Application.DoEvents();

                                    // 문서의 끝으로 이동 후 (다음 블럭)
                                    // 선택된 조문을 검토의견 문서에 복사
                                    clsExtMHwp.MoveLastPage(axHwpCtrl3);
                                    axHwpCtrl3.SetTextFile(saveblock, "HWP", "insertfile");

                                    clsExtMHwp.MoveLastPage(axHwpCtrl3);
                                    clsExtMHwp.BreakLine(axHwpCtrl3);
                                    clsExtMHwp.InsertText(axHwpCtrl3, "(검토의견)\r\r");
                                    // Applied at the end of the scratch document, right after the
                                    // heading text.
                                    clsExtMHwp.StyleEx(axHwpCtrl3, 9);
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }
                if (bMakeTree)
                {
                    advTree1.EndUpdate();
                    advTree1.ExpandAll(); // advTree1 트리구조 펼치기
                }
                else
                {
                    clsExtMHwp.DeleteCtrlM(axHwpCtrl3, "%clk");
                    clsExtMHwp.DeleteCtrlM(axHwpCtrl3, "head");
                    clsExtMHwp.DeleteCtrlM(axHwpCtrl3, "foot");
                    // 글꼴 지정
                    axHwpCtrl3.Run("SelectAll");
                    axHwpCtrl3.CharShape("휴먼명조", 1200, 1);
                    object saveblock = axHwpCtrl3.GetTextFile("HWP", "saveblock");
                    // hwp2's caret is not moved first, so the articles land at the user's cursor,
                    // as the confirmation in buttonItem_moveMokcha_Click states.
                    hwp2.axHwpCtrl1.SetTextFile(saveblock, "HWP", "insertfile");
                    // Keeps a copy of the scratch document under TmpPath, named by a random id.
                    ExtensionMethods.SaveAs(axHwpCtrl3, Path.Combine(clsMDef.TmpPath, clsCommon.GetRandomId() + ".hwp"));
                }
                if (!_editCheck) buttonItem_moveMokcha.Enabled = false;

                clsExtMHwp.MoveFirstPage(axHwpCtrl_0);
            }
            catch (Exception e)
            {
                clsMCommon.WMsg(e);
            }
        }
        
        /// <summary>
        /// Single-contract version of the scan, working on advTree1. In copy mode, axHwpCtrl3 is
        /// only cleared, not reloaded from EVVITRO_004_1, before articles are added.
        /// </summary>
        private void makeMokcha(HwpObjectLib.IHwpObject axHwpCtrl_0, bool bMakeTree)
        {
            // Runs on hwp1's single contract. Setup and refresh call it in tree mode, and
            // buttonItem_moveMokcha_Click calls it in copy mode.
            try
            {
                bool _editCheck = false;
                this.advTree1.BringToFront();
                Node node0 = new Node();
                Cell cell1 = new Cell();
                
                if (bMakeTree)
                {
                    advTree1.Nodes.Clear();
                    advTree1.BeginUpdate();
                    node0.Text = "계약서 조문";
                    node0.CheckBoxVisible = true;
                    node0.Cells.Add(cell1);
                    node0.Checked = true;
                    node0.NodeClick += this.Event_nodeClick;
                    node0.NodeDoubleClick += Event_nodeDoubleClick;
                    advTree1.Nodes.Add(node0);
                }
                else
                {
                    // Because the scratch document is only cleared, no template content comes
                    // before the copied articles.
                    axHwpCtrl3.Clear("1");
                    clsExtMHwp.MoveFirstPage(axHwpCtrl3);
                }
                clsExtMHwp.DeleteCtrlM(axHwpCtrl_0, "%clk");
                clsExtMHwp.DeleteCtrlM(axHwpCtrl_0, "head");
                clsExtMHwp.DeleteCtrlM(axHwpCtrl_0, "foot");

                clsExtMHwp.MoveFirstPage(axHwpCtrl_0);

                int iCol = 2; //컬럼번호
                String sRegex1 = @"^제.{0,5}\d{1,}.{0,5}조.{0,5}\(.{1,}\)";
                String sRegex2 = @"^제.{0,5}\d{1,}.{0,5}조.{0,5}\【.{1,}\】";
                String sRegex3 = @"^제.{0,5}\d{1,}.{0,5}조.{0,5}\[.{1,}\]";

                int checkCount = 0;
                while (iCol != 101) // 문서의 마지막 줄 만날 때까지
                {
                    clsExtMHwp.pos Sp;
                    Sp = new clsExtMHwp.pos();
                    clsExtMHwp.GetPos(axHwpCtrl_0, ref Sp, true);

                    bool bRes = axHwpCtrl_0.MovePos("10", "", "");
                    clsExtMHwp.GetPos(axHwpCtrl_0, ref Sp, false);

                    String sValue = clsExtMHwp.GetSelectedText(axHwpCtrl_0, Sp, ref iCol);

                    if (sValue.Replace(" ", "").StartsWith("부칙"))
                    {
                        break;
                    }

                    Match match1 = Regex.Match(sValue, sRegex1, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match match2 = Regex.Match(sValue, sRegex2, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match match3 = Regex.Match(sValue, sRegex3, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    if (match1.Success || match2.Success || match3.Success)
                    {
                        String matchValue = match1.Value;
                        if (match2.Success)
                            matchValue = match2.Value;
                        else if (match3.Success)
                            matchValue = match3.Value;

                        String mokchaName = matchValue.Substring(0, matchValue.IndexOf(")") + 1);
                        if (match2.Success)
                        {
                            mokchaName = matchValue.Substring(0, matchValue.IndexOf("】") + 1);
                        }
                        else if (match3.Success)
                        {
                            mokchaName = matchValue.Substring(0, matchValue.IndexOf("]") + 1);
                        }

                        clsExtMHwp.SetPos(axHwpCtrl_0, Sp, true);
                        clsExtMHwp.InsertFieldTemplate(axHwpCtrl_0, mokchaName, "", "", 0,false);

                        clsExtMHwp.SetPos(axHwpCtrl_0, Sp, false);
                        _editCheck = true;
                        if (bMakeTree)
                        {

                            Node child = new Node(mokchaName);

                            child.CheckBoxVisible = true;

                            cell1 = new Cell();
                            child.Cells.Add(cell1);

                            child.Checked = true;

                            child.NodeClick += this.Event_nodeClick;
                            child.NodeDoubleClick += Event_nodeDoubleClick;  // tree node 더블 클릭할때 아래를 동작하라
                            child.Tag = Sp;

                            node0.Nodes.Add(child);
                        }
                        else
                        {
                            Node treeChecked = advTree1.FindNodeByText(mokchaName);
                            if (treeChecked != null)
                            {
                                if (treeChecked.Checked)
                                {
                                    Node next = treeChecked.NextNode;
                                    if (next != null)
                                    {
                                        clsExtMHwp.pos Ep;
                                        Ep = (clsExtMHwp.pos)next.Tag;
                                        Sp.elist = Ep.slist;
                                        Sp.epara = Ep.spara;
                                        Sp.epos = Ep.spos;
                                    }
                                    else
                                    {
                                        bRes = axHwpCtrl_0.MovePos("10", "", "");
                                        clsExtMHwp.GetPos(axHwpCtrl_0, ref Sp, false);
                                    }
                                    clsExtMHwp.SelectTextM(axHwpCtrl_0,Sp);
                                    object saveblock = axHwpCtrl_0.GetTextFile("HWP", "saveblock");

                                    axHwpCtrl_0.Run("Cancel");
                                    
                                    Application.DoEvents();

                                    clsExtMHwp.MoveLastPage(axHwpCtrl3);

                                    axHwpCtrl3.SetTextFile(saveblock, "HWP", "insertfile");
                                    ++checkCount;
                                    ExtensionMethods.SaveAs(axHwpCtrl3, String.Format("{0}.hwp", checkCount));

                                    clsExtMHwp.MoveLastPage(axHwpCtrl3);
                                    clsExtMHwp.BreakLine(axHwpCtrl3);
                                    clsExtMHwp.InsertText(axHwpCtrl3, "(검토의견)\r\r");
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }
                if (bMakeTree)
                {
                    advTree1.EndUpdate();
                    advTree1.ExpandAll(); // advTree1 트리구조 펼치기
                }
                else
                {
                    clsExtMHwp.pos sp;
                    sp = new clsExtMHwp.pos();
                    if (clsExtMHwp.MoveToFieldExM(hwp2.axHwpCtrl1, "js", false, false, false))
                    {
                        clsExtMHwp.GetPos(hwp2.axHwpCtrl1, ref sp, true);
                        if (clsExtMHwp.MoveToFieldExM(hwp2.axHwpCtrl1, "je", false, true, false))
                        {
                            clsExtMHwp.GetPos(hwp2.axHwpCtrl1, ref sp, false);
                            clsExtMHwp.SelectTextM(hwp2.axHwpCtrl1, sp);
                            hwp2.axHwpCtrl1.Run("Delete");
                        }
                    }
                    // 검토의견 문서의 js 필드 위치에 체크된 조문이 삽입됨
                    if (clsExtMHwp.MoveToFieldExM(hwp2.axHwpCtrl1, "js", false, false, false))
                    {
                        clsExtMHwp.InsertText(hwp2.axHwpCtrl1, "\r");
                    }
                    clsExtMHwp.DeleteCtrlM(axHwpCtrl3, "%clk");
                    clsExtMHwp.DeleteCtrlM(axHwpCtrl3, "head");
                    clsExtMHwp.DeleteCtrlM(axHwpCtrl3, "foot");
                    // 글꼴 지정
                    axHwpCtrl3.Run("SelectAll");
                    axHwpCtrl3.CharShape("함초롬바탕", 1200);
                    object saveblock = axHwpCtrl3.GetTextFile("HWP", "saveblock");
                    hwp2.axHwpCtrl1.SetTextFile(saveblock, "HWP", "insertfile");
                }
                // This version leaves the source caret where the scan stopped, instead of
                // returning it to the first page.
                if (!_editCheck) buttonItem_moveMokcha.Enabled = false;
            }
            catch (Exception e)
            {
                clsMCommon.WMsg(e);
            }
        }

        private void advTree1_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            // Moves hwp1 to the field named by the node text; the return value is ignored.
            if (this.advTree1.SelectedNode != null)
            {
                clsExtMHwp.MoveToFieldExM(hwp1.axHwpCtrl1, advTree1.SelectedNode.Text, false, true, false);                
            }
        }

        public void Event_nodeClick(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        
        public void Event_nodeDoubleClick(object sender, EventArgs e)
        {
        }

        private void buttonItem_refresh_Click_1(object sender, EventArgs e)
        {
            // Rescans hwp1 as it is now, then reopens the opinion from the cached download.
            makeMokcha(hwp1.axHwpCtrl1, true);

            if (_viewfile != String.Empty)
            {      
                openViewFile(_viewfile);
            }
        }

        private void buttonItem_saveToServer_Click_1(object sender, EventArgs e)
        {
            String sSaveJsp = _SaveJsp;
            String sFileName = _saveViewFile;
            // The shared templates are never uploaded under their own names; they get a new
            // id-based name with the HWP extension.
            if (sFileName == "EVVITRO_004.hwp" || sFileName == "EVVITRO_005.hwp")
            {
                sFileName = String.Format("{0}{1}", clsCommon.GetID(), clsMDef.HwpExt);
            }

            FrmFileName frm =  new FrmFileName();
            frm.fileName = _viewfilename;
            String ofileName = _viewfilename;
            // Cancelling the name dialog returns before any metadata is changed.
            if (frm.ShowDialog()==DialogResult.Cancel)
            {
                return;
            }

            ofileName = frm.fileName;

            clsMXml.doc_root xDoc = new clsMXml.doc_root(clsDef.metaXml);
            XmlNode vf =  xDoc.root.SelectSingleNode("descendant::viewfilename");
            if (vf != null)
            {
                // The old text is cleared and the chosen name is added as a CDATA section, so
                // characters such as & or < need no escaping.
                vf.InnerText = String.Empty;
                
                XmlCDataSection vfCdata = vf.OwnerDocument.CreateCDataSection(ofileName);
                vf.AppendChild(vfCdata);
            }

            // For other names the overwrite checkbox decides. Checked sends overwrite Y and keeps
            // the current name; unchecked sends N and switches to a new id-based name.
            if (sFileName != "EVVITRO_004.hwp" && sFileName != "EVVITRO_005.hwp")
            {
                // overwrite
                XmlElement overWrite = xDoc.xdoc.CreateElement("overwrite");
                if (checkBoxItem_overwrite.Checked)
                {
                    overWrite.InnerText = "Y";
                }
                else
                {
                    overWrite.InnerText = "N";
                    sFileName = String.Format("{0}{1}", clsCommon.GetID(), clsMDef.HwpExt);
                }
                // The overwrite element goes directly under the metaXml root.
                xDoc.root.AppendChild(overWrite);
            }

            // metaXml is written back before the upload and keeps these changes even if the upload
            // fails.
            clsDef.metaXml = xDoc.XmlStr();
            // Uploads hwp2's document through _SaveJsp under sFileName, and the boolean result
            // picks the message.
            if (hwp2.axHwpCtrl1.SaveToServer(sSaveJsp, sFileName))
            {
                MessageBox.Show("파일 저장 완료", "저장완료");
            }
            else
            {
                MessageBox.Show("파일 저장 실패\r관리자에게 문의하세요!", "저장실패");
            }
        }

        private void buttonItem_saveToPc_Click_1(object sender, EventArgs e)
        {
            // Copies the opinion into the off-screen control, which is then saved under
            // _viewfilename; hwp2 itself is not saved.
            ExtensionMethods.copyHwp(hwp2.axHwpCtrl1, axHwpCtrl4Save, false);
            ExtensionMethods.hwpSave(axHwpCtrl4Save, _viewfilename);
        }

        private void buttonItem_close_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonItem_moveMokcha_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter cancels.
            DialogResult dr = MessageBox.Show("의견서 파일안에서 현재 커서 위치 다음에\r선택한 조문이 복사됩니다.\r올바른 위치를 선택하신 후 작업하세요.\r\r" +"계속 하시겠습니까?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr.Equals(DialogResult.No))
            {
                return;
            }
            // Multiple-file mode copies from the selected tab's contract and tree with
            // makeMokcha_new. Otherwise makeMokcha copies from hwp1 using advTree1.
            if (_multipleContFiles)
            {
                int i = superTabControl1.SelectedTabIndex;
                makeMokcha_new(contfiles[i].hwp3.axHwpCtrl1, contfiles[i].advTree, false);
            }
            else
            {
                makeMokcha(hwp1.axHwpCtrl1, false);
            }
        }

        private void FrmEvvitroLaw_SizeChanged(object sender, EventArgs e)
        {
            sizeA();
        }

        private void sizeA()
        {
            // Setting SplitterDistance throws when the value doesn't fit the container's current
            // size, for example while minimized, and the empty catch ignores that.
            try
            {
                // Fixed positions, 186 for the tree pane and 744 for the source pane, are applied
                // on every size change, whatever the new width.
                splitContainer1.SplitterDistance = 186;
                splitContainer2.SplitterDistance = 744;
                Application.DoEvents();
                // The hidden labels show the current width and splitter position.
                labelItem1.Text = splitContainer2.Width.ToString();
                labelItem2.Text = splitContainer2.SplitterDistance.ToString();
                Application.DoEvents();
            }
            catch
            {
            }
        }

        private void buttonItem2_Click(object sender, EventArgs e)
        {
            // Writes three numbers separated by colons into the hidden text box: the first
            // splitter position, the second container's width and its splitter position.
            textBoxItem1.Text = splitContainer1.SplitterDistance.ToString();
            textBoxItem1.Text = textBoxItem1.Text + ":" + splitContainer2.Width.ToString();
            textBoxItem1.Text = textBoxItem1.Text + ":" + splitContainer2.SplitterDistance.ToString();
            Application.DoEvents();
        }

        private void buttonItem_색선택_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog1 = new ColorDialog();
            bool colorDialogResult = true;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Color c = colorDialog1.Color;
                // Packs the color as R + G*256 + B*65536. Pure red (255,0,0) gives 255 and pure
                // blue (0,0,255) gives 16711680, the same values the red and blue labels pass.
                int nColor = Convert.ToInt32(c.R) + Convert.ToInt32(c.G) * 256 + Convert.ToInt32(c.B) * 256 * 256;
                string rgb = c.R.ToString() + ":" + c.G.ToString() + ":" + c.B.ToString();
                // The chosen color goes straight to the selection; buttonItem_적용 is not involved.
                SetColor(nColor);
            }
            
        }

        private void labelItem_blue_Click(object sender, EventArgs e)
        {
            SetColor(16711680); // 파랑
        }

        private void labelItem_red_Click(object sender, EventArgs e)
        {
            SetColor(255); // 빨강
        }

        private void labelItem_Yellow_Click(object sender, EventArgs e)
        {
            SetColor(1415363); // 노랑
        }

        private void labelItem_brown_Click(object sender, EventArgs e)
        {
            SetColor(102); // 갈색
        }

        private void labelItem_green_Click(object sender, EventArgs e)
        {
            SetColor(26163); // 녹색
        }

        private void labelItem_black_Click(object sender, EventArgs e)
        {
            SetColor(0); // 검정
        }

        private void SetColor(int NColor)
        {
            clsExtMHwp.pos SP;
            // Reads the current selection range in hwp2 and colors that range with the packed
            // value.
            SP = clsExtMHwp.GetSelectedPos(hwp2.axHwpCtrl1);
            clsExtMHwp.SelectedTextColor(hwp2.axHwpCtrl1, NColor, SP);
        }

        private void buttonItem_적용_Click(object sender, EventArgs e)
        {
        }

        private void buttonItem_글꼴굵게_Click(object sender, EventArgs e)
        {
            // Turns bold on for hwp2's selection; buttonItem_보통 passes false to turn it off.
            ExtensionMethods.CharShapeBold(hwp2.axHwpCtrl1, true);
        }

        private void buttonItem_보통_Click(object sender, EventArgs e)
        {
            ExtensionMethods.CharShapeBold(hwp2.axHwpCtrl1, false); 
        }

        private void buttonItem_삭선_Click(object sender, EventArgs e)
        {
            // Applies to hwp2's selection, then Cancel clears the selection; the underline buttons
            // work the same way.
            clsExtMHwp.CharShapeStrikeOut(hwp2.axHwpCtrl1, true);
            hwp2.axHwpCtrl1.Run("Cancel");
        }

        private void buttonItem_삭선제거_Click(object sender, EventArgs e)
        {
            clsExtMHwp.CharShapeStrikeOut(hwp2.axHwpCtrl1, false);
            hwp2.axHwpCtrl1.Run("Cancel");
        }

        private void buttonItem_밑줄_Click(object sender, EventArgs e)
        {
            clsExtMHwp.CharShapeUnderLine(hwp2.axHwpCtrl1, true);
            hwp2.axHwpCtrl1.Run("Cancel");
        }

        private void buttonItem_밑줄제거_Click(object sender, EventArgs e)
        {
            clsExtMHwp.CharShapeUnderLine(hwp2.axHwpCtrl1, false);
            hwp2.axHwpCtrl1.Run("Cancel");
        }

        private void buttonItem_문단모양_Click(object sender, EventArgs e)
        {
            // Opens HWP's own paragraph-shape dialog for hwp2; buttonItem_글꼴 opens the
            // character-shape dialog.
            hwp2.axHwpCtrl1.Run("ParagraphShape");                    
        }

        private void buttonItem_글꼴_Click(object sender, EventArgs e)
        {
            hwp2.axHwpCtrl1.Run("CharShape");
        }

        // 체크박스 선택 되었을때..
        private void advTree1_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            treeCheck(e.Node);
        }

        /// <summary>
        /// 체크박스 check기능설정
        /// </summary>
        /// <param name="node"></param>
        private void treeCheck(Node node)
        {
            // 자식이 있는 노드를 체크했다.
            if (node.HasChildNodes)
            {
                // Walks the children from the first via NextNode, giving each the node's check
                // state and recursing into it. Unchecking the root "계약서 조문" unchecks every
                // heading, so a copy run copies nothing. For a leaf node nothing changes.
                Node parent = node.Nodes[0];
                while (parent != null)
                {
                    // 부모가 체크되는 순간 모든 자식까지 같은 상태로 체크
                    parent.Checked = node.Checked;
                    treeCheck(parent);
                    parent = parent.NextNode;
                }
            }
        }

        private void buttonItem1_Click(object sender, EventArgs e)
        {
            // Shows the metadata XML viewer modally.
            FrmMetaXml fmx = new FrmMetaXml();
            fmx.ShowDialog();
        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            // Refits the embedded editor window to panel1's new size; panel2_Resize does the same
            // for hwp2.
            clsWin.reSize2(hwp1, panel1);
        }

        private void panel2_Resize(object sender, EventArgs e)
        {
            clsWin.reSize2(hwp2, panel2);
        }

        /// <summary>
        /// 한글 화면을 패널에 붙이는 부분 (hwp1,hwp2,hwp3)
        /// </summary>
        private void hwp_hwp1()
        {
           // A new embedded editor is made only when none exists or its process is gone; otherwise
           // the existing one is kept.
           if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.process))
           {
                this.WindowState = FormWindowState.Maximized;
                hwp1 = clsWin.hwpAuto_make(panel1);
                // Embeds the new editor's window into panel1.
                clsWin.moveHwpToPanel(hwp1, panel1, true);
            }
        }

        private void hwp_hwp2()
        {
            if (hwp2 == null || clsWin.hwpAuto_isNull(hwp2.process))
            {
                this.WindowState = FormWindowState.Maximized;
                hwp2 = clsWin.hwpAuto_make(panel2);
                clsWin.moveHwpToPanel(hwp2, panel2, true);
            }
        }

        private clsWin.hwpAuto hwp_hwp3(clsWin.hwpAuto hwp3, Panel panel3)
        {
            {
                // Same rule as hwp_hwp1, but the instance is returned, and the caller stores it in
                // contfiles[i].hwp3.
                if (hwp3 == null || clsWin.hwpAuto_isNull(hwp3.process))
                {
                    this.WindowState = FormWindowState.Maximized;
                    hwp3 = clsWin.hwpAuto_make(panel3);
                    clsWin.moveHwpToPanel(hwp3, panel3, true);
                }
                return hwp3;
            }

        }
    }
}
