// Stand-in for DevExpress.XtraGrid (+ .Columns, .Views.Base, .Views.Grid): shows the data source in a DataGridView with the view's columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem { }

    public class GridColumnSummaryItem : GridSummaryItem { }

    public class GridColumnSummaryItemCollection : CollectionBase
    {
        public GridSummaryItem this[int index] => (GridSummaryItem)List[index];

        public int Add(GridSummaryItem item) => List.Add(item);

        public void AddRange(GridSummaryItem[] items)
        {
            foreach (var item in items) List.Add(item);
        }
    }

    /// <summary>Settings of the record navigator (not shown).</summary>
    public class GridControlNavigator
    {
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public AnchorStyles Anchor { get; set; }
        public Image BackgroundImage { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }
        public ImeMode ImeMode { get; set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public string ToolTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; }
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int index] => (BaseView)List[index];

        public int Add(BaseView view) => List.Add(view);

        public void AddRange(BaseView[] views)
        {
            foreach (var view in views) List.Add(view);
        }
    }

    /// <summary>Shows <see cref="DataSource"/> in a DataGridView with the columns of <see cref="MainView"/>.</summary>
    [DesignerCategory("Code")]
    public class GridControl : Control, ISupportInitialize
    {
        private readonly DataGridView grid;
        private object dataSource;
        private BaseView mainView;
        private int lockCount;

        public GridControl()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersWidth = 24,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                EditMode = DataGridViewEditMode.EditOnEnter,
                BackgroundColor = SystemColors.Window
            };
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.EditingControlShowing += OnEditingControlShowing;
            grid.CellEndEdit += (s, e) => (mainView as GridView)?.SetActiveEditor(null);
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewComboBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            Controls.Add(grid);
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Rebuild(); }
        }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null) value.GridControl = this;
                Rebuild();
            }
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();

        internal DataGridView Grid => grid;

        public void BeginInit() => lockCount++;

        public void EndInit()
        {
            if (lockCount > 0) lockCount--;
            Rebuild();
        }

        internal void Rebuild()
        {
            if (lockCount > 0 || IsDisposed) return;
            grid.DataSource = null;
            grid.Columns.Clear();
            var view = mainView as GridView;
            var columns = view == null ? new List<GridColumn>() : view.Columns.Cast<GridColumn>().Where(c => c.Visible).ToList();
            // When the view has columns but all of them are hidden, this turns on generation of a
            // DataGridView column for every property of the data source. An XtraGrid view whose
            // columns are all hidden shows none, and it only adds columns by itself when it has
            // none at all.
            grid.AutoGenerateColumns = columns.Count == 0;
            foreach (var column in columns) grid.Columns.Add(column.CreateGridColumn());
            grid.DataSource = ToBindable(dataSource);
        }

        /// <summary>A list the DataGridView can bind to, holding the same objects (so edits reach them).</summary>
        private static object ToBindable(object source)
        {
            if (source == null || source is IList || source is IListSource) return source;
            if (!(source is IEnumerable enumerable)) return source;
            var itemType = source.GetType().GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(i => i.GetGenericArguments()[0]).FirstOrDefault() ?? typeof(object);
            var list = (IList)Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(itemType));
            foreach (var item in enumerable) list.Add(item);
            return list;
        }

        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            (mainView as GridView)?.SetActiveEditor(e.Control);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    [DesignerCategory("Code")]
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public GridControl GridControl { get; set; }

        public virtual void BeginInit() { }

        public virtual void EndInit() => GridControl?.Rebuild();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        internal Action Changed;
        private bool allowEdit = true;

        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(); } }
    }

    public class GridColumnCollection : CollectionBase
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view) { this.view = view; }

        public GridColumn this[int index] => (GridColumn)List[index];

        public GridColumn this[string fieldName] => List.Cast<GridColumn>().FirstOrDefault(c => c.FieldName == fieldName);

        public int Add(GridColumn column) => List.Add(column);

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns) List.Add(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((GridColumn)value).View = view;
            view.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value) => view.OnColumnsChanged();

        protected override void OnClearComplete() => view.OnColumnsChanged();
    }

    /// <summary>A column of a grid view: the data field it shows, its caption and its editor settings.</summary>
    [DesignerCategory("Code")]
    public class GridColumn : Component
    {
        private string fieldName, caption;
        private RepositoryItem columnEdit;
        private bool visible = true;

        public GridColumn()
        {
            OptionsColumn.Changed = Changed;
        }

        public string Name { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value; Changed(); } }
        public string Caption { get => caption; set { caption = value; Changed(); } }
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public int MaxWidth { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        /// <summary>
        /// Summary items are kept here but are never computed or drawn. XtraGrid shows them in the
        /// footer when the view's footer is turned on.
        /// </summary>
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        public RepositoryItem ColumnEdit
        {
            get => columnEdit;
            set
            {
                if (columnEdit != null) columnEdit.PropertiesChanged -= OnColumnEditChanged;
                columnEdit = value;
                if (columnEdit != null) columnEdit.PropertiesChanged += OnColumnEditChanged;
                Changed();
            }
        }

        public GridView View { get; internal set; }

        private void OnColumnEditChanged(object sender, EventArgs e) => Changed();

        private void Changed() => View?.OnColumnsChanged();

        internal DataGridViewColumn CreateGridColumn()
        {
            DataGridViewColumn column;
            switch (columnEdit)
            {
                case RepositoryItemLookUpEdit lookUp:
                    // Only ShowAlways is honoured, and only for lookup columns, where it keeps the
                    // drop-down button drawn. Every other mode shows no button until the cell is
                    // edited, whereas XtraGrid also shows buttons in the focused cell or row under
                    // the ForFocused modes.
                    var lookUpColumn = new DataGridViewComboBoxColumn
                    {
                        CellTemplate = new GridLookUpCell(),
                        DisplayStyle = ShowButtonMode == ShowButtonModeEnum.ShowAlways ? DataGridViewComboBoxDisplayStyle.DropDownButton : DataGridViewComboBoxDisplayStyle.Nothing
                    };
                    var rows = lookUp.DataSource as IList ?? lookUp.GetRows();
                    if (rows.Count > 0)
                    {
                        lookUpColumn.DataSource = rows;
                        lookUpColumn.DisplayMember = lookUp.DisplayMember;
                        lookUpColumn.ValueMember = lookUp.ValueMember;
                    }
                    column = lookUpColumn;
                    break;
                case RepositoryItemComboBox comboBox:
                    column = new GridComboBoxColumn(comboBox);
                    break;
                default:
                    var textColumn = new DataGridViewTextBoxColumn();
                    if (columnEdit is RepositoryItemTextEdit textEdit && textEdit.MaxLength > 0) textColumn.MaxInputLength = textEdit.MaxLength;
                    column = textColumn;
                    break;
            }
            column.Name = Name ?? FieldName;
            column.DataPropertyName = FieldName;
            column.HeaderText = Caption ?? FieldName;
            column.ReadOnly = !OptionsColumn.AllowEdit || (columnEdit?.ReadOnly ?? false);
            column.Tag = this;
            // MaxWidth here becomes the fixed width of the column and takes the column out of fill
            // sizing. In XtraGrid it is only an upper bound, and the column may be narrower.
            if (MaxWidth > 0)
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                column.Width = MaxWidth;
            }
            return column;
        }
    }

    /// <summary>A lookup cell that commits the value member of the row chosen in its editor (Mono's cell would parse the shown text).</summary>
    internal sealed class GridLookUpCell : DataGridViewComboBoxCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            object row = (DataGridView?.EditingControl as ComboBox)?.SelectedItem;
            if (row == null) return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            return ((RepositoryItemLookUpEdit)((GridColumn)OwningColumn.Tag).ColumnEdit).GetValue(row);
        }
    }

    /// <summary>A DataGridView column edited in place by a <see cref="ComboBoxEdit"/> filled from the column's settings.</summary>
    internal sealed class GridComboBoxColumn : DataGridViewColumn
    {
        public GridComboBoxColumn(RepositoryItemComboBox settings) : base(new GridComboBoxCell())
        {
            Settings = settings;
        }

        public RepositoryItemComboBox Settings { get; }

        public override object Clone()
        {
            var clone = new GridComboBoxColumn(Settings);
            clone.Name = Name;
            clone.DataPropertyName = DataPropertyName;
            clone.HeaderText = HeaderText;
            clone.ReadOnly = ReadOnly;
            clone.Tag = Tag;
            return clone;
        }
    }

    internal sealed class GridComboBoxCell : DataGridViewTextBoxCell
    {
        public override Type EditType => typeof(GridComboBoxEditingControl);

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (!(DataGridView.EditingControl is GridComboBoxEditingControl editor)) return;
            var settings = (OwningColumn as GridComboBoxColumn)?.Settings;
            editor.Load(settings, initialFormattedValue as string ?? Convert.ToString(Value));
        }
    }

    internal sealed class GridComboBoxEditingControl : ComboBoxEdit, IDataGridViewEditingControl
    {
        private bool loading;

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor => Cursors.Default;
        public bool RepositionEditingControlOnValueChange => false;

        public object EditingControlFormattedValue
        {
            get => Text;
            set => Text = Convert.ToString(value);
        }

        internal void Load(RepositoryItemComboBox settings, string text)
        {
            loading = true;
            try
            {
                Properties.BeginUpdate();
                Properties.Items.Clear();
                if (settings != null)
                {
                    foreach (var item in settings.Items) Properties.Items.Add(item);
                    Properties.TextEditStyle = settings.TextEditStyle;
                    Properties.ReadOnly = settings.ReadOnly;
                    Properties.MaxLength = settings.MaxLength;
                }
                Properties.EndUpdate();
                int index = Items.IndexOf(text);
                if (index >= 0) SelectedIndex = index;
                else if (DropDownStyle != ComboBoxStyle.DropDownList) Text = text;
                EditingControlValueChanged = false;
            }
            finally
            {
                loading = false;
            }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.Left:
                case Keys.Right:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => Text;

        public void PrepareEditingControlForEdit(bool selectAll) { }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            NotifyChanged();
        }

        private void NotifyChanged()
        {
            if (loading) return;
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsDetail
    {
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowDetailButtons { get; set; } = true;
    }

    /// <summary>The columns of a grid and access to its focused row, column and open editor.</summary>
    public class GridView : BaseView
    {
        private int lockCount;

        public GridView() { Columns = new GridColumnCollection(this); }

        public event EventHandler ShownEditor;

        public GridColumnCollection Columns { get; }

        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>The editor control open in the focused cell, or null.</summary>
        public Control ActiveEditor { get; private set; }

        public GridColumn FocusedColumn
        {
            get
            {
                var cell = GridControl?.Grid.CurrentCell;
                return cell == null ? null : GridControl.Grid.Columns[cell.ColumnIndex].Tag as GridColumn;
            }
        }

        /// <summary>The data object of the focused row, or null.</summary>
        public object GetFocusedRow()
        {
            var row = GridControl?.Grid.CurrentCell?.RowIndex ?? -1;
            return row < 0 ? null : GridControl.Grid.Rows[row].DataBoundItem;
        }

        public override void BeginInit() => lockCount++;

        public override void EndInit()
        {
            if (lockCount > 0) lockCount--;
            base.EndInit();
        }

        internal void OnColumnsChanged()
        {
            if (lockCount == 0) GridControl?.Rebuild();
        }

        internal void SetActiveEditor(Control editor)
        {
            ActiveEditor = editor;
            if (editor != null) ShownEditor?.Invoke(this, EventArgs.Empty);
        }
    }
}
