namespace AutoReport
{
    partial class FrmfileUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmfileUpdate));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_pc파일열기 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_saveToPc = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_saveToServer = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_close = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_metaxml = new DevComponents.DotNetBar.ButtonItem();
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
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar4)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_pc파일열기,
            this.buttonItem_saveToPc,
            this.buttonItem_saveToServer,
            this.buttonItem_close,
            this.buttonItem_metaxml});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(871, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 1;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_pc파일열기
            // 
            this.buttonItem_pc파일열기.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_pc파일열기.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_pc파일열기.Image")));
            this.buttonItem_pc파일열기.Name = "buttonItem_pc파일열기";
            this.buttonItem_pc파일열기.Text = "pc파일열기";
            this.buttonItem_pc파일열기.Click += new System.EventHandler(this.buttonItem_pc파일열기_Click);
            // 
            // buttonItem_saveToPc
            // 
            this.buttonItem_saveToPc.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_saveToPc.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_saveToPc.Image")));
            this.buttonItem_saveToPc.Name = "buttonItem_saveToPc";
            this.buttonItem_saveToPc.Text = "다운로드";
            this.buttonItem_saveToPc.Click += new System.EventHandler(this.buttonItem_saveToPc_Click);
            // 
            // buttonItem_saveToServer
            // 
            this.buttonItem_saveToServer.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_saveToServer.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_saveToServer.Image")));
            this.buttonItem_saveToServer.Name = "buttonItem_saveToServer";
            this.buttonItem_saveToServer.Text = "저장(서버)";
            this.buttonItem_saveToServer.Click += new System.EventHandler(this.buttonItem_saveToServer_Click);
            // 
            // buttonItem_close
            // 
            this.buttonItem_close.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_close.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_close.Image")));
            this.buttonItem_close.Name = "buttonItem_close";
            this.buttonItem_close.Text = "닫기";
            this.buttonItem_close.Click += new System.EventHandler(this.buttonItem_close_Click);
            // 
            // buttonItem_metaxml
            // 
            this.buttonItem_metaxml.Name = "buttonItem_metaxml";
            this.buttonItem_metaxml.Text = "메타XML";
            this.buttonItem_metaxml.Visible = false;
            this.buttonItem_metaxml.Click += new System.EventHandler(this.buttonItem_metaxml_Click);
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
            this.bar4.Location = new System.Drawing.Point(0, 27);
            this.bar4.Name = "bar4";
            this.bar4.Size = new System.Drawing.Size(871, 30);
            this.bar4.Stretch = true;
            this.bar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar4.TabIndex = 3;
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
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 57);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(871, 393);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 4;
            this.panelEx1.Resize += new System.EventHandler(this.panelEx1_Resize);
            // 
            // FrmfileUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 450);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.bar4);
            this.Controls.Add(this.bar1);
            this.Name = "FrmfileUpdate";
            this.Text = "한글파일수정";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmfileUpdate_FormClosed);
            this.Load += new System.EventHandler(this.FrmfileUpdate_Load);
            this.Shown += new System.EventHandler(this.FrmfileUpdate_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar4)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_saveToServer;
        private DevComponents.DotNetBar.ButtonItem buttonItem_close;
        private DevComponents.DotNetBar.ButtonItem buttonItem_metaxml;
        private DevComponents.DotNetBar.ButtonItem buttonItem_saveToPc;
        private DevComponents.DotNetBar.ButtonItem buttonItem_pc파일열기;
        private DevComponents.DotNetBar.Bar bar4;
        private DevComponents.DotNetBar.ItemContainer itemContainer9;
        private DevComponents.DotNetBar.ButtonItem buttonItem_색선택;
        private DevComponents.DotNetBar.LabelItem labelItem_blue;
        private DevComponents.DotNetBar.LabelItem labelItem_red;
        private DevComponents.DotNetBar.LabelItem labelItem_Yellow;
        private DevComponents.DotNetBar.LabelItem labelItem_brown;
        private DevComponents.DotNetBar.LabelItem labelItem_green;
        private DevComponents.DotNetBar.LabelItem labelItem_black;
        private DevComponents.DotNetBar.ButtonItem buttonItem_글꼴굵게;
        private DevComponents.DotNetBar.ButtonItem buttonItem_보통;
        private DevComponents.DotNetBar.ButtonItem buttonItem_삭선;
        private DevComponents.DotNetBar.ButtonItem buttonItem_삭선제거;
        private DevComponents.DotNetBar.ButtonItem buttonItem_밑줄;
        private DevComponents.DotNetBar.ButtonItem buttonItem_밑줄제거;
        private DevComponents.DotNetBar.ButtonItem buttonItem_문단모양;
        private DevComponents.DotNetBar.ButtonItem buttonItem_글꼴;
        private DevComponents.DotNetBar.LabelItem label_선택색상;
        private DevComponents.DotNetBar.ButtonItem buttonItem_적용;
        private DevComponents.DotNetBar.PanelEx panelEx1;
    }
}
