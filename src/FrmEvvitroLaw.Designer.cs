namespace AutoReport
{
    partial class FrmEvvitroLaw
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEvvitroLaw));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.advTree2 = new DevComponents.AdvTree.AdvTree();
            this.node2 = new DevComponents.AdvTree.Node();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.bar4 = new DevComponents.DotNetBar.Bar();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem_색선택 = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem_blue = new DevComponents.DotNetBar.LabelItem();
            this.labelItem_red = new DevComponents.DotNetBar.LabelItem();
            this.labelItem_Yellow = new DevComponents.DotNetBar.LabelItem();
            this.labelItem_brown = new DevComponents.DotNetBar.LabelItem();
            this.labelItem_green = new DevComponents.DotNetBar.LabelItem();
            this.labelItem_black = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem_글꼴굵게 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_보통 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_삭선 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_삭선제거 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_밑줄 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_밑줄제거 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_문단모양 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_글꼴 = new DevComponents.DotNetBar.ButtonItem();
            this.label_선택색상 = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem_적용 = new DevComponents.DotNetBar.ButtonItem();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_refresh = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_moveMokcha = new DevComponents.DotNetBar.ButtonItem();
            this.checkBoxItem_overwrite = new DevComponents.DotNetBar.CheckBoxItem();
            this.buttonItem_saveToServer = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_saveToPc = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_close = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.textBoxItem1 = new DevComponents.DotNetBar.TextBoxItem();
            this.panel_consult = new System.Windows.Forms.Panel();
            this.panel_contract = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.panel_contract.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.advTree2);
            this.splitContainer1.Panel1.Controls.Add(this.advTree1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1640, 479);
            this.splitContainer1.SplitterDistance = 242;
            this.splitContainer1.TabIndex = 0;
            // 
            // advTree2
            // 
            this.advTree2.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree2.AllowDrop = true;
            this.advTree2.BackColor = System.Drawing.SystemColors.Window;
            this.advTree2.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree2.Location = new System.Drawing.Point(0, 0);
            this.advTree2.Name = "advTree2";
            this.advTree2.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node2});
            this.advTree2.NodesConnector = this.nodeConnector2;
            this.advTree2.NodeStyle = this.elementStyle2;
            this.advTree2.PathSeparator = ";";
            this.advTree2.Size = new System.Drawing.Size(242, 479);
            this.advTree2.Styles.Add(this.elementStyle2);
            this.advTree2.TabIndex = 0;
            this.advTree2.Text = "advTree2";
            this.advTree2.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree2_AfterNodeSelect);
            // 
            // node2
            // 
            this.node2.Expanded = true;
            this.node2.Name = "node2";
            this.node2.Text = "node2";
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree1.Location = new System.Drawing.Point(0, 0);
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Size = new System.Drawing.Size(242, 479);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.TabIndex = 0;
            this.advTree1.Text = "advTree1";
            this.advTree1.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree1_AfterNodeSelect);
            this.advTree1.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTree1_NodeClick);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel1.Controls.Add(this.webBrowser1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel2);
            this.splitContainer2.Panel2.Controls.Add(this.bar4);
            this.splitContainer2.Size = new System.Drawing.Size(1394, 479);
            this.splitContainer2.SplitterDistance = 460;
            this.splitContainer2.TabIndex = 0;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(460, 479);
            this.webBrowser1.TabIndex = 1;
            // 
            // bar4
            // 
            this.bar4.AntiAlias = true;
            this.bar4.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar4.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer9,
            this.buttonItem_글꼴굵게,
            this.buttonItem_보통,
            this.buttonItem_삭선,
            this.buttonItem_삭선제거,
            this.buttonItem_밑줄,
            this.buttonItem_밑줄제거,
            this.buttonItem_문단모양,
            this.buttonItem_글꼴,
            this.label_선택색상,
            this.buttonItem_적용});
            this.bar4.Location = new System.Drawing.Point(0, 0);
            this.bar4.Name = "bar4";
            this.bar4.Size = new System.Drawing.Size(930, 30);
            this.bar4.Stretch = true;
            this.bar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar4.TabIndex = 2;
            this.bar4.TabStop = false;
            this.bar4.ThemeAware = true;
            // 
            // itemContainer9
            // 
            this.itemContainer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_색선택,
            this.labelItem_blue,
            this.labelItem_red,
            this.labelItem_Yellow,
            this.labelItem_brown,
            this.labelItem_green,
            this.labelItem_black});
            this.itemContainer9.ThemeAware = true;
            this.itemContainer9.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem_색선택
            // 
            this.buttonItem_색선택.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_색선택.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_색선택.Image")));
            this.buttonItem_색선택.Name = "buttonItem_색선택";
            this.buttonItem_색선택.Text = "글자색";
            this.buttonItem_색선택.ThemeAware = true;
            this.buttonItem_색선택.Click += new System.EventHandler(this.buttonItem_색선택_Click);
            // 
            // labelItem_blue
            // 
            this.labelItem_blue.BackColor = System.Drawing.Color.Blue;
            this.labelItem_blue.ForeColor = System.Drawing.Color.White;
            this.labelItem_blue.Name = "labelItem_blue";
            this.labelItem_blue.Text = "파랑";
            this.labelItem_blue.ThemeAware = true;
            this.labelItem_blue.Click += new System.EventHandler(this.labelItem_blue_Click);
            // 
            // labelItem_red
            // 
            this.labelItem_red.BackColor = System.Drawing.Color.Red;
            this.labelItem_red.Name = "labelItem_red";
            this.labelItem_red.Text = "빨강";
            this.labelItem_red.ThemeAware = true;
            this.labelItem_red.Click += new System.EventHandler(this.labelItem_red_Click);
            // 
            // labelItem_Yellow
            // 
            this.labelItem_Yellow.BackColor = System.Drawing.Color.Goldenrod;
            this.labelItem_Yellow.ForeColor = System.Drawing.Color.Black;
            this.labelItem_Yellow.Name = "labelItem_Yellow";
            this.labelItem_Yellow.Text = "선황";
            this.labelItem_Yellow.ThemeAware = true;
            this.labelItem_Yellow.Visible = false;
            this.labelItem_Yellow.Click += new System.EventHandler(this.labelItem_Yellow_Click);
            // 
            // labelItem_brown
            // 
            this.labelItem_brown.BackColor = System.Drawing.Color.Maroon;
            this.labelItem_brown.ForeColor = System.Drawing.Color.White;
            this.labelItem_brown.Name = "labelItem_brown";
            this.labelItem_brown.Text = "밤색";
            this.labelItem_brown.ThemeAware = true;
            this.labelItem_brown.Visible = false;
            this.labelItem_brown.Click += new System.EventHandler(this.labelItem_brown_Click);
            // 
            // labelItem_green
            // 
            this.labelItem_green.BackColor = System.Drawing.Color.Green;
            this.labelItem_green.ForeColor = System.Drawing.Color.White;
            this.labelItem_green.Name = "labelItem_green";
            this.labelItem_green.Text = "초록";
            this.labelItem_green.ThemeAware = true;
            this.labelItem_green.Visible = false;
            this.labelItem_green.Click += new System.EventHandler(this.labelItem_green_Click);
            // 
            // labelItem_black
            // 
            this.labelItem_black.BackColor = System.Drawing.Color.Black;
            this.labelItem_black.ForeColor = System.Drawing.Color.White;
            this.labelItem_black.Name = "labelItem_black";
            this.labelItem_black.Text = "검정";
            this.labelItem_black.ThemeAware = true;
            this.labelItem_black.Click += new System.EventHandler(this.labelItem_black_Click);
            // 
            // buttonItem_글꼴굵게
            // 
            this.buttonItem_글꼴굵게.Name = "buttonItem_글꼴굵게";
            this.buttonItem_글꼴굵게.Text = "글꼴굵게";
            this.buttonItem_글꼴굵게.ThemeAware = true;
            this.buttonItem_글꼴굵게.Click += new System.EventHandler(this.buttonItem_글꼴굵게_Click);
            // 
            // buttonItem_보통
            // 
            this.buttonItem_보통.Name = "buttonItem_보통";
            this.buttonItem_보통.Text = "보통";
            this.buttonItem_보통.ThemeAware = true;
            this.buttonItem_보통.Click += new System.EventHandler(this.buttonItem_보통_Click);
            // 
            // buttonItem_삭선
            // 
            this.buttonItem_삭선.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_삭선.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_삭선.Image")));
            this.buttonItem_삭선.Name = "buttonItem_삭선";
            this.buttonItem_삭선.Text = "삭선";
            this.buttonItem_삭선.ThemeAware = true;
            this.buttonItem_삭선.Click += new System.EventHandler(this.buttonItem_삭선_Click);
            // 
            // buttonItem_삭선제거
            // 
            this.buttonItem_삭선제거.Name = "buttonItem_삭선제거";
            this.buttonItem_삭선제거.Text = "선제거";
            this.buttonItem_삭선제거.ThemeAware = true;
            this.buttonItem_삭선제거.Click += new System.EventHandler(this.buttonItem_삭선제거_Click);
            // 
            // buttonItem_밑줄
            // 
            this.buttonItem_밑줄.Name = "buttonItem_밑줄";
            this.buttonItem_밑줄.Text = "밑줄";
            this.buttonItem_밑줄.ThemeAware = true;
            this.buttonItem_밑줄.Click += new System.EventHandler(this.buttonItem_밑줄_Click);
            // 
            // buttonItem_밑줄제거
            // 
            this.buttonItem_밑줄제거.Name = "buttonItem_밑줄제거";
            this.buttonItem_밑줄제거.Text = "줄제거";
            this.buttonItem_밑줄제거.ThemeAware = true;
            this.buttonItem_밑줄제거.Click += new System.EventHandler(this.buttonItem_밑줄제거_Click);
            // 
            // buttonItem_문단모양
            // 
            this.buttonItem_문단모양.Name = "buttonItem_문단모양";
            this.buttonItem_문단모양.Text = "문단모양";
            this.buttonItem_문단모양.ThemeAware = true;
            this.buttonItem_문단모양.Click += new System.EventHandler(this.buttonItem_문단모양_Click);
            // 
            // buttonItem_글꼴
            // 
            this.buttonItem_글꼴.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_글꼴.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_글꼴.Image")));
            this.buttonItem_글꼴.Name = "buttonItem_글꼴";
            this.buttonItem_글꼴.Text = "글꼴";
            this.buttonItem_글꼴.ThemeAware = true;
            this.buttonItem_글꼴.Click += new System.EventHandler(this.buttonItem_글꼴_Click);
            // 
            // label_선택색상
            // 
            this.label_선택색상.ForeColor = System.Drawing.Color.Black;
            this.label_선택색상.Name = "label_선택색상";
            this.label_선택색상.Text = "선택색상";
            this.label_선택색상.ThemeAware = true;
            this.label_선택색상.Visible = false;
            // 
            // buttonItem_적용
            // 
            this.buttonItem_적용.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_적용.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_적용.Image")));
            this.buttonItem_적용.Name = "buttonItem_적용";
            this.buttonItem_적용.Text = "색적용";
            this.buttonItem_적용.ThemeAware = true;
            this.buttonItem_적용.Visible = false;
            this.buttonItem_적용.Click += new System.EventHandler(this.buttonItem_적용_Click);
            // 
            // bar2
            // 
            this.bar2.AntiAlias = true;
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_refresh,
            this.buttonItem_moveMokcha,
            this.checkBoxItem_overwrite,
            this.buttonItem_saveToServer,
            this.buttonItem_saveToPc,
            this.buttonItem_close,
            this.buttonItem1,
            this.buttonItem2,
            this.labelItem1,
            this.labelItem2,
            this.labelItem3,
            this.textBoxItem1});
            this.bar2.Location = new System.Drawing.Point(0, 0);
            this.bar2.Name = "bar2";
            this.bar2.Size = new System.Drawing.Size(1640, 27);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar2.TabIndex = 2;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // buttonItem_refresh
            // 
            this.buttonItem_refresh.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_refresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_refresh.Image")));
            this.buttonItem_refresh.Name = "buttonItem_refresh";
            this.buttonItem_refresh.Text = "새로고침";
            this.buttonItem_refresh.Visible = false;
            this.buttonItem_refresh.Click += new System.EventHandler(this.buttonItem_refresh_Click_1);
            // 
            // buttonItem_moveMokcha
            // 
            this.buttonItem_moveMokcha.Name = "buttonItem_moveMokcha";
            this.buttonItem_moveMokcha.Text = "의견서로목차이동";
            this.buttonItem_moveMokcha.Click += new System.EventHandler(this.buttonItem_moveMokcha_Click);
            // 
            // checkBoxItem_overwrite
            // 
            this.checkBoxItem_overwrite.Name = "checkBoxItem_overwrite";
            this.checkBoxItem_overwrite.Text = "덮어쓰기";
            // 
            // buttonItem_saveToServer
            // 
            this.buttonItem_saveToServer.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_saveToServer.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_saveToServer.Image")));
            this.buttonItem_saveToServer.Name = "buttonItem_saveToServer";
            this.buttonItem_saveToServer.Text = "저장(서버)";
            this.buttonItem_saveToServer.Click += new System.EventHandler(this.buttonItem_saveToServer_Click_1);
            // 
            // buttonItem_saveToPc
            // 
            this.buttonItem_saveToPc.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_saveToPc.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_saveToPc.Image")));
            this.buttonItem_saveToPc.Name = "buttonItem_saveToPc";
            this.buttonItem_saveToPc.Text = "저장(PC)";
            this.buttonItem_saveToPc.Click += new System.EventHandler(this.buttonItem_saveToPc_Click_1);
            // 
            // buttonItem_close
            // 
            this.buttonItem_close.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_close.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_close.Image")));
            this.buttonItem_close.Name = "buttonItem_close";
            this.buttonItem_close.Text = "닫기";
            this.buttonItem_close.Click += new System.EventHandler(this.buttonItem_close_Click_1);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "메타XML보기";
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.ForeColor = System.Drawing.Color.Black;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "buttonItem2";
            this.buttonItem2.Visible = false;
            this.buttonItem2.Click += new System.EventHandler(this.buttonItem2_Click);
            // 
            // labelItem1
            // 
            this.labelItem1.ForeColor = System.Drawing.Color.Black;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "labelItem1";
            this.labelItem1.Visible = false;
            // 
            // labelItem2
            // 
            this.labelItem2.ForeColor = System.Drawing.Color.Black;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "labelItem2";
            this.labelItem2.Visible = false;
            // 
            // labelItem3
            // 
            this.labelItem3.ForeColor = System.Drawing.Color.Black;
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.Text = "labelItem3";
            this.labelItem3.Visible = false;
            // 
            // textBoxItem1
            // 
            this.textBoxItem1.Name = "textBoxItem1";
            this.textBoxItem1.TextBoxWidth = 300;
            this.textBoxItem1.Visible = false;
            this.textBoxItem1.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // panel_consult
            // 
            this.panel_consult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_consult.Location = new System.Drawing.Point(0, 27);
            this.panel_consult.Name = "panel_consult";
            this.panel_consult.Size = new System.Drawing.Size(1640, 479);
            this.panel_consult.TabIndex = 0;
            // 
            // panel_contract
            // 
            this.panel_contract.Controls.Add(this.splitContainer1);
            this.panel_contract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_contract.Location = new System.Drawing.Point(0, 27);
            this.panel_contract.Name = "panel_contract";
            this.panel_contract.Size = new System.Drawing.Size(1640, 479);
            this.panel_contract.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(460, 479);
            this.panel1.TabIndex = 3;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(930, 449);
            this.panel2.TabIndex = 3;
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // FrmEvvitroLaw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1640, 506);
            this.Controls.Add(this.panel_contract);
            this.Controls.Add(this.panel_consult);
            this.Controls.Add(this.bar2);
            this.Name = "FrmEvvitroLaw";
            this.Text = "FrmEvvitroLaw";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmEvvitroLaw_FormClosed);
            this.Load += new System.EventHandler(this.FrmEvvitroLaw_Load);
            this.Shown += new System.EventHandler(this.FrmEvvitroLaw_Shown);
            this.SizeChanged += new System.EventHandler(this.FrmEvvitroLaw_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTree2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.panel_contract.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.ButtonItem buttonItem_refresh;
        private DevComponents.DotNetBar.ButtonItem buttonItem_saveToServer;
        private DevComponents.DotNetBar.ButtonItem buttonItem_saveToPc;
        private DevComponents.DotNetBar.ButtonItem buttonItem_close;
        private DevComponents.DotNetBar.ButtonItem buttonItem_moveMokcha;
        private System.Windows.Forms.Panel panel_consult;
        private System.Windows.Forms.Panel panel_contract;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_overwrite;
        private DevComponents.DotNetBar.Bar bar4;
        private DevComponents.DotNetBar.ItemContainer itemContainer9;
        private DevComponents.DotNetBar.ButtonItem buttonItem_색선택;
        private DevComponents.DotNetBar.LabelItem labelItem_blue;
        private DevComponents.DotNetBar.LabelItem labelItem_red;
        private DevComponents.DotNetBar.LabelItem labelItem_Yellow;
        private DevComponents.DotNetBar.LabelItem labelItem_brown;
        private DevComponents.DotNetBar.LabelItem labelItem_green;
        private DevComponents.DotNetBar.LabelItem labelItem_black;
        private DevComponents.DotNetBar.ButtonItem buttonItem_삭선;
        private DevComponents.DotNetBar.ButtonItem buttonItem_삭선제거;
        private DevComponents.DotNetBar.ButtonItem buttonItem_밑줄;
        private DevComponents.DotNetBar.ButtonItem buttonItem_밑줄제거;
        private DevComponents.DotNetBar.ButtonItem buttonItem_글꼴;
        private DevComponents.DotNetBar.LabelItem label_선택색상;
        private DevComponents.DotNetBar.ButtonItem buttonItem_적용;
        private DevComponents.DotNetBar.ButtonItem buttonItem_문단모양;
        private DevComponents.DotNetBar.ButtonItem buttonItem_글꼴굵게;
        private DevComponents.DotNetBar.ButtonItem buttonItem_보통;
        private DevComponents.AdvTree.AdvTree advTree2;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.AdvTree.Node node3;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.DotNetBar.TextBoxItem textBoxItem1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
