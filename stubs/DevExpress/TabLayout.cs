// Stand-in for DevExpress.XtraTab and DevExpress.XtraLayout (DevExpress can't be had here): see README.md.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Carries no pages, unlike DevExpress, whose arguments give the new Page and PrevPage.
    /// </summary>
    public class TabPageChangedEventArgs : EventArgs { }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>A tab page; it adds no children of its own to Controls.</summary>
    public class XtraTabPage : TabPage { }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        public BorderStyles BorderStyle { get; set; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs());
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        /// <summary>
        /// Ignores its four values, which DevExpress keeps as Left, Right, Top and Bottom.
        /// </summary>
        public Padding(int left, int right, int top, int bottom) { }
    }
}

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public string CustomizationFormText { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LayoutGroupItemCollection : List<BaseLayoutItem> { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
        public Utils.Padding Spacing { get; set; }
    }

    /// <summary>A control with its label: the label (TextSize wide) on the left, the control filling the rest of the item.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        /// <summary>
        /// TextLocation is stored, but the label is always placed on the left; DevExpress places it
        /// by this value.
        /// </summary>
        public Locations TextLocation { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; } = 5;

        internal Rectangle Bounds { get { return new Rectangle(Location, Size); } }
        internal int LabelWidth { get { return TextVisible ? TextSize.Width + TextToControlDistance : 0; } }
    }

    /// <summary>Places each item of Root at the item's Location and Size, and draws the item labels.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        const int Gap = 5;
        public LayoutControlGroup Root { get; set; }

        /// <summary>
        /// Only items directly in Root are placed; nested groups are skipped, unlike DevExpress.
        /// </summary>
        IEnumerable<LayoutControlItem> Items
        {
            get
            {
                if (Root != null)
                    foreach (BaseLayoutItem item in Root.Items)
                        if (item is LayoutControlItem) yield return (LayoutControlItem)item;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            foreach (LayoutControlItem item in Items)
            {
                if (item.Control == null) continue;
                Rectangle r = item.Bounds;
                r.Inflate(-Gap, -Gap);
                item.Control.Bounds = new Rectangle(r.X + item.LabelWidth, r.Y, r.Width - item.LabelWidth, r.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (LayoutControlItem item in Items)
                if (item.TextVisible)
                    TextRenderer.DrawText(e.Graphics, item.Text, Font, new Rectangle(item.Location.X + Gap, item.Location.Y + Gap, item.TextSize.Width, item.TextSize.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoClipping);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { PerformLayout(); }
    }
}
