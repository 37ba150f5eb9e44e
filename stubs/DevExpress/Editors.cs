// Stand-in for DevExpress.XtraEditors (DevExpress can't be had here): see README.md.
// The editors are the plain WinForms controls, so Text, Checked, CheckState and SelectedIndex are theirs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A button's DialogResult is applied after its Click handlers, as on .NET, so a handler that
    /// sets DialogResult to None keeps a modal form open (Mono closes it as soon as a result is set).
    /// </summary>
    public class XtraForm : Form
    {
        bool inButtonClick;
        DialogResult clickResult;
        public new DialogResult DialogResult
        {
            get { return inButtonClick ? clickResult : base.DialogResult; }
            set { if (inButtonClick) clickResult = value; else base.DialogResult = value; }
        }
        internal void ButtonClick(DialogResult buttonResult, Action raiseClick)
        {
            inButtonClick = true;
            clickResult = buttonResult;
            try { raiseClick(); }
            finally { inButtonClick = false; }
            if (clickResult != DialogResult.None) base.DialogResult = clickResult;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance = new AppearanceObject(this); base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public AppearanceObject Appearance { get; }
        public new BorderStyles BorderStyle
        {
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public enum SplitFixedPanel { None }

    public class SplitGroupPanel : PanelControl { }

    /// <summary>Two panels side by side with a movable splitter; the designer's children go into Panel1 and Panel2.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        public SplitContainerControl()
        {
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }
        public new SplitGroupPanel Panel1 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };
        public new SplitGroupPanel Panel2 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };
        public new SplitFixedPanel FixedPanel { set { base.FixedPanel = System.Windows.Forms.FixedPanel.None; } }
        public int SplitterPosition { set { if (value > 0 && value < Width) SplitterDistance = value; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A push button whose image is picked from an ImageCollection.</summary>
    public class SimpleButton : Button
    {
        ImageCollection images;
        int imageIndex = -1;
        public BorderStyles ButtonStyle { set { } }
        public new ImageCollection ImageList { set { images = value; ImageIndex = imageIndex; } }
        public new int ImageIndex
        {
            set { imageIndex = value; Image = images != null ? images[value] : null; }
        }
        public new DialogResult DialogResult { get; set; }
        protected override void OnClick(EventArgs e)
        {
            XtraForm form = FindForm() as XtraForm;
            if (form != null) form.ButtonClick(DialogResult, () => base.OnClick(e));
            else
            {
                base.OnClick(e);
                if (DialogResult != DialogResult.None && FindForm() != null) FindForm().DialogResult = DialogResult;
            }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit(this); }
        public RepositoryItemTextEdit Properties { get; }
        public object StyleController { get; set; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; AcceptsReturn = true; ScrollBars = System.Windows.Forms.ScrollBars.Vertical; }
    }

    /// <summary>
    /// A combo box. With TextEditStyle = DisableTextEditor the user can only pick from the list,
    /// but code may still set a Text that is not in it, which is kept and shown.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this, Items); }
        public RepositoryItemComboBox Properties { get; }
        public object StyleController { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor) e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }
        public RepositoryItemCheckEdit Properties { get; }
        public object StyleController { get; set; }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit() { Properties = new RepositoryItemPictureEdit(this); }
        public RepositoryItemPictureEdit Properties { get; }
        public object EditValue { get { return Image; } set { Image = value as Image; } }
    }

    /// <summary>A progress bar from 0 to 100; Position is the bar's value.</summary>
    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItemProgressBar(); }
        public RepositoryItemProgressBar Properties { get; }
        public int Position
        {
            get { return Value; }
            set { Value = value < Minimum ? Minimum : value > Maximum ? Maximum : value; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Flat, NoBorder, Simple }

    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    /// <summary>The items of a combo box: the control's own list, or a plain list for a grid's in-place editor.</summary>
    public class ComboBoxItemCollection
    {
        internal readonly IList List;
        internal ComboBoxItemCollection(IList list) { List = list; }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(ICollection items) { foreach (object item in items) List.Add(item); }
        public void Clear() { List.Clear(); }
    }

    /// <summary>An entry of an image combo box: a value shown as the image at ImageIndex.</summary>
    public class ImageComboBoxItem
    {
        internal readonly object Value;
        internal readonly int ImageIndex;
        public ImageComboBoxItem(string description, object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
    }

    public class ImageComboBoxItemCollection : List<ImageComboBoxItem> { }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of an editor, in a control or in a grid column.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal readonly Control Owner;
        internal RepositoryItem(Control owner) { Owner = owner; Appearance = new AppearanceObject(owner); }
        public AppearanceObject Appearance { get; }
        public bool AutoHeight { get; set; }
        public string Name { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RepositoryItemCollection : List<RepositoryItem> { }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        internal RepositoryItemTextEdit(Control owner) : base(owner) { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal RepositoryItemCheckEdit(Control owner) : base(owner) { }
        public string Caption { set { Owner.Text = value; } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        internal RepositoryItemPictureEdit(Control owner) : base(owner) { }
        public BorderStyles BorderStyle { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public RepositoryItemProgressBar() : base(null) { }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        internal RepositoryItemButtonEdit(Control owner) : base(owner) { }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() : this(null, new ArrayList()) { }
        internal RepositoryItemComboBox(Control owner, IList items) : base(owner) { Items = new ComboBoxItemCollection(items); }
        public ComboBoxItemCollection Items { get; }
    }

    /// <summary>Shows a value as an image: the item with that value names the image in SmallImages.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemImageComboBox() : base(null) { }
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }

        internal Image GetImage(object value)
        {
            ImageCollection images = SmallImages as ImageCollection;
            foreach (ImageComboBoxItem item in Items)
                if (Equals(item.Value, value)) return images != null ? images[item.ImageIndex] : null;
            return null;
        }
    }
}
