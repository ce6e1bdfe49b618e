// Stand-in for DevExpress.XtraEditors.Repository, .Controls and .Mask: editor settings ("Properties") that the editors read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Delete, Search, Clear, Separator, DropDown, Ellipsis, Combo, SpinUp, SpinDown, SpinLeft, SpinRight }

    /// <summary>A button shown beside an editor's text; the editor raises ButtonClick when it is pressed.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; set; }

        internal bool IsDropDown => Kind == ButtonPredefines.Combo || Kind == ButtonPredefines.DropDown;

        internal string DisplayText
        {
            get
            {
                switch (Kind)
                {
                    case ButtonPredefines.Close:
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Clear: return "×";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Right: return ">";
                    default: return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal event EventHandler Changed;

        public EditorButton this[int index] => (EditorButton)List[index];

        public int Add(EditorButton button) => List.Add(button);

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons) List.Add(button);
        }

        protected override void OnInsertComplete(int index, object value) => Changed?.Invoke(this, EventArgs.Empty);
        protected override void OnRemoveComplete(int index, object value) => Changed?.Invoke(this, EventArgs.Empty);
        protected override void OnClearComplete() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Items of a combo box editor; BeginUpdate/EndUpdate batch the change notices.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        private int updateCount;
        private bool changedWhileUpdating;

        internal event EventHandler Changed;

        public object this[int index] => List[index];

        public int Add(object item) => List.Add(item);

        public void AddRange(object[] items)
        {
            BeginUpdate();
            try { foreach (var item in items) List.Add(item); }
            finally { EndUpdate(); }
        }

        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0 && changedWhileUpdating)
            {
                changedWhileUpdating = false;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnChanged()
        {
            if (updateCount > 0) changedWhileUpdating = true;
            else Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnInsertComplete(int index, object value) => OnChanged();
        protected override void OnRemoveComplete(int index, object value) => OnChanged();
        protected override void OnClearComplete() => OnChanged();
    }

    /// <summary>An entry of an image combo box: the shown text and the value that becomes EditValue.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value)
        {
            Description = description;
            Value = value;
        }

        public string Description { get; set; }
        public object Value { get; set; }

        public override string ToString() => Description ?? Value?.ToString() ?? string.Empty;
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] => (ImageComboBoxItem)base[index];

        public int Add(ImageComboBoxItem item) => base.Add(item);

        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in this)
                if (Equals(item.Value, value)) return item;
            return null;
        }
    }

    /// <summary>A column of a lookup editor's drop-down list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, int width, string caption)
        {
            FieldName = fieldName;
            Width = width;
            Caption = caption;
        }

        public string FieldName { get; set; }
        public int Width { get; set; }
        public string Caption { get; set; }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] => (LookUpColumnInfo)List[index];

        public int Add(LookUpColumnInfo column) => List.Add(column);

        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (var column in columns) List.Add(column);
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>Input mask settings (kept, not enforced).</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Base of the editor settings; the editor that owns it listens to <see cref="PropertiesChanged"/>.</summary>
    [DesignerCategory("Code")]
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        private int updateCount;

        public event EventHandler PropertiesChanged;

        public string Name { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }

        public virtual void BeginInit() => updateCount++;

        public virtual void EndInit()
        {
            if (updateCount > 0) updateCount--;
            OnPropertiesChanged();
        }

        public virtual void BeginUpdate() => updateCount++;

        public virtual void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            OnPropertiesChanged();
        }

        protected bool IsUpdating => updateCount > 0;

        protected internal void OnPropertiesChanged()
        {
            if (!IsUpdating) PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] => (RepositoryItem)List[index];

        public int Add(RepositoryItem item) => List.Add(item);

        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items) List.Add(item);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;

        public MaskProperties Mask { get; } = new MaskProperties();
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public int MaxLength { get => maxLength; set { maxLength = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnPropertiesChanged(); }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() : this(new ComboBoxItemCollection()) { }

        internal RepositoryItemComboBox(ComboBoxItemCollection items)
        {
            ItemsCore = items;
            items.Changed += (s, e) => OnItemsChanged();
        }

        internal ComboBoxItemCollection ItemsCore { get; }

        internal event EventHandler ItemsChanged;

        public ComboBoxItemCollection Items => ItemsCore;

        public int DropDownRows { get; set; } = 7;

        public override void BeginUpdate()
        {
            Items.BeginUpdate();
            base.BeginUpdate();
        }

        public override void EndUpdate()
        {
            Items.EndUpdate();
            base.EndUpdate();
        }

        private void OnItemsChanged() => ItemsChanged?.Invoke(this, EventArgs.Empty);
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox() : base(new ImageComboBoxItemCollection()) { }

        public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)ItemsCore;

        public HorzAlignment GlyphAlignment { get; set; }
    }

    /// <summary>A combo box settings object whose items are the installed font family names.</summary>
    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit()
        {
            Items.BeginUpdate();
            foreach (var family in FontFamily.Families) Items.Add(family.Name);
            Items.EndUpdate();
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string displayMember, valueMember;

        public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value; OnPropertiesChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; OnPropertiesChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;

        /// <summary>The rows of <see cref="DataSource"/> as a list.</summary>
        internal IList GetRows()
        {
            var rows = new List<object>();
            var source = dataSource is IListSource listSource ? listSource.GetList() : dataSource as IEnumerable;
            if (source != null) foreach (var row in source) rows.Add(row);
            return rows;
        }

        internal object GetValue(object row) => GetMember(row, valueMember);

        internal string GetDisplayText(object row) => Convert.ToString(GetMember(row, displayMember));

        private static object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property != null ? property.GetValue(row) : row;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        public string Caption { get => caption; set { caption = value; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public string DisplayValueGrayed { get; set; }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
    {
        public bool ShowIcon { get; set; } = true;
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit { }

    /// <summary>
    /// Has no date settings in this stub, unlike DevExpress's RepositoryItemDateEdit, which offers
    /// range settings such as MinValue and MaxValue.
    /// </summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private BorderStyles borderStyle;

        public RepositoryItemPictureEdit() { Appearance.Changed += (s, e) => OnPropertiesChanged(); }

        public bool AllowFocused { get; set; } = true;
        public bool ShowMenu { get; set; } = true;
        public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; OnPropertiesChanged(); } }
    }

    /// <summary>
    /// Has no range or step settings in this stub, unlike DevExpress's RepositoryItemProgressBar,
    /// which offers Minimum, Maximum and Step.
    /// </summary>
    public class RepositoryItemProgressBar : RepositoryItem { }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }
}
