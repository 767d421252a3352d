// Replacement for the DotNetBar panel, splitter, tab, form and progress types AutoReport uses, on plain WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class OfficeForm : Form { }

    public class PanelEx : Panel
    {
        public PanelEx() { ResizeRedraw = true; }
        public ElementStyle Style { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        /// <summary>
        /// Paints a plain one-pixel border and the text only. Style colors, gradient angle,
        /// CanvasColor and ColorSchemeStyle are ignored, whereas the real PanelEx paints its
        /// background, border and text from Style.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            using (var f = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center })
            using (var b = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text, Font, b, ClientRectangle, f);
        }
    }

    public class ExpandableSplitter : Splitter
    {
        bool expanded = true;
        Point down;
        public Control ExpandableControl { get; set; }
        public bool Expandable { get; set; } = true;
        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; if (ExpandableControl != null) ExpandableControl.Visible = value; }
        }
        protected override void OnMouseDown(MouseEventArgs e) { if (expanded) base.OnMouseDown(e); down = e.Location; }
        /// <summary>
        /// Any click released where it was pressed toggles Expanded here. None of the colors below
        /// is drawn, while the real splitter paints its grip and expand button in them.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) { if (expanded) base.OnMouseUp(e); if (Expandable && e.Location == down) Expanded = !expanded; }
        public eSplitterStyle Style { get; set; }
        public Color BackColor2 { get { return BackColor; } set { BackColor = value; } }
        public Color ExpandFillColor { get; set; }
        public Color ExpandLineColor { get; set; }
        public Color GripDarkColor { get; set; }
        public Color GripLightColor { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public Color HotExpandFillColor { get; set; }
        public Color HotExpandLineColor { get; set; }
        public Color HotGripDarkColor { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
    }

    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs { }

    public class SuperTabControlBox : ItemContainer
    {
        public BaseItem CloseBox { get; } = new ButtonItem();
        public BaseItem MenuBox { get; } = new ButtonItem();
    }

    public class SuperTabControl : TabControl, ISupportInitialize
    {
        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public bool ReorderTabsEnabled { get; set; }
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }
        public int SelectedTabIndex { get { return SelectedIndex; } set { if (value < TabCount) SelectedIndex = value; } }
        public Control SelectedPanel { get { return SelectedTab; } }
        public void CreateTab(string text) { TabPages.Add(text); }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs());
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
