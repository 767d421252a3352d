// Replacement for the DotNetBar toolbar types AutoReport uses, built on a WinForms ToolStrip.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { StyleManagerControlled }
    public enum eButtonStyle { ImageAndText }
    public enum eCornerType { Square }
    public enum eBorderType { SingleLine }
    public enum eSplitterStyle { Office2007 }
    public enum eColorSchemePart { PanelBackground, PanelBackground2, PanelBorder, PanelText, ItemText, BarBackground, ItemPressedBackground2, ItemCheckedBackground }

    public class ElementStyle
    {
        public string Name { get; set; }
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public Color TextColor { get; set; }
        public StringAlignment Alignment { get; set; }
        public SchemeColor BackColor1 { get; } = new SchemeColor();
        public SchemeColor BackColor2 { get; } = new SchemeColor();
        public SchemeColor BorderColor { get; } = new SchemeColor();
        public SchemeColor ForeColor { get; } = new SchemeColor();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    public class ItemCollection : Collection<BaseItem>
    {
        readonly Action<BaseItem> added;
        internal ItemCollection(Action<BaseItem> added) { this.added = added; }
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, item); added(item); }
        public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Add(i); }
    }

    public class BaseItem
    {
        internal readonly ToolStripItem Host;
        internal BaseItem(ToolStripItem host)
        {
            Host = host;
            host.Click += (s, e) => Click?.Invoke(this, e);
            if (host is ToolStripControlHost) GC.SuppressFinalize(host); // Mono's finalizer disposes the hosted control and fails at exit
        }
        public event EventHandler Click;
        public string Name { get; set; }
        public bool ThemeAware { get; set; }
        public string Text { get { return Host.Text; } set { Host.Text = value; } }
        public bool Visible
        {
            get { return Host.Available; }
            set { Host.Available = value; if (Host is ToolStripControlHost) ((ToolStripControlHost)Host).Control.Visible = value; } // Mono leaves a hidden item's control shown
        }
        public bool Enabled { get { return Host.Enabled; } set { Host.Enabled = value; } }
        public Color ForeColor { get { return Host.ForeColor; } set { Host.ForeColor = value; } }
        public Color BackColor { get { return Host.BackColor; } set { Host.BackColor = value; } }
        internal virtual void AddTo(ToolStrip strip, int at) { strip.Items.Insert(at, Host); }
    }

    public class ButtonItem : BaseItem
    {
        public ButtonItem() : base(new ToolStripButton { TextImageRelation = TextImageRelation.ImageBeforeText }) { }
        public eButtonStyle ButtonStyle { get; set; }
        public Image Image { get { return Host.Image; } set { Host.Image = value; } }
    }

    public class LabelItem : BaseItem
    {
        public LabelItem() : base(new ToolStripLabel()) { }
    }

    public class TextBoxItem : BaseItem
    {
        public TextBoxItem() : base(new ToolStripTextBox()) { }
        public int TextBoxWidth { get { return Host.Width; } set { Host.Width = value; ((ToolStripTextBox)Host).TextBox.MinimumSize = new Size(value, 0); } }
        /// <summary>
        /// WatermarkColor is stored, but no watermark is drawn in this stub, unlike the real
        /// TextBoxItem.
        /// </summary>
        public Color WatermarkColor { get; set; }
    }

    public class CheckBoxItem : BaseItem
    {
        public CheckBoxItem() : base(new ToolStripControlHost(new CheckBox())) { }
        public bool Checked { get { return ((CheckBox)((ToolStripControlHost)Host).Control).Checked; } set { ((CheckBox)((ToolStripControlHost)Host).Control).Checked = value; } }
    }

    /// <summary>
    /// In this stub an ItemContainer is just a separator, and its SubItems become ordinary items
    /// placed after it on the owning strip; the real container lays its items out together as one
    /// styled group.
    /// </summary>
    public class ItemContainer : BaseItem
    {
        public ItemContainer() : base(new ToolStripSeparator())
        {
            SubItems = new ItemCollection(i => { if (Host.Owner != null) i.AddTo(Host.Owner, Host.Owner.Items.IndexOf(Host) + SubItems.Count); });
        }
        public ItemCollection SubItems { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        internal override void AddTo(ToolStrip strip, int at)
        {
            base.AddTo(strip, at);
            for (int k = 0; k < SubItems.Count; k++) SubItems[k].AddTo(strip, at + 1 + k);
        }
    }

    public class Bar : ToolStrip, ISupportInitialize
    {
        public Bar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Items = new ItemCollection(i => i.AddTo(this, base.Items.Count));
        }
        public new ItemCollection Items { get; }
        /// <summary>
        /// AntiAlias, ThemeAware and Style are stored and ignored here, while the real Bar uses
        /// them when drawing.
        /// </summary>
        public bool AntiAlias { get; set; }
        public bool ThemeAware { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public class SchemeColor
    {
        public DevComponents.DotNetBar.eColorSchemePart ColorSchemePart { get; set; }
    }
}
