// Stand-in for DevExpress.XtraEditors: each editor is the nearest WinForms control, reading its "Properties" settings object.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils.Menu
{
    /// <summary>Implemented by components that supply editors' context menus.</summary>
    public interface IDXMenuManager { }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Implemented by a component that styles editors (the layout control).</summary>
    public interface IStyleController { }

    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    /// <summary>
    /// A plain WinForms form in this stub, unlike DevExpress, where XtraForm paints its title bar
    /// and background with the current skin.
    /// </summary>
    public class XtraForm : Form { }

    public class XtraUserControl : UserControl { }

    public class GroupControl : GroupBox { }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the standard WinForms MessageBox in this stub, unlike DevExpress, whose
        /// XtraMessageBox draws its own skinned dialog.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }

    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;

        public IStyleController StyleController { get; set; }

        public ImageLocation ImageLocation
        {
            get => imageLocation;
            set
            {
                imageLocation = value;
                switch (value)
                {
                    case ImageLocation.TopCenter:
                    case ImageLocation.TopLeft:
                    case ImageLocation.TopRight:
                        TextImageRelation = TextImageRelation.ImageAboveText;
                        break;
                    case ImageLocation.BottomCenter:
                    case ImageLocation.BottomLeft:
                    case ImageLocation.BottomRight:
                        TextImageRelation = TextImageRelation.TextAboveImage;
                        break;
                    case ImageLocation.MiddleRight:
                        TextImageRelation = TextImageRelation.TextBeforeImage;
                        break;
                    case ImageLocation.MiddleCenter:
                        TextImageRelation = TextImageRelation.Overlay;
                        break;
                    default:
                        TextImageRelation = TextImageRelation.ImageBeforeText;
                        break;
                }
            }
        }
    }

    public class LabelControl : Label
    {
        private BorderStyles borderStyle;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public IStyleController StyleController { get; set; }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.Simple || value == BorderStyles.Flat || value == BorderStyles.UltraFlat || value == BorderStyles.HotFlat
                    ? System.Windows.Forms.BorderStyle.FixedSingle
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.None;
            }
        }

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Font != null) Font = Appearance.Font;
            switch (Appearance.TextOptions.HAlignment)
            {
                case HorzAlignment.Center: TextAlign = ContentAlignment.TopCenter; break;
                case HorzAlignment.Far: TextAlign = ContentAlignment.TopRight; break;
                default: TextAlign = ContentAlignment.TopLeft; break;
            }
        }
    }

    /// <summary>Shows the non drop-down <see cref="EditorButton"/>s of an editor as small buttons at its right edge.</summary>
    internal sealed class EditorButtonStrip
    {
        private readonly Control owner;
        private readonly Func<EditorButtonCollection> getButtons;
        private readonly Action<EditorButton> onClick;
        private readonly int rightReserve;
        private readonly List<Button> shown = new List<Button>();

        public EditorButtonStrip(Control owner, Func<EditorButtonCollection> getButtons, Action<EditorButton> onClick, int rightReserve)
        {
            this.owner = owner;
            this.getButtons = getButtons;
            this.onClick = onClick;
            this.rightReserve = rightReserve;
            owner.SizeChanged += (s, e) => Arrange();
        }

        public void Refresh()
        {
            foreach (var button in shown)
            {
                owner.Controls.Remove(button);
                button.Dispose();
            }
            shown.Clear();
            foreach (EditorButton editorButton in getButtons())
            {
                if (editorButton.IsDropDown) continue;
                var target = editorButton;
                var button = new StripButton { Caption = target.DisplayText, TabStop = false, Cursor = Cursors.Default, Padding = Padding.Empty, Margin = Padding.Empty, BackColor = SystemColors.Control, UseVisualStyleBackColor = false };
                button.Click += (s, e) => onClick(target);
                shown.Add(button);
                owner.Controls.Add(button);
                button.BringToFront();
            }
            Arrange();
        }

        /// <summary>A small button that draws its caption itself (a plain Button clips it at this size).</summary>
        private sealed class StripButton : Button
        {
            public string Caption { get; set; }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (!string.IsNullOrEmpty(Caption))
                    TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
            }
        }

        private void Arrange()
        {
            int size = Math.Max(owner.ClientSize.Height, 16);
            int x = owner.ClientSize.Width - rightReserve;
            for (int i = shown.Count - 1; i >= 0; i--)
            {
                x -= size;
                shown[i].Bounds = new Rectangle(x, 0, size, owner.ClientSize.Height);
            }
        }
    }

    public class TextEdit : TextBox
    {
        private object lastValue;

        public TextEdit() { Properties.PropertiesChanged += (s, e) => OnPropertiesChanged(); }

        public event EventHandler EditValueChanged;

        public RepositoryItemTextEdit Properties => PropertiesCore;

        internal virtual RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemTextEdit();

        public IStyleController StyleController { get; set; }

        public IDXMenuManager MenuManager { get; set; }

        /// <summary>
        /// Always the Text string in this stub, so setting null reads back as an empty string,
        /// unlike a DevExpress TextEdit, which keeps null as its EditValue.
        /// </summary>
        public virtual object EditValue { get => Text; set => Text = value == null ? string.Empty : value.ToString(); }

        protected virtual void OnPropertiesChanged()
        {
            ReadOnly = Properties.ReadOnly;
            // A MaxLength of 0 becomes the WinForms default of 32767 characters in this stub,
            // unlike DevExpress, where 0 means no limit at all.
            MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!Equals(lastValue, EditValue))
            {
                lastValue = EditValue;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class ButtonEdit : TextEdit
    {
        private readonly EditorButtonStrip strip;

        public ButtonEdit()
        {
            strip = new EditorButtonStrip(this, () => Properties.Buttons, b => OnButtonClick(new ButtonPressedEventArgs(b)), 0);
            strip.Refresh();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)PropertiesCore;

        internal override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemButtonEdit();

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            strip?.Refresh();
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
        }
    }

    /// <summary>A drop-down editor that reads its items and buttons from <see cref="Properties"/>.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private readonly EditorButtonStrip strip;
        private object lastValue;
        private bool refilling, appliedReadOnly;

        public ComboBoxEdit()
        {
            var properties = CreateProperties();
            PropertiesCore = properties;
            properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            properties.ItemsChanged += (s, e) => RefillItems();
            strip = new EditorButtonStrip(this, () => PropertiesCore.Buttons, b => OnButtonClick(new ButtonPressedEventArgs(b)), SystemInformation.VerticalScrollBarWidth + 2);
        }

        public event EventHandler EditValueChanged;

        public event ButtonPressedEventHandler ButtonClick;

        public RepositoryItemComboBox Properties => PropertiesCore;

        internal RepositoryItemComboBox PropertiesCore { get; }

        public IStyleController StyleController { get; set; }

        public virtual object EditValue
        {
            get => SelectedItem ?? (DropDownStyle == ComboBoxStyle.DropDownList || Text.Length == 0 ? null : Text);
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index >= 0 || value == null) SelectedIndex = index;
                if (index < 0 && value != null && DropDownStyle != ComboBoxStyle.DropDownList) Text = value.ToString();
                RaiseEditValueChangedIfChanged();
            }
        }

        internal virtual RepositoryItemComboBox CreateProperties() => new RepositoryItemComboBox();

        /// <summary>The entries shown for the items of <see cref="Properties"/>.</summary>
        internal virtual object[] GetShownItems()
        {
            var items = new object[PropertiesCore.Items.Count];
            ((System.Collections.ICollection)PropertiesCore.Items).CopyTo(items, 0);
            return items;
        }

        protected virtual void OnPropertiesChanged()
        {
            DropDownStyle = PropertiesCore.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            // ReadOnly disables the whole control in this stub, graying it and taking it out of
            // focus, unlike DevExpress, where a read-only editor stays enabled and only refuses
            // edits.
            if (appliedReadOnly != PropertiesCore.ReadOnly) Enabled = !(appliedReadOnly = PropertiesCore.ReadOnly);
            MaxDropDownItems = Math.Max(1, Math.Min(100, PropertiesCore.DropDownRows));
            strip.Refresh();
        }

        private void RefillItems()
        {
            var selected = SelectedItem;
            var text = Text;
            refilling = true;
            try
            {
                BeginUpdate();
                Items.Clear();
                Items.AddRange(GetShownItems());
                EndUpdate();
                int index = selected == null ? -1 : Items.IndexOf(selected);
                if (index >= 0) SelectedIndex = index;
                else if (DropDownStyle != ComboBoxStyle.DropDownList) Text = text;
            }
            finally
            {
                refilling = false;
            }
            RaiseEditValueChangedIfChanged();
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!refilling) RaiseEditValueChangedIfChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!refilling) RaiseEditValueChangedIfChanged();
        }

        protected void RaiseEditValueChangedIfChanged()
        {
            var value = EditValue;
            if (Equals(lastValue, value)) return;
            lastValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A drop-down list of <see cref="ImageComboBoxItem"/>s whose EditValue is the chosen item's Value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() { DropDownStyle = ComboBoxStyle.DropDownList; }

        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)PropertiesCore;

        internal override RepositoryItemComboBox CreateProperties() => new RepositoryItemImageComboBox();

        public override object EditValue
        {
            get => (SelectedItem as ImageComboBoxItem)?.Value;
            set
            {
                var item = Properties.Items.GetItem(value);
                SelectedIndex = item == null ? -1 : Items.IndexOf(item);
                RaiseEditValueChangedIfChanged();
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }

    /// <summary>A drop-down list of the rows of Properties.DataSource, showing DisplayMember; EditValue is the ValueMember of the chosen row.</summary>
    public class LookUpEdit : ComboBox
    {
        private object lastValue;
        private object pendingValue;
        private bool refilling;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.PropertiesChanged += (s, e) => Refill();
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        public IStyleController StyleController { get; set; }

        public object EditValue
        {
            get => SelectedItem is LookUpRow row ? row.Value : pendingValue;
            set
            {
                pendingValue = value;
                SelectRow(value);
                RaiseEditValueChangedIfChanged();
            }
        }

        private void SelectRow(object value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Equals(((LookUpRow)Items[i]).Value, value))
                {
                    SelectedIndex = i;
                    return;
                }
            }
            SelectedIndex = -1;
        }

        private void Refill()
        {
            var value = EditValue;
            refilling = true;
            try
            {
                Items.Clear();
                foreach (var row in Properties.GetRows())
                    Items.Add(new LookUpRow(Properties.GetValue(row), Properties.GetDisplayText(row)));
                SelectRow(value);
                pendingValue = value;
            }
            finally
            {
                refilling = false;
            }
            RaiseEditValueChangedIfChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (refilling) return;
            if (SelectedItem is LookUpRow row) pendingValue = row.Value;
            RaiseEditValueChangedIfChanged();
        }

        private void RaiseEditValueChangedIfChanged()
        {
            var value = EditValue;
            if (Equals(lastValue, value)) return;
            lastValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private sealed class LookUpRow
        {
            public LookUpRow(object value, string text)
            {
                Value = value;
                Text = text;
            }

            public object Value { get; }
            public string Text { get; }

            public override string ToString() => Text;
        }
    }

    /// <summary>A check box whose EditValue is Properties.ValueChecked, ValueUnchecked or ValueGrayed.</summary>
    public class CheckEdit : CheckBox
    {
        private object lastValue;

        public CheckEdit()
        {
            Properties.PropertiesChanged += (s, e) => { if (Properties.Caption != null) Text = Properties.Caption; };
            lastValue = EditValue;
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();

        public IStyleController StyleController { get; set; }

        public object EditValue
        {
            get
            {
                switch (CheckState)
                {
                    case CheckState.Checked: return Properties.ValueChecked;
                    case CheckState.Unchecked: return Properties.ValueUnchecked;
                    default: return Properties.ValueGrayed;
                }
            }
            set
            {
                if (Equals(value, Properties.ValueChecked)) CheckState = CheckState.Checked;
                else if (Equals(value, Properties.ValueUnchecked)) CheckState = CheckState.Unchecked;
                else CheckState = CheckState.Indeterminate;
            }
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            RaiseEditValueChangedIfChanged();
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            RaiseEditValueChangedIfChanged();
        }

        private void RaiseEditValueChangedIfChanged()
        {
            var value = EditValue;
            if (Equals(lastValue, value)) return;
            lastValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private SortOrder sortOrder;

        public IStyleController StyleController { get; set; }

        public SortOrder SortOrder
        {
            get => sortOrder;
            set { sortOrder = value; Sorted = value != SortOrder.None; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class ProgressBarControl : ProgressBar
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();

        public IStyleController StyleController { get; set; }

        public object EditValue
        {
            get => Value;
            set => Value = value == null ? Minimum : Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value)));
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; }

        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();

        public IStyleController StyleController { get; set; }
    }

    /// <summary>A multi-line text editor (its pop-up window is not reproduced).</summary>
    public class MemoExEdit : TextEdit
    {
        public MemoExEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            AcceptsReturn = true;
        }

        public new RepositoryItemMemoExEdit Properties => (RepositoryItemMemoExEdit)PropertiesCore;

        internal override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemMemoExEdit();
    }

    /// <summary>A numeric editor: EditValue is the decimal typed in (null when the text is no number).</summary>
    public class CalcEdit : TextEdit
    {
        public CalcEdit() { TextAlign = HorizontalAlignment.Right; }

        public new RepositoryItemCalcEdit Properties => (RepositoryItemCalcEdit)PropertiesCore;

        internal override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemCalcEdit();

        public override object EditValue
        {
            get => decimal.TryParse(Text, out var value) ? (object)value : null;
            set => Text = value == null ? string.Empty : Convert.ToString(value);
        }
    }

    public class DateEdit : DateTimePicker
    {
        /// <summary>
        /// A null value is shown through the picker's check box in this stub, unlike the DevExpress
        /// DateEdit, which has no check box and is null when its text is cleared.
        /// </summary>
        public DateEdit() { Format = DateTimePickerFormat.Short; ShowCheckBox = true; Checked = false; }

        public event EventHandler EditValueChanged;

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        /// <summary>The date picked (midnight), or null while the check box is cleared.</summary>
        public object EditValue { get => Checked ? (object)Value.Date : null; set { Checked = value != null; if (value != null) Value = Convert.ToDateTime(value); } }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class TimeEdit : DateTimePicker
    {
        public TimeEdit()
        {
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
            // As in DateEdit, null is the cleared check box in this stub, unlike the DevExpress
            // TimeEdit, which shows no check box.
            ShowCheckBox = true;
            Checked = false;
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemTimeEdit Properties { get; } = new RepositoryItemTimeEdit();

        /// <summary>The time picked, or null while the check box is cleared.</summary>
        public object EditValue { get => Checked ? (object)Value : null; set { Checked = value != null; if (value != null) Value = Convert.ToDateTime(value); } }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Shows the image in EditValue (an Image, or the bytes of one).</summary>
    public class PictureEdit : PictureBox
    {
        private object editValue;

        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
            Properties.PropertiesChanged += (s, e) => ApplyProperties();
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();

        public IStyleController StyleController { get; set; }

        public object EditValue
        {
            get => editValue;
            set
            {
                editValue = value;
                if (value is Image image) Image = image;
                else if (value is byte[] bytes) Image = Image.FromStream(new MemoryStream(bytes));
                else Image = null;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ApplyProperties()
        {
            if (Properties.Appearance.Options.UseBackColor) BackColor = Properties.Appearance.BackColor;
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                : Properties.BorderStyle == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D
                : Properties.BorderStyle == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Marker: the namespace is imported by the program, none of its types are used.</summary>
    public static class NamespaceMarker { }
}
