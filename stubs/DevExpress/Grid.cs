// Stand-in for DevExpress.XtraGrid (DevExpress can't be had here): see README.md.
// The grid is a DataGridView in virtual mode over the data source's IList: row handle = list index
// (no sorting or filtering is offered, so GetDataSourceRowIndex(h) == h).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class NavigatorButton
    {
        public bool Visible { get; set; }
    }

    public class NavigatorButtons
    {
        public readonly NavigatorButton Append = new NavigatorButton(), CancelEdit = new NavigatorButton(), Edit = new NavigatorButton(),
            EndEdit = new NavigatorButton(), NextPage = new NavigatorButton(), PrevPage = new NavigatorButton(), Remove = new NavigatorButton();
    }

    public class ControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public Padding Margin { get; set; }
        public string Name { get; set; }
    }

    public class GridLevelNode : Component
    {
        public string RelationName { get; set; }
    }

    public class GridLevelNodeCollection : List<GridLevelNode> { }

    public class GridLevelTree
    {
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class ViewRepositoryCollection : List<BaseView> { }

    /// <summary>
    /// Shows its MainView's columns over the rows of DataSource (a List or a DataView). Values are
    /// read again on every paint; RefreshDataSource re-reads the row count. Unbound columns get
    /// their values from CustomUnboundColumnData, image combo columns show the value's image, and
    /// RowCellStyle may colour each cell.
    /// </summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        object dataSource;
        bool columnsBuilt;
        int pendingRow = -1;
        Point downAt;

        public GridControl()
        {
            VirtualMode = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = AllowUserToDeleteRows = AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
            CellValueNeeded += OnValueNeeded;
            CellValuePushed += OnValuePushed;
            CellFormatting += OnFormatting;
            CellBeginEdit += OnBeginEdit;
            DataError += delegate (object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        /// <summary>
        /// LevelTree is only stored: no detail views are ever shown, unlike DevExpress, which opens
        /// detail levels by their RelationName.
        /// </summary>
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        /// <summary>
        /// UseEmbeddedNavigator and the navigator's button settings are only stored here: no
        /// navigator is ever drawn, whereas DevExpress shows one at the foot of the grid when this
        /// is true.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public BaseView MainView { get; set; }
        public new bool Focused { get { return ContainsFocus; } }

        public new object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshDataSource(); }
        }

        public void RefreshDataSource()
        {
            BuildColumns();
            if (ColumnCount == 0) return;
            IBindingList bindingList = dataSource as IBindingList;
            AllowUserToAddRows = View.OptionsBehavior.Editable && bindingList != null && bindingList.AllowNew;
            RowCount = Count + (AllowUserToAddRows ? 1 : 0);
            Invalidate();
        }

        GridView View { get { return MainView as GridView; } }
        IList List { get { return dataSource as IList; } }
        int Count { get { return List != null ? List.Count : 0; } }
        internal int DataRowCount { get { return Rows.Count - (AllowUserToAddRows ? 1 : 0); } }

        internal object Row(int handle) { return handle >= 0 && handle < Count ? List[handle] : null; }

        internal static PropertyDescriptor Property(object row, string name)
        {
            return row != null && name != null ? TypeDescriptor.GetProperties(row).Find(name, false) : null;
        }

        void BuildColumns()
        {
            if (columnsBuilt || View == null) return;
            columnsBuilt = true;
            MultiSelect = View.OptionsSelection.MultiSelect;
            ColumnHeadersVisible = View.OptionsView.ShowColumnHeaders;
            RowHeadersVisible = View.OptionsView.ShowIndicator;
            foreach (GridColumn column in View.Columns) column.CreateColumn(View.OptionsBehavior.Editable);
            ArrangeColumns();
        }

        /// <summary>Shows the view's visible columns in their order; the selected rows stay selected.</summary>
        internal void ArrangeColumns()
        {
            if (!columnsBuilt) return;
            int[] selected = SelectedHandles();
            Columns.Clear();
            foreach (GridColumn column in View.Shown) Columns.Add(column.Column);
            RefreshDataSource();
            foreach (int handle in selected) if (handle < DataRowCount) Rows[handle].Selected = true;
        }

        /// <summary>Shown where an image column has no image for a cell: Mono draws a cross for none.</summary>
        static readonly Image Blank = new Bitmap(1, 1);

        void OnValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn column = Columns[e.ColumnIndex].Tag as GridColumn;
            object row = Row(e.RowIndex);
            if (column == null || row == null) return;
            object value = column.UnboundType != UnboundColumnType.Bound ? View.GetUnboundValue(column, e.RowIndex)
                : Property(row, column.FieldName)?.GetValue(row);
            RepositoryItemImageComboBox images = column.ColumnEdit as RepositoryItemImageComboBox;
            e.Value = images != null ? images.GetImage(value) ?? Blank : value;
        }

        void OnValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn column = Columns[e.ColumnIndex].Tag as GridColumn;
            IBindingList bindingList = dataSource as IBindingList;
            if (e.RowIndex >= Count && bindingList != null && bindingList.AllowNew) bindingList.AddNew();
            object row = Row(e.RowIndex);
            PropertyDescriptor property = Property(row, column != null ? column.FieldName : null);
            if (property == null) return;
            object value = e.Value;
            // Typed text becomes the property's type; text that doesn't convert leaves the value.
            if (value is string && property.PropertyType != typeof(string))
            {
                try { value = property.Converter.ConvertFromString((string)value); }
                catch (Exception) { return; }
            }
            property.SetValue(row, value);
            (row as IEditableObject)?.EndEdit();
        }

        void OnFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (View == null || e.RowIndex < 0 || e.RowIndex >= Count) return;
            Color color = View.GetForeColor(e.RowIndex);
            if (!color.IsEmpty) e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = color;
        }

        void OnBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewComboBoxColumn combo = Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
            RepositoryItemComboBox editor = combo != null ? ((GridColumn)combo.Tag).ColumnEdit as RepositoryItemComboBox : null;
            if (editor == null) return;
            combo.Items.Clear();
            foreach (object item in editor.Items.List) combo.Items.Add(item);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A plain press on a row of a multi-row selection keeps the selection, so it can be
            // dragged; releasing without moving then selects that row alone.
            HitTestInfo hit = HitTest(e.X, e.Y);
            int[] keep = null;
            if (e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.Cell && ModifierKeys == Keys.None
                && Rows[hit.RowIndex].Selected && SelectedRows.Count > 1)
                keep = SelectedHandles();
            base.OnMouseDown(e);
            pendingRow = -1;
            if (keep == null) return;
            foreach (int handle in keep) Rows[handle].Selected = true;
            pendingRow = hit.RowIndex;
            downAt = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (pendingRow >= 0 && pendingRow < Rows.Count && Math.Abs(e.X - downAt.X) + Math.Abs(e.Y - downAt.Y) < 4)
            {
                ClearSelection();
                Rows[pendingRow].Selected = true;
            }
            pendingRow = -1;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            MainView?.RaiseDoubleClick();
        }

        internal int[] SelectedHandles()
        {
            return SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(i => i < DataRowCount).OrderBy(i => i).ToArray();
        }

        internal void Focus(int handle)
        {
            if (handle < 0 || handle >= DataRowCount) return;
            foreach (DataGridViewColumn column in Columns)
                if (column.Visible) { CurrentCell = this[column.Index, handle]; return; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Like }

    /// <summary>
    /// AllowFocus and AllowSize start false here, where DevExpress starts them true; only AllowEdit
    /// is read by this stub.
    /// </summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; }
        public bool AllowSize { get; set; }
        public bool FixedWidth { get; set; }
    }

    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    /// <summary>
    /// A column of a view. VisibleIndex is the position among the visible columns, -1 when hidden;
    /// setting it moves the column there.
    /// </summary>
    public class GridColumn : Component
    {
        internal ColumnView View;
        internal DataGridViewColumn Column;

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int Width { get; set; } = 75;
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public UnboundColumnType UnboundType { get; set; }

        public int VisibleIndex { get { return View.Shown.IndexOf(this); } set { View.Place(this, value); } }
        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set { if (value != Visible) View.Place(this, value ? View.Shown.Count : -1); }
        }

        internal DataGridViewColumn CreateColumn(bool editable)
        {
            if (ColumnEdit is RepositoryItemImageComboBox) Column = new DataGridViewImageColumn { ValueType = typeof(Image) };
            else if (ColumnEdit is RepositoryItemComboBox) Column = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
            else Column = new DataGridViewTextBoxColumn();
            if (Column is DataGridViewImageColumn) Column.DefaultCellStyle.NullValue = null;
            Column.Name = Name;
            Column.HeaderText = Caption ?? FieldName;
            Column.Width = Width;
            Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column.ReadOnly = !editable || !OptionsColumn.AllowEdit;
            // Only numeric display formats are applied; DevExpress also applies the DateTime and
            // Custom format types.
            if (DisplayFormat.FormatType == FormatType.Numeric) Column.DefaultCellStyle.Format = DisplayFormat.FormatString;
            Column.Tag = this;
            return Column;
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public new void AddRange(IEnumerable<GridColumn> columns)
        {
            foreach (GridColumn column in columns) { column.View = view; Add(column); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>Asks for the value of an unbound column in the row RowHandle.</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, int rowHandle) { Column = column; RowHandle = rowHandle; }
        public GridColumn Column { get; }
        public int RowHandle { get; }
        /// <summary>
        /// Always true here, because the event is never raised to store a value; DevExpress also
        /// raises it with IsSetData when an unbound cell is edited.
        /// </summary>
        public bool IsGetData { get { return true; } }
        public object Value { get; set; }
    }

    /// <summary>A way of showing a GridControl's rows.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public object DataSource { get { return GridControl?.DataSource; } }
        public int RowCount { get { return GridControl != null ? GridControl.DataRowCount : 0; } }

        public void RefreshData() { GridControl?.RefreshDataSource(); }
        /// <summary>
        /// Empty here, unlike DevExpress, where they hold back repainting until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void Focus() { GridControl?.Focus(); }

        public event EventHandler DoubleClick;
        internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A view of columns; rows are picked by row handle, the index in the data source.</summary>
    public class ColumnView : BaseView
    {
        internal readonly List<GridColumn> Shown = new List<GridColumn>();

        public ColumnView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        /// <summary>
        /// Write-only here; DevExpress can also read the focused handle.
        /// </summary>
        public int FocusedRowHandle { set { GridControl?.Focus(value); } }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public int[] GetSelectedRows() { return GridControl != null ? GridControl.SelectedHandles() : new int[0]; }
        public void ClearSelection() { GridControl?.ClearSelection(); }
        public void SelectAll() { GridControl?.SelectAll(); }
        public void SelectRow(int rowHandle) { if (GridControl != null && rowHandle >= 0 && rowHandle < RowCount) GridControl.Rows[rowHandle].Selected = true; }
        /// <summary>
        /// Returns the handle unchanged, where DevExpress maps it through sorting and grouping.
        /// </summary>
        public int GetDataSourceRowIndex(int rowHandle) { return rowHandle; }

        /// <summary>The value of the row object's property fieldName; null when the row or the property does not exist.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GridControl?.Row(rowHandle);
            return GridControl.Property(row, fieldName)?.GetValue(row);
        }

        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        internal object GetUnboundValue(GridColumn column, int rowHandle)
        {
            CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, rowHandle);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        internal void Place(GridColumn column, int index)
        {
            Shown.Remove(column);
            if (index >= 0) Shown.Insert(Math.Min(index, Shown.Count), column);
            GridControl?.ArrangeColumns();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(bool inColumnPanel) { InColumnPanel = inColumnPanel; }
        public bool InColumnPanel { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    /// <summary>
    /// AllowSort starts false here, unlike DevExpress, where it is true; columns here are never
    /// sortable whatever it holds.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; }
    }

    /// <summary>
    /// ShowGroupPanel starts false here, unlike DevExpress, where it is true; of these options only
    /// ShowColumnHeaders and ShowIndicator are read.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>
    /// Has no Column or CellValue, unlike DevExpress, so a handler cannot tell which cell it
    /// styles; only Appearance.ForeColor is used.
    /// </summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject(null);
    }

    /// <summary>
    /// A table view. The columns customization form lists the columns with a check box each:
    /// unchecking one hides it, checking it shows it again at the end.
    /// </summary>
    public class GridView : ColumnView
    {
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public Form CustomizationForm { get; private set; }

        public event RowCellStyleEventHandler RowCellStyle;
        public event EventHandler ShowCustomizationForm;
        public event EventHandler HideCustomizationForm;

        public GridHitInfo CalcHitInfo(Point point)
        {
            return new GridHitInfo(GridControl != null && GridControl.HitTest(point.X, point.Y).Type == DataGridViewHitTestType.ColumnHeader);
        }

        public void ColumnsCustomization()
        {
            if (CustomizationForm != null) return;
            CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (GridColumn column in Columns) list.Items.Add(column.Caption ?? column.Name, column.Visible);
            list.ItemCheck += (sender, e) => Columns[e.Index].Visible = e.NewValue == CheckState.Checked;
            Form form = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, Size = new Size(200, 300) };
            form.Controls.Add(list);
            form.FormClosed += delegate { CustomizationForm = null; HideCustomizationForm?.Invoke(this, EventArgs.Empty); };
            CustomizationForm = form;
            ShowCustomizationForm?.Invoke(this, EventArgs.Empty);
            form.Show(GridControl?.TopLevelControl as Form);
        }

        public void DestroyCustomization() { CustomizationForm?.Close(); }

        internal Color GetForeColor(int rowHandle)
        {
            if (RowCellStyle == null) return Color.Empty;
            RowCellStyleEventArgs e = new RowCellStyleEventArgs(rowHandle);
            RowCellStyle(this, e);
            return e.Appearance.ForeColor;
        }
    }
}
