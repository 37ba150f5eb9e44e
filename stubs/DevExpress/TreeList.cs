// Stand-in for DevExpress.XtraTreeList (DevExpress can't be had here): see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class BeforeExpandEventArgs : EventArgs
    {
        internal BeforeExpandEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }

    public class TreeListOptionsView
    {
        /// <summary>
        /// Apart from MultiSelect, the stub stores these options but never reads them. Columns,
        /// grid lines, the indicator and editing do not change what it shows, unlike DevExpress.
        /// </summary>
        public bool ShowColumns { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowVertLines { get; set; }
    }

    /// <summary>The selected nodes, in the order they were selected; they are drawn highlighted.</summary>
    public class TreeListMultiSelection : IEnumerable
    {
        readonly List<TreeListNode> nodes = new List<TreeListNode>();
        internal TreeListMultiSelection() { }

        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public void Clear() { while (nodes.Count > 0) Set(nodes[0], false); }
        public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }

        internal bool Contains(TreeListNode node) { return nodes.Contains(node); }

        internal void Set(TreeListNode node, bool selected)
        {
            if (selected == nodes.Contains(node)) return;
            if (selected) nodes.Add(node); else nodes.Remove(node);
            node.BackColor = selected ? SystemColors.Highlight : Color.Empty;
            node.ForeColor = selected ? SystemColors.HighlightText : Color.Empty;
        }
    }

    /// <summary>
    /// A tree of unbound nodes. A node with HasChildren and no children shows an expander; when the
    /// user expands a node, BeforeExpand is raised first so its children can be appended. Setting
    /// Expanded in code does not raise it. Clicking selects (Ctrl adds, Shift adds a range when
    /// MultiSelect is on); the node under the mouse becomes the focused node.
    /// </summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        int nextIndex;
        bool expandingInCode;
        TreeListNode anchor, pendingSingle;
        Point downAt;

        public TreeList() { HideSelection = true; FullRowSelect = true; DrawMode = TreeViewDrawMode.OwnerDrawText; }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListMultiSelection Selection { get; } = new TreeListMultiSelection();
        public new TreeListNodes Nodes { get { return new TreeListNodes(base.Nodes); } }
        public TreeListNode FocusedNode { get { return SelectedNode as TreeListNode; } set { SelectedNode = value; } }

        /// <summary>
        /// Write-only here, and it takes only an ImageCollection. Any other value, such as a
        /// Windows Forms ImageList, which DevExpress accepts, clears the images. The images become
        /// the node ImageList.
        /// </summary>
        public new object StateImageList
        {
            set
            {
                ImageCollection images = value as ImageCollection;
                ImageList = null;
                if (images == null || images.Count == 0) return;
                ImageList = new ImageList();
                for (int i = 0; i < images.Count; i++) ImageList.Images.Add(images[i]);
            }
        }

        /// <summary>
        /// Write-only in this stub; the DevExpress TreeList can also read it.
        /// </summary>
        public int TopVisibleNodeIndex
        {
            set
            {
                TreeNode node = base.Nodes.Count > 0 ? base.Nodes[0] : null;
                for (int i = 0; i < value && node != null; i++) node = node.NextVisibleNode;
                if (node != null) TopNode = node;
            }
        }

        public new event BeforeExpandEventHandler BeforeExpand;

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            object[] values = nodeData as object[];
            // For an array, only its first element becomes the node text; DevExpress fills one
            // cell per column from it.
            TreeListNode node = new TreeListNode(Convert.ToString(values != null ? values[0] : nodeData), nextIndex++);
            if (parentNode == null) base.Nodes.Add(node);
            else
            {
                parentNode.RemovePlaceholder();
                parentNode.AllNodes.Add(node);
            }
            return node;
        }

        public void ClearNodes() { Selection.Clear(); base.Nodes.Clear(); anchor = pendingSingle = null; }
        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }
        /// <summary>
        /// BeginSort does nothing here. EndSort sorts by the first column's SortOrder and the node
        /// text only, while DevExpress sorts by every sorted column's cell values.
        /// </summary>
        public void BeginSort() { }

        /// <summary>Sorts siblings by their text as the first column's SortOrder says; None restores the order they were appended in.</summary>
        public void EndSort()
        {
            SortOrder order = Columns.Count > 0 ? Columns[0].SortOrder : SortOrder.None;
            TreeViewNodeSorter = Comparer<TreeNode>.Create((a, b) =>
                order == SortOrder.None ? ((a as TreeListNode)?.Order ?? 0).CompareTo((b as TreeListNode)?.Order ?? 0)
                : string.Compare(a.Text, b.Text, StringComparison.CurrentCulture) * (order == SortOrder.Ascending ? 1 : -1));
            Sort();
        }

        internal void ExpandInCode(TreeListNode node, bool expand)
        {
            expandingInCode = true;
            try { if (expand) node.Expand(); else node.Collapse(); }
            finally { expandingInCode = false; }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            TreeListNode node = e.Node as TreeListNode;
            if (node == null || expandingInCode) return;
            BeforeExpand?.Invoke(this, new BeforeExpandEventArgs(node));
            node.RemovePlaceholder();
        }

        /// <summary>
        /// Draws a node's text in its own colours, which the selection sets, and the focused tree's
        /// selected node highlighted; Mono would draw the selected node of an unfocused tree on the
        /// tree's background in the node's highlight text colour.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            bool focused = Focused && e.Node == SelectedNode;
            Color back = focused ? SystemColors.Highlight : e.Node.BackColor.IsEmpty ? BackColor : e.Node.BackColor;
            using (SolidBrush brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, e.Bounds);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, e.Bounds,
                focused ? SystemColors.HighlightText : e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor, back, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            base.OnDrawNode(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeListNode node = GetNodeAt(e.Location) as TreeListNode;
            pendingSingle = null;
            if (node != null && HitTest(e.Location).Location != TreeViewHitTestLocations.PlusMinus)
            {
                bool multi = OptionsSelection.MultiSelect;
                if (multi && (ModifierKeys & Keys.Control) != 0)
                    Selection.Set(node, !Selection.Contains(node));
                else if (multi && (ModifierKeys & Keys.Shift) != 0 && anchor != null && anchor.TreeView == this)
                    SelectRange(anchor, node);
                else if (Selection.Contains(node) && Selection.Count > 1)
                    pendingSingle = node; // keep the selection for a drag; a plain click selects the node alone
                else
                    SelectOnly(node);
                if ((ModifierKeys & Keys.Shift) == 0) anchor = node;
                SelectedNode = node;
                downAt = e.Location;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (pendingSingle != null && Math.Abs(e.X - downAt.X) + Math.Abs(e.Y - downAt.Y) < 4) SelectOnly(pendingSingle);
            pendingSingle = null;
            base.OnMouseUp(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (e.Action == TreeViewAction.ByKeyboard && e.Node is TreeListNode) SelectOnly(anchor = (TreeListNode)e.Node);
        }

        void SelectOnly(TreeListNode node)
        {
            Selection.Clear();
            Selection.Set(node, true);
        }

        void SelectRange(TreeListNode from, TreeListNode to)
        {
            if (from.Bounds.Y > to.Bounds.Y) { TreeListNode t = from; from = to; to = t; }
            Selection.Clear();
            for (TreeNode n = from; n != null; n = n == to ? null : n.NextVisibleNode)
                if (n is TreeListNode) Selection.Set((TreeListNode)n, true);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public SortOrder SortOrder { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn> { }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>The child nodes of a node or of the tree.</summary>
    public class TreeListNodes : IEnumerable
    {
        /// <summary>
        /// Only enumeration is offered here; DevExpress's TreeListNodes also has Count, an indexer
        /// and Add.
        /// </summary>
        readonly TreeNodeCollection nodes;
        internal TreeListNodes(TreeNodeCollection nodes) { this.nodes = nodes; }

        public IEnumerator GetEnumerator()
        {
            foreach (TreeNode node in nodes)
                if (node is TreeListNode) yield return node;
        }
    }

    /// <summary>
    /// A node of a TreeList. HasChildren without children is shown by a placeholder child, which
    /// is not one of the node's Nodes and goes when the first child is appended.
    /// </summary>
    public class TreeListNode : TreeNode
    {
        bool hasChildren;
        internal readonly int Order;

        internal TreeListNode(string text, int index) : base(text) { Order = index; }

        internal TreeNodeCollection AllNodes { get { return base.Nodes; } }
        public new TreeListNodes Nodes { get { return new TreeListNodes(base.Nodes); } }
        public new TreeListNode FirstNode { get { return base.FirstNode as TreeListNode; } }
        public new TreeListNode NextNode { get { return base.NextNode as TreeListNode; } }
        public TreeListNode ParentNode { get { return Parent as TreeListNode; } }
        /// <summary>
        /// Sets the node image here, where DevExpress draws a separate state image beside it.
        /// </summary>
        public new int StateImageIndex { get { return ImageIndex; } set { ImageIndex = SelectedImageIndex = value; } }

        public bool HasChildren
        {
            get { return hasChildren || FirstNode != null; }
            set
            {
                hasChildren = value;
                if (value && base.Nodes.Count == 0) base.Nodes.Add(new TreeNode());
                else if (!value) RemovePlaceholder();
            }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                TreeList tree = TreeView as TreeList;
                if (tree != null) tree.ExpandInCode(this, value);
                else if (value) Expand(); else Collapse();
            }
        }

        internal void RemovePlaceholder()
        {
            if (base.Nodes.Count > 0 && !(base.Nodes[0] is TreeListNode)) base.Nodes.RemoveAt(0);
        }
    }
}
