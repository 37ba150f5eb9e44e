// Stand-in for DevExpress.Utils and DevExpress.Data (DevExpress can't be had here): see README.md.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Data
{
    /// <summary>Bound columns read the row's property; the others get their values from CustomUnboundColumnData.</summary>
    public enum UnboundColumnType { Bound, Integer, String }
}

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric }

    public enum Locations { Left }

    /// <summary>Colours and font of a control or cell; applied to the owning control when it has one.</summary>
    public class AppearanceObject
    {
        readonly Control owner;
        Color foreColor;
        internal AppearanceObject(Control owner) { this.owner = owner; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public Color BackColor { set { if (owner != null) owner.BackColor = value; } }
        public Font Font { set { if (owner != null) owner.Font = value; } }
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; if (owner != null) owner.ForeColor = value; }
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
    }

    /// <summary>How a grid column shows its values: FormatString is a .NET format ("x" shows hex).</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    /// <summary>The images a designer stored for an ImageCollection; no stream means no images.</summary>
    public class ImageCollectionStreamer
    {
        internal List<Image> Images = new List<Image>();
    }

    /// <summary>A list of images picked by index; an index without an image gives null.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        List<Image> images = new List<Image>();
        public ImageCollection(IContainer container) { container.Add(this); }

        public Size ImageSize { get; set; }
        public ImageCollectionStreamer ImageStream { set { images = value != null ? value.Images : new List<Image>(); } }

        internal Image this[int index] { get { return index >= 0 && index < images.Count ? images[index] : null; } }
        internal int Count { get { return images.Count; } }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
