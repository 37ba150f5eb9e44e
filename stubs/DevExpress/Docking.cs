// Stand-in for DevExpress.XtraBars.Docking (DevExpress can't be had here): see README.md.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Whether a dock panel shows. Written into the .prj XML by name; the default is Visible.</summary>
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>Where a dock panel sits. Written into the .prj XML by name.</summary>
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public class DockPanelEventArgs : EventArgs { }

    public class DockPanelCancelEventArgs : DockPanelEventArgs
    {
        public bool Cancel { get; set; }
    }

    public class DockPanelOptions
    {
        /// <summary>
        /// This stub stores the value but never reads it, so panels cannot float either way; in
        /// DevExpress it decides whether the user may float the panel.
        /// </summary>
        public bool AllowFloating { get; set; }
    }

    /// <summary>The panels a DockManager places on its form when they show.</summary>
    public class DockPanelCollection
    {
        readonly DockManager manager;
        internal DockPanelCollection(DockManager manager) { this.manager = manager; }
        /// <summary>
        /// The panels are not stored here, unlike the DevExpress collection, which holds and lists
        /// them; AddRange only sets each panel's Manager, so that Visibility can later add the
        /// panel to the form.
        /// </summary>
        public void AddRange(DockPanel[] panels) { foreach (DockPanel panel in panels) panel.Manager = manager; }
    }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager(IContainer container)
        {
            container.Add(this);
            RootPanels = new DockPanelCollection(this);
            HiddenPanels = new DockPanelCollection(this);
        }
        public BarAndDockingController Controller { get; set; }
        public ContainerControl Form { get; set; }
        public DockPanelCollection RootPanels { get; }
        public DockPanelCollection HiddenPanels { get; }
        public StringCollection TopZIndexControls { get; } = new StringCollection();
        /// <summary>
        /// Both hooks are empty in this stub, whereas DevExpress uses the pair to hold back layout
        /// changes made during initialization.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>The client area of a dock panel.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    /// <summary>
    /// A panel docked to a side of its manager's form, with a caption bar and a close button, and
    /// resized by dragging its inner edge. Close() and the close button raise ClosingPanel
    /// (cancellable), then hide the panel and raise ClosedPanel; setting Visibility raises neither.
    /// Floating and auto-hide are not offered: Float, Fill and Top dock left, top or left, and AutoHide shows.
    /// </summary>
    public class DockPanel : Panel
    {
        const int CaptionHeight = 20, Edge = 4;
        static readonly ToolTip hints = new ToolTip();
        DockVisibility visibility;
        string hint;
        int dragFrom = -1;
        internal DockManager Manager;

        public DockPanel() { Dock = DockingStyle.Left; }

        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Size FloatSize { get; set; }
        public Guid ID { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public string Hint { get { return hint; } set { hint = value; hints.SetToolTip(this, value); } }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                // This stub stores and shows AutoHide as Visible, while DevExpress collapses an
                // auto-hide panel to a tab on the form's edge.
                visibility = value == DockVisibility.Hidden ? DockVisibility.Hidden : DockVisibility.Visible;
                if (visibility == DockVisibility.Visible && Parent == null && Manager != null && Manager.Form != null)
                    Manager.Form.Controls.Add(this);
                Visible = visibility == DockVisibility.Visible;
            }
        }

        public new DockingStyle Dock
        {
            get
            {
                switch (base.Dock)
                {
                    case DockStyle.Top: return DockingStyle.Top;
                    case DockStyle.Bottom: return DockingStyle.Bottom;
                    case DockStyle.Right: return DockingStyle.Right;
                    default: return DockingStyle.Left;
                }
            }
            set
            {
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom
                    : value == DockingStyle.Right ? DockStyle.Right : DockStyle.Left;
                Padding = new Padding(value == DockingStyle.Right ? Edge : 0, CaptionHeight + (value == DockingStyle.Bottom ? Edge : 0),
                    base.Dock == DockStyle.Left ? Edge : 0, value == DockingStyle.Top ? Edge : 0);
                Invalidate();
            }
        }

        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel;

        public void Close()
        {
            DockPanelCancelEventArgs e = new DockPanelCancelEventArgs();
            ClosingPanel?.Invoke(this, e);
            if (e.Cancel) return;
            Visibility = DockVisibility.Hidden;
            ClosedPanel?.Invoke(this, new DockPanelEventArgs());
        }

        Rectangle CloseBox { get { return new Rectangle(Width - Padding.Right - CaptionHeight, 0, CaptionHeight, CaptionHeight); } }

        bool Horizontal { get { return base.Dock == DockStyle.Left || base.Dock == DockStyle.Right; } }

        // Where along the drag axis the mouse is, or -1 when it is not on the inner edge.
        int EdgeAt(Point p)
        {
            int at = Horizontal ? p.X : p.Y;
            switch (base.Dock)
            {
                case DockStyle.Left: return at >= Width - Edge ? at : -1;
                case DockStyle.Top: return at >= Height - Edge ? at : -1;
                default: return at < Edge ? at : -1;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(Padding.Left, Padding.Top - CaptionHeight, Width - Padding.Horizontal, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, "\u00D7", Font, CloseBox, SystemColors.ActiveCaptionText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (CloseBox.Contains(e.Location)) Close();
            else dragFrom = EdgeAt(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = EdgeAt(e.Location) >= 0 || dragFrom >= 0 ? (Horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
            if (dragFrom < 0) return;
            int delta = (Horizontal ? e.X : e.Y) - dragFrom;
            if (base.Dock == DockStyle.Right || base.Dock == DockStyle.Bottom) delta = -delta; else dragFrom += delta;
            if (Horizontal) Width = Math.Max(Padding.Horizontal + 20, Width + delta);
            else Height = Math.Max(Padding.Vertical + 20, Height + delta);
        }

        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); dragFrom = -1; }
    }
}
