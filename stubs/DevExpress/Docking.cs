// Stand-in for DevExpress.XtraBars.Docking (DevExpress can't be had here): see README.md.
namespace DevExpress.XtraBars.Docking
{
    /// <summary>Whether a dock panel shows. Written into the .prj XML by name; the default is Visible.</summary>
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>Where a dock panel sits. Written into the .prj XML by name.</summary>
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
}
