// Replacement for the AdvTree control AutoReport uses: a WinForms TreeView whose node icons are the check boxes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
    /// <summary>
    /// Carries nothing in this stub, while the real AdvTreeNodeEventArgs also reports the node
    /// involved.
    /// </summary>
    public class AdvTreeNodeEventArgs : EventArgs { }
    public class TreeNodeMouseEventArgs : EventArgs { public TreeNodeMouseEventArgs(Node node) { Node = node; } public readonly Node Node; }
    public class Cell { }
    public class NodeConnector { public Color LineColor { get; set; } }

    public class NodeCollection
    {
        readonly TreeNodeCollection list;
        readonly AdvTree tree;
        internal NodeCollection(TreeNodeCollection list, AdvTree tree) { this.list = list; this.tree = tree; }
        public Node this[int index] { get { return (Node)list[index].Tag; } }
        public void Add(Node node) { list.Add(node.Item); }
        public void AddRange(Node[] nodes) { foreach (Node n in nodes) Add(n); }
        public void Clear() { if (tree != null) tree.selected = null; list.Clear(); }
    }

    public class Node
    {
        internal readonly TreeNode Item = new TreeNode();
        bool check, checkVisible;
        public Node() { Item.Tag = this; Nodes = new NodeCollection(Item.Nodes, null); }
        public Node(string text) : this() { Text = text; }
        /// <summary>
        /// Handlers added to a node's NodeClick or NodeDoubleClick are dropped in this stub and
        /// never run, unlike the real Node, which raises them when the node is clicked.
        /// </summary>
        public event EventHandler NodeClick { add { } remove { } }
        public event EventHandler NodeDoubleClick { add { } remove { } }
        public NodeCollection Nodes { get; }
        public List<Cell> Cells { get; } = new List<Cell>();
        public string Name { get; set; }
        public object Tag { get; set; }
        public string DataKeyString { get; set; } = "";
        /// <summary>
        /// Expanded is only stored here and does not open or close the TreeNode; in the real
        /// AdvTree, setting it expands or collapses the node.
        /// </summary>
        public bool Expanded { get; set; }
        public string Text { get { return Item.Text; } set { Item.Text = value; } }
        public bool HasChildNodes { get { return Item.Nodes.Count > 0; } }
        public Node NextNode { get { return Item.NextNode?.Tag as Node; } }
        public int Level { get { return Item.Level; } }
        public bool Checked { get { return check; } set { check = value; ShowBox(); } }
        public bool CheckBoxVisible { get { return checkVisible; } set { checkVisible = value; ShowBox(); } }
        void ShowBox() { Item.ImageIndex = Item.SelectedImageIndex = checkVisible ? (check ? 2 : 1) : 0; }
    }

    public class AdvTree : Control, ISupportInitialize
    {
        readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ImageList = new ImageList() };
        internal Node selected;
        int updates;

        public AdvTree()
        {
            for (int i = 0; i < 3; i++)
            {
                var b = new Bitmap(16, 16);
                if (i > 0)
                    using (var g = Graphics.FromImage(b)) ControlPaint.DrawCheckBox(g, 1, 1, 13, 13, i == 2 ? ButtonState.Checked : ButtonState.Normal);
                view.ImageList.Images.Add(b);
            }
            Nodes = new NodeCollection(view.Nodes, this);
            view.AfterSelect += (s, e) => { if (e.Node != null) Select((Node)e.Node.Tag); };
            view.MouseUp += (s, e) =>
            {
                var hit = view.HitTest(e.Location);
                if (hit.Node == null || hit.Location == TreeViewHitTestLocations.PlusMinus) return;
                var node = (Node)hit.Node.Tag;
                Select(node);
                if (node.CheckBoxVisible && hit.Location == TreeViewHitTestLocations.Image) node.Checked = !node.Checked;
                NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(node));
            };
            Controls.Add(view);
        }

        public event AdvTreeNodeEventHandler AfterNodeSelect;
        public event TreeNodeMouseEventHandler NodeClick;
        public NodeCollection Nodes { get; }
        public Node SelectedNode { get { return selected; } }
        public int SelectedIndex { set { Select(All(view.Nodes).ElementAtOrDefault(value)); } }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NodeStyle { get; set; }
        public List<ElementStyle> Styles { get; } = new List<ElementStyle>();
        public NodeConnector NodesConnector { get; set; }
        public string LicenseKey { get; set; }
        public string PathSeparator { get; set; }

        internal void Select(Node node)
        {
            if (node == selected) return;
            selected = node;
            view.SelectedNode = node?.Item;
            AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs());
        }

        static IEnumerable<Node> All(TreeNodeCollection c)
        {
            foreach (TreeNode t in c)
            {
                yield return (Node)t.Tag;
                foreach (Node n in All(t.Nodes)) yield return n;
            }
        }

        public Node FindNodeByText(string text) { return All(view.Nodes).FirstOrDefault(n => n.Text == text); }
        public Node FindNodeByDataKey(string key) { return All(view.Nodes).FirstOrDefault(n => n.DataKeyString == key); }
        public void BeginUpdate() { if (updates++ == 0) view.BeginUpdate(); }
        public void EndUpdate() { if (updates > 0 && --updates == 0) view.EndUpdate(); }
        public void ExpandAll() { view.ExpandAll(); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
