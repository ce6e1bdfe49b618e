// Stand-in for DevExpress.XtraBars.Ribbon's backstage view: a left column of tab and button items, the selected tab's client control beside it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Builds the backstage from plain WinForms parts, while the library's backstage paints its
    /// items itself. The left column is a FlowLayoutPanel of Buttons that is thrown away and
    /// rebuilt whenever an item changes; once a handle exists, the rebuild is deferred through
    /// BeginInvoke. Each tab's client control is shown by toggling its Visible. Items report
    /// changes through OnChanged, and the collection sets each item's Owner and carries over a
    /// Selected that was set before the tab was added.
    /// </summary>
    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item) { Item = item; }

        public BackstageViewItemBase Item { get; }
    }

    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    public class BackstageViewItemBase : Component
    {
        public string Name { get; set; }

        public BackstageViewControl Owner { get; internal set; }

        protected void OnChanged() => Owner?.OnItemsChanged();
    }

    /// <summary>An item with a caption and an image (its own Glyph or the backstage's Images by ImageIndex).</summary>
    public class BackstageViewItem : BackstageViewItemBase
    {
        private string caption;
        private Image glyph;
        private int imageIndex = -1;
        private bool enabled = true, visible = true;

        public string Caption { get => caption; set { caption = value; OnChanged(); } }

        public Image Glyph { get => glyph; set { glyph = value; OnChanged(); } }

        public int ImageIndex { get => imageIndex; set { imageIndex = value; OnChanged(); } }

        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }

        public bool Visible { get => visible; set { visible = value; OnChanged(); } }
    }

    /// <summary>A button of the backstage column; pressing it raises <see cref="ItemClick"/>.</summary>
    public class BackstageViewButtonItem : BackstageViewItem
    {
        public event BackstageViewItemEventHandler ItemClick;

        internal void Click() => OnItemClick();

        protected virtual void OnItemClick() => ItemClick?.Invoke(this, new BackstageViewItemEventArgs(this));
    }

    /// <summary>A tab of the backstage: selecting it shows its <see cref="ContentControl"/>.</summary>
    public class BackstageViewTabItem : BackstageViewItem
    {
        private bool selected;

        /// <summary>Whether Selected was set true before the tab joined a backstage view.</summary>
        internal bool SelectedBeforeAdded => selected;
        private BackstageViewClientControl contentControl;

        public BackstageViewClientControl ContentControl { get => contentControl; set { contentControl = value; OnChanged(); } }

        public bool Selected
        {
            get => Owner != null ? Owner.SelectedTab == this : selected;
            set
            {
                selected = value;
                if (Owner == null) return;
                if (value) Owner.SelectedTab = this;
                else if (Owner.SelectedTab == this) Owner.SelectedTab = null;
            }
        }
    }

    public class BackstageViewItemSeparator : BackstageViewItemBase { }

    /// <summary>The panel a backstage tab shows.</summary>
    public class BackstageViewClientControl : Panel
    {
        public BackstageViewClientControl() { Dock = DockStyle.Fill; }
    }

    public class BackstageViewControlItemCollecton : CollectionBase
    {
        private readonly BackstageViewControl owner;

        internal BackstageViewControlItemCollecton(BackstageViewControl owner) { this.owner = owner; }

        public BackstageViewItemBase this[int index] => (BackstageViewItemBase)List[index];

        public int Add(BackstageViewItemBase item) => List.Add(item);

        public void AddRange(BackstageViewItemBase[] items)
        {
            foreach (var item in items) Add(item);
        }

        public int IndexOf(BackstageViewItemBase item) => List.IndexOf(item);

        protected override void OnInsertComplete(int index, object value)
        {
            var item = (BackstageViewItemBase)value;
            item.Owner = owner;
            if (item is BackstageViewTabItem tab && tab.SelectedBeforeAdded) owner.SelectedTab = tab;
            owner.OnItemsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((BackstageViewItemBase)value).Owner = null;
            if (owner.SelectedTab == value) owner.SelectedTab = null;
            owner.OnItemsChanged();
        }
    }

    /// <summary>
    /// The backstage (file menu) view: hidden until the ribbon's application button shows it. A column on the left
    /// lists the items (tabs, buttons, separators); the selected tab's client control fills the rest.
    /// </summary>
    public class BackstageViewControl : Control
    {
        private readonly FlowLayoutPanel column;
        private BackstageViewTabItem selectedTab;
        private bool columnQueued;

        public BackstageViewControl()
        {
            Items = new BackstageViewControlItemCollecton(this);
            column = new FlowLayoutPanel
            {
                Dock = DockStyle.Left, Width = 170, FlowDirection = FlowDirection.TopDown, WrapContents = false,
                AutoScroll = true, BackColor = SystemColors.ControlDark, Padding = new Padding(0, 4, 0, 4)
            };
            Controls.Add(column);
            Dock = DockStyle.Fill;
            Visible = false;
            BuildColumn();
        }

        public BackstageViewControlItemCollecton Items { get; }

        /// <summary>
        /// Only stored: the library's backstage takes its colours from this scheme, while this stub
        /// always uses system colours.
        /// </summary>
        public RibbonControlColorScheme ColorScheme { get; set; }

        /// <summary>Images the items pick by ImageIndex (an ImageCollection or ImageList).</summary>
        public object Images { get; set; }

        public RibbonControl Ribbon { get; set; }

        public event BackstageViewItemEventHandler SelectedTabChanged;

        public BackstageViewTabItem SelectedTab
        {
            get => selectedTab;
            set
            {
                if (selectedTab == value) return;
                selectedTab = value;
                ShowSelectedContent();
                MarkSelectedButton();
                SelectedTabChanged?.Invoke(this, new BackstageViewItemEventArgs(value));
            }
        }

        /// <summary>The index of the selected tab among all items (buttons and separators count); -1 when none.</summary>
        public int SelectedTabIndex
        {
            get => selectedTab == null ? -1 : Items.IndexOf(selectedTab);
            set
            {
                if (value >= 0 && value < Items.Count && Items[value] is BackstageViewTabItem tab) SelectedTab = tab;
            }
        }

        internal void OnItemsChanged()
        {
            ShowSelectedContent();
            if (!IsHandleCreated) BuildColumn();
            else if (!columnQueued)
            {
                columnQueued = true;
                BeginInvoke((MethodInvoker)(() => { columnQueued = false; BuildColumn(); }));
            }
        }

        private void MarkSelectedButton()
        {
            foreach (Control control in column.Controls)
                if (control is Button button && button.Tag is BackstageViewItemBase item)
                {
                    button.BackColor = item == selectedTab ? SystemColors.Highlight : SystemColors.ControlDark;
                    button.ForeColor = item == selectedTab ? SystemColors.HighlightText : SystemColors.ControlText;
                }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The column is laid out first so the client controls fill what is left beside it.
            if (e.Control != column)
            {
                column.SendToBack();
                ShowSelectedContent();
            }
        }

        private void ShowSelectedContent()
        {
            foreach (Control child in Controls)
                if (child is BackstageViewClientControl client)
                    client.Visible = selectedTab != null && selectedTab.ContentControl == client;
        }

        private void BuildColumn()
        {
            if (column == null) return;
            column.SuspendLayout();
            foreach (Control old in column.Controls.Cast<Control>().ToArray()) old.Dispose();
            column.Controls.Clear();
            var back = new Button { Text = "<", Width = 40, Height = 30, FlatStyle = FlatStyle.Flat, Margin = new Padding(6, 2, 6, 10) };
            back.Click += (s, e) => { if (Ribbon != null) Ribbon.HideApplicationButtonContentControl(); else Visible = false; };
            column.Controls.Add(back);
            foreach (BackstageViewItemBase item in Items)
            {
                if (item is BackstageViewItemSeparator)
                {
                    column.Controls.Add(new Label { BorderStyle = BorderStyle.Fixed3D, Height = 2, Width = column.Width - 12, Margin = new Padding(6, 6, 6, 6) });
                    continue;
                }
                if (!(item is BackstageViewItem shown) || !shown.Visible) continue;
                Image image = shown.Glyph ?? LinkViews.ImageAt(Images, shown.ImageIndex);
                string text = !string.IsNullOrEmpty(shown.Caption) ? shown.Caption
                    : image == null ? (!string.IsNullOrEmpty(shown.Name) ? shown.Name : shown.GetType().Name) : string.Empty;
                var button = new Button
                {
                    Text = text, Image = image, Enabled = shown.Enabled, FlatStyle = FlatStyle.Flat,
                    TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft,
                    TextImageRelation = TextImageRelation.ImageBeforeText, Width = column.Width - 12, Height = 36,
                    Margin = new Padding(6, 1, 6, 1), Tag = item,
                    BackColor = item == selectedTab ? SystemColors.Highlight : SystemColors.ControlDark,
                    ForeColor = item == selectedTab ? SystemColors.HighlightText : SystemColors.ControlText
                };
                button.FlatAppearance.BorderSize = 0;
                if (item is BackstageViewTabItem tab) button.Click += (s, e) => SelectedTab = tab;
                else if (item is BackstageViewButtonItem buttonItem) button.Click += (s, e) => buttonItem.Click();
                column.Controls.Add(button);
            }
            column.ResumeLayout();
        }
    }
}
