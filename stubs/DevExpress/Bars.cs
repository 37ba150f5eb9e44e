// Stand-in for DevExpress.XtraBars and DevExpress.XtraBars.Ribbon (DevExpress can't be had here): see README.md.
// Bar items are shown through ToolStrip items, which never take the keyboard focus from the grids.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public enum BarItemVisibility { Always, Never }

    public enum BarButtonStyle { Default, DropDown }

    public class BarShortcut
    {
        internal readonly Keys Key;
        public BarShortcut(Keys key) { Key = key; }
    }

    public class BarProperties
    {
        public bool AllowLinkLighting { get; set; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container) { container.Add(this); }
        public BarProperties PropertiesBar { get; } = new BarProperties();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// A command shown by each of its links. Caption, Hint, Enabled and Visibility show on every
    /// link; ItemClick is raised only while the item is enabled.
    /// </summary>
    public class BarItem : Component
    {
        string caption, hint;
        bool enabled = true;
        BarItemVisibility visibility;
        internal readonly List<BarItemLink> Links = new List<BarItemLink>();

        public string Caption { get { return caption; } set { caption = value; Update(); } }
        public string Hint { get { return hint; } set { hint = value; Update(); } }
        public bool Enabled
        {
            get { return enabled; }
            set { if (enabled != value) { enabled = value; Update(); } }
        }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Update(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        /// <summary>
        /// RibbonStyle is only stored: every ribbon tool is built as a ToolStripButton with its
        /// image above the text, unlike DevExpress, where RibbonStyle chooses the small forms with
        /// or without text.
        /// </summary>
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public object Tag { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal void PerformClick()
        {
            if (enabled && ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }

        internal virtual ToolStripItem CreateTool(bool inMenu)
        {
            ToolStripItem tool = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton { TextImageRelation = TextImageRelation.ImageAboveText };
            tool.Click += delegate { PerformClick(); };
            return tool;
        }

        void Update() { foreach (BarItemLink link in Links) link.Update(); }
    }

    public class BarButtonItem : BarItem
    {
        public bool ActAsDropDown { get; set; }
        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }

        internal override ToolStripItem CreateTool(bool inMenu)
        {
            // ActAsDropDown and ButtonStyle are ignored here, and any item with a DropDownControl
            // becomes a drop-down tool, whereas DevExpress opens the drop-down from a button only
            // with the DropDown style or ActAsDropDown.
            if (DropDownControl == null) return base.CreateTool(inMenu);
            ToolStripDropDownItem tool = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton { TextImageRelation = TextImageRelation.ImageAboveText };
            tool.DropDown = DropDownControl;
            tool.DropDownOpening += delegate { DropDownControl.OwnerItem = tool; };
            return tool;
        }
    }

    /// <summary>An editor on a bar; only the progress bar is used, drawn after the caption from an int EditValue.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        public RepositoryItem Edit { get; set; }
        public int Width { get; set; } = 100;
        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; foreach (BarItemLink link in Links) link.Tool?.Invalidate(); }
        }

        internal override ToolStripItem CreateTool(bool inMenu) { return new ProgressTool(this); }

        class ProgressTool : ToolStripItem
        {
            readonly BarEditItem item;
            public ProgressTool(BarEditItem item) { this.item = item; }

            public override Size GetPreferredSize(Size constrainingSize)
            {
                return new Size(TextRenderer.MeasureText(Text ?? "", Font).Width + item.Width + 8, 20);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(2, 3), ForeColor);
                Rectangle bar = new Rectangle(Width - item.Width - 2, 3, item.Width, Height - 7);
                int percent = item.EditValue is int ? Math.Max(0, Math.Min(100, (int)item.EditValue)) : 0;
                e.Graphics.FillRectangle(SystemBrushes.Highlight, bar.X, bar.Y, bar.Width * percent / 100, bar.Height);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, bar);
            }
        }
    }

    /// <summary>
    /// One showing of an item in a menu, ribbon group or status bar. Caption, when set, is shown
    /// instead of the item's; Data belongs to the link.
    /// </summary>
    public class BarItemLink
    {
        string caption;
        internal readonly BarItem Item;
        internal ToolStripItem Tool;
        internal ToolStripSeparator Separator;

        internal BarItemLink(BarItem item) { Item = item; }

        public object Data { get; set; }
        public string Caption { get { return caption ?? Item.Caption; } set { caption = value; Update(); } }

        internal ToolStripItem CreateTool(bool inMenu, ImageCollection images)
        {
            Tool = Item.CreateTool(inMenu);
            if (images != null) Tool.Image = images[inMenu ? Item.ImageIndex : Item.LargeImageIndex];
            Update();
            return Tool;
        }

        internal void Update()
        {
            if (Tool == null) return;
            Tool.Text = Caption;
            Tool.ToolTipText = Item.Hint;
            Tool.Enabled = Item.Enabled;
            Tool.Visible = Item.Visibility != BarItemVisibility.Never;
        }
    }

    /// <summary>The links of a menu, group or status bar. In a menu or status bar each link shows as a ToolStrip item at its position.</summary>
    public class BarItemLinkCollection
    {
        readonly List<BarItemLink> links = new List<BarItemLink>();
        readonly ToolStrip host;
        internal BarItemLinkCollection(ToolStrip host) { this.host = host; }

        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }

        public BarItemLink Add(BarItem item) { return Insert(links.Count, item); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = Add(item);
            if (beginGroup && host != null)
            {
                link.Separator = new ToolStripSeparator();
                host.Items.Insert(host.Items.IndexOf(link.Tool), link.Separator);
            }
            return link;
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            if (host != null)
            {
                int at = index < links.Count ? host.Items.IndexOf((ToolStripItem)links[index].Separator ?? links[index].Tool) : host.Items.Count;
                host.Items.Insert(at, link.CreateTool(host is ToolStripDropDown, null));
            }
            links.Insert(index, link);
            item.Links.Add(link);
            return link;
        }

        public void RemoveAt(int index)
        {
            BarItemLink link = links[index];
            links.RemoveAt(index);
            link.Item.Links.Remove(link);
            if (host != null)
            {
                host.Items.Remove(link.Tool);
                if (link.Separator != null) host.Items.Remove(link.Separator);
            }
        }

        public void Clear() { while (links.Count > 0) RemoveAt(links.Count - 1); }

        internal IEnumerable<BarItemLink> All { get { return links; } }
    }

    /// <summary>A drop-down menu listing its item links.</summary>
    public class PopupMenu : ContextMenuStrip, ISupportInitialize
    {
        public PopupMenu(IContainer container) : base(container) { ItemLinks = new BarItemLinkCollection(this); }
        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { SmallWithText = 1, SmallWithoutText = 2 }

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu(IContainer container) : base(container) { }
        /// <summary>
        /// These panes and RightPaneWidth are only stored and never shown, unlike the DevExpress
        /// application menu, which displays its bottom and right panes.
        /// </summary>
        public Control BottomPaneControlContainer { get; set; }
        public Control RightPaneControlContainer { get; set; }
        public int RightPaneWidth { get; set; }
    }

    public class RibbonBarItems : List<BarItem> { }

    public class RibbonPageCollection : List<RibbonPage> { }

    public class RibbonPageGroupCollection : List<RibbonPageGroup> { }

    public class RibbonPage : Component
    {
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
        public string KeyTip { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(null); }
        public BarItemLinkCollection ItemLinks { get; }
        public bool AllowTextClipping { get; set; }
        public string KeyTip { get; set; }
        public string Name { get; set; }
        public bool ShowCaptionButton { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// The ribbon: an application button opening the application menu, then the selected page's
    /// groups, each its caption followed by its items. The application caption is the form's title.
    /// </summary>
    public class RibbonControl : ToolStrip
    {
        string caption;
        RibbonPage selectedPage;
        readonly ToolStripDropDownButton appButton = new ToolStripDropDownButton("\u2261") { ShowDropDownArrow = false, DoubleClickEnabled = true };

        public RibbonControl()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            LayoutStyle = ToolStripLayoutStyle.Flow;
            appButton.DoubleClick += delegate { ApplicationButtonDoubleClick?.Invoke(this, EventArgs.Empty); };
        }

        public new RibbonBarItems Items { get; } = new RibbonBarItems();
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public object ApplicationButtonDropDownControl { set { appButton.DropDown = value as ToolStripDropDown; } }
        public string ApplicationButtonKeyTip { get; set; }
        public Image ApplicationIcon { get; set; }
        public BarAndDockingController Controller { get; set; }
        /// <summary>
        /// Images is never read, so menu and status bar links get no image and only LargeImages
        /// reaches ribbon tools, unlike DevExpress, which uses Images for small item images.
        /// </summary>
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        public string ApplicationCaption
        {
            get { return caption; }
            set { caption = value; Form form = FindForm(); if (form != null) form.Text = value; }
        }

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set { selectedPage = value; if (Created) Build(); }
        }

        public event EventHandler ApplicationButtonDoubleClick;

        protected override void OnCreateControl() { base.OnCreateControl(); Build(); }

        /// <summary>
        /// Pages never appear as tabs and only SelectedPage's groups are built, unlike DevExpress,
        /// whose ribbon shows a tab for every page; the KeyTip values are also never shown.
        /// </summary>
        void Build()
        {
            base.Items.Clear();
            base.Items.Add(appButton);
            if (selectedPage == null) return;
            foreach (RibbonPageGroup group in selectedPage.Groups)
            {
                base.Items.Add(new ToolStripSeparator());
                base.Items.Add(new ToolStripLabel(group.Text) { ForeColor = SystemColors.GrayText });
                foreach (BarItemLink link in group.ItemLinks.All)
                    base.Items.Add(link.CreateTool(false, LargeImages as ImageCollection));
            }
        }
    }

    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar() { ItemLinks = new BarItemLinkCollection(this); }
        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>A form with a ribbon; the ribbon items' shortcuts work while the focus is not in a text editor.</summary>
    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Control focus = ActiveMdiChild ?? (Control)this;
            while (focus is ContainerControl && ((ContainerControl)focus).ActiveControl != null)
                focus = ((ContainerControl)focus).ActiveControl;
            if (Ribbon != null && !(focus is TextBoxBase) && !(focus is ComboBox))
                foreach (BarItem item in Ribbon.Items)
                    if (item.ItemShortcut != null && item.ItemShortcut.Key == keyData)
                    {
                        item.PerformClick();
                        return true;
                    }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
