// Stand-in for DevExpress.XtraBars.Ribbon.RibbonControl: application button, quick access toolbar and one tab per page with a button per link.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Builds the ribbon from WinForms parts, while the library's RibbonControl paints itself. A
    /// ToolStrip header holds the application button, the quick access toolbar links and
    /// right-aligned page header links. Below it, a TabControl has a TabPage per visible page and a
    /// GroupBox of ToolStrip buttons per visible group. Page changes are collected in changedPages
    /// and rebuilt together by Build, which is deferred through BeginInvoke once a handle exists
    /// and held back between BeginInit and EndInit. The quick access toolbar's layout is saved as
    /// XML of item ids, names and group starts, and read back by matching known items first by
    /// name, then by id.
    /// </summary>
    public class ResetLayoutEventArgs : EventArgs { }

    public delegate void ResetLayoutEventHandler(object sender, ResetLayoutEventArgs e);

    /// <summary>
    /// The ribbon: a top strip (application button, quick access toolbar, page header items) above a tab control with
    /// one tab per visible page; each page group is a captioned box of buttons. Pressing a button clicks its item.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
    {
        private const int GroupHeight = 92;
        private readonly ToolStrip header;
        private readonly ToolStripButton applicationButton;
        private readonly TabControl tabs;
        private readonly Dictionary<RibbonPage, TabPage> tabOfPage = new Dictionary<RibbonPage, TabPage>();
        private readonly HashSet<RibbonPage> changedPages = new HashSet<RibbonPage>();
        private readonly ContextMenuStrip groupMenu, toolbarMenu;
        private readonly ToolStripMenuItem addToToolbarItem, removeFromToolbarItem, resetToolbarItem;
        private BarItemLink menuLink;
        private int initCount;
        private bool built, updateQueued, syncingTabs, minimized;
        private RibbonPage selectedPage;
        private string applicationCaption, applicationDocumentCaption;
        private List<LinkPersistInfo> defaultToolbarLayout;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            PageCategories = new RibbonPageCategoryCollection(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            Toolbar.ItemLinks.Changed += (s, e) => BuildHeader();
            PageHeaderItemLinks.Changed += (s, e) => BuildHeader();
            ExpandCollapseItem = new BarButtonItem { Caption = "^" };
            ExpandCollapseItem.ItemClick += (s, e) => Minimized = !Minimized;

            applicationButton = new ToolStripButton("File") { Font = new Font(Control.DefaultFont, FontStyle.Bold) };
            applicationButton.Click += (s, e) => OnApplicationButtonClick();
            header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Stretch = true };
            tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.SelectedIndexChanged += (s, e) => OnTabSelected();
            tabs.MouseDown += (s, e) => HideApplicationButtonContentControl();
            Controls.Add(tabs);
            Controls.Add(header);

            addToToolbarItem = new ToolStripMenuItem("Add to Quick Access Toolbar", null, (s, e) => { if (menuLink != null) Toolbar.ItemLinks.Add(menuLink.Item); });
            groupMenu = new ContextMenuStrip();
            groupMenu.Items.Add(addToToolbarItem);
            // The group buttons' context menu offers only adding an item to the quick access
            // toolbar; the library's ribbon menu also has commands such as minimizing the ribbon.
            groupMenu.Opening += (s, e) => e.Cancel = !AllowCustomization || (menuLink = LinkUnderMouse(groupMenu.SourceControl as ToolStrip)) == null;
            removeFromToolbarItem = new ToolStripMenuItem("Remove from Quick Access Toolbar", null, (s, e) => { if (menuLink != null) Toolbar.ItemLinks.Remove(menuLink); });
            resetToolbarItem = new ToolStripMenuItem("Reset Quick Access Toolbar", null, (s, e) => ResetToolbar());
            toolbarMenu = new ContextMenuStrip();
            toolbarMenu.Items.AddRange(new ToolStripItem[] { removeFromToolbarItem, resetToolbarItem });
            toolbarMenu.Opening += (s, e) =>
            {
                menuLink = LinkUnderMouse(header);
                removeFromToolbarItem.Enabled = menuLink != null && Toolbar.ItemLinks.Contains(menuLink);
                e.Cancel = !AllowCustomization;
            };
            header.ContextMenuStrip = toolbarMenu;

            Dock = DockStyle.Top;
            Height = header.PreferredSize.Height + GroupHeight + 32;
        }

        public RibbonPageCollection Pages { get; }

        public RibbonPageCategoryCollection PageCategories { get; }

        public BarItems Items { get; } = new BarItems();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public RibbonQuickAccessToolbar Toolbar { get; }

        /// <summary>Links shown at the right end of the top strip.</summary>
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>Clicking it hides or shows the page contents.</summary>
        public BarItem ExpandCollapseItem { get; }

        /// <summary>Images that items pick by <see cref="BarItem.ImageIndex"/> (an ImageCollection or ImageList).</summary>
        public object Images { get; set; }

        /// <summary>Images that items pick by <see cref="BarItem.LargeImageIndex"/>.</summary>
        public object LargeImages { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>
        /// Only stored: the library's ribbon changes its look with this style, while this stub
        /// builds the same controls for every value.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>Lets the user add items to and remove them from the quick access toolbar (context menus) and reset it.</summary>
        public bool AllowCustomization { get; set; }

        /// <summary>The control the application button shows (the backstage view).</summary>
        public object ApplicationButtonDropDownControl { get; set; }

        /// <summary>The product part of the window title.</summary>
        public string ApplicationCaption { get => applicationCaption; set { applicationCaption = value; UpdateFormTitle(); } }

        /// <summary>The document part of the window title.</summary>
        public string ApplicationDocumentCaption { get => applicationDocumentCaption; set { applicationDocumentCaption = value; UpdateFormTitle(); } }

        public event EventHandler ApplicationButtonClick;

        public event ResetLayoutEventHandler ResetLayout;

        /// <summary>
        /// Internal here, while the library's RibbonControl exposes Minimized publicly; this setter
        /// only changes the control's height and leaves the tab pages in place.
        /// </summary>
        internal bool Minimized
        {
            get => minimized;
            set
            {
                minimized = value;
                Height = header.PreferredSize.Height + (value ? tabs.ItemSize.Height + 6 : GroupHeight + 32);
            }
        }

        public RibbonPage SelectedPage
        {
            get => selectedPage;
            set
            {
                selectedPage = value;
                if (built && value != null && tabOfPage.TryGetValue(value, out var tab) && tabs.TabPages.Contains(tab))
                    tabs.SelectedTab = tab;
            }
        }

        internal RibbonForm OwnerForm { get; set; }

        /// <summary>Shows the application button's control (the backstage view) over the form's client area.</summary>
        public void ShowApplicationButtonContentControl()
        {
            if (ApplicationButtonDropDownControl is Control content)
            {
                content.Visible = true;
                content.BringToFront();
            }
        }

        public void HideApplicationButtonContentControl()
        {
            if (ApplicationButtonDropDownControl is Control content && content.Visible) content.Visible = false;
        }

        /// <summary>Remembers the quick access toolbar as it is now; a reset returns to it.</summary>
        public void SetCurrentLayoutAsDefault() => defaultToolbarLayout = Toolbar.CurrentLayout();

        /// <summary>Writes the layout (the quick access toolbar's items) to an XML file.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            using (var stream = File.Create(xmlFile)) Toolbar.WriteLayout(stream, "RibbonLayout");
        }

        /// <summary>Reads a layout written by <see cref="SaveLayoutToXml"/> or by the toolbar's own save.</summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            using (var stream = File.OpenRead(xmlFile)) Toolbar.ReadLayout(stream);
        }

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0 && --initCount > 0) return;
            if (IsHandleCreated || built) Build();
        }

        protected virtual void OnApplicationButtonClick()
        {
            if (ApplicationButtonDropDownControl is Control content && content.Visible)
            {
                HideApplicationButtonContentControl();
                return;
            }
            ShowApplicationButtonContentControl();
            ApplicationButtonClick?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!built && initCount == 0) Build();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            UpdateFormTitle();
        }

        internal void ResetToolbar()
        {
            if (defaultToolbarLayout != null) Toolbar.ApplyLayout(defaultToolbarLayout);
            ResetLayout?.Invoke(this, new ResetLayoutEventArgs());
        }

        internal void OnPageChanged(RibbonPage page)
        {
            changedPages.Add(page);
            QueueUpdate();
        }

        internal void OnPagesVisibilityChanged() => QueueUpdate();

        /// <summary>All items the layout can name: the ribbon's items and every linked item.</summary>
        internal IEnumerable<BarItem> KnownItems()
        {
            var known = new List<BarItem>();
            void AddLinks(IEnumerable<BarItemLink> links)
            {
                foreach (var link in links)
                {
                    if (link.Item == null || known.Contains(link.Item)) continue;
                    known.Add(link.Item);
                    if (link.Item is BarButtonGroup group) AddLinks(group.ItemLinks);
                    if (link.Item is BarLinkContainerItem container) AddLinks(container.ItemLinks);
                }
            }
            foreach (BarItem item in Items) if (!known.Contains(item)) known.Add(item);
            foreach (var page in AllPages())
                foreach (RibbonPageGroup group in page.Groups) AddLinks(group.ItemLinks);
            AddLinks(Toolbar.ItemLinks);
            AddLinks(PageHeaderItemLinks);
            return known;
        }

        private IEnumerable<RibbonPage> AllPages() =>
            Pages.Cast<RibbonPage>().Concat(PageCategories.Cast<RibbonPageCategory>().SelectMany(c => c.Pages.Cast<RibbonPage>()));

        private IEnumerable<RibbonPage> VisiblePages() =>
            Pages.Cast<RibbonPage>().Where(p => p.Visible).Concat(PageCategories.Cast<RibbonPageCategory>()
                .Where(c => c.Visible).SelectMany(c => c.Pages.Cast<RibbonPage>().Where(p => p.Visible)));

        private void QueueUpdate()
        {
            if (!built || updateQueued || initCount > 0) return;
            if (!IsHandleCreated)
            {
                Build();
                return;
            }
            updateQueued = true;
            BeginInvoke((MethodInvoker)(() =>
            {
                updateQueued = false;
                Build();
            }));
        }

        /// <summary>Makes the tabs match the visible pages and remakes the contents of changed pages.</summary>
        private void Build()
        {
            if (!built) BuildHeader();
            built = true;
            foreach (var page in changedPages.ToList())
                if (tabOfPage.TryGetValue(page, out var stale))
                {
                    tabOfPage.Remove(page);
                    DisposeTab(stale);
                }
            changedPages.Clear();
            var visible = VisiblePages().ToList();
            foreach (var page in visible)
                if (!tabOfPage.ContainsKey(page)) tabOfPage[page] = CreateTab(page);
            var wanted = visible.Select(p => tabOfPage[p]).ToList();
            if (!wanted.SequenceEqual(tabs.TabPages.Cast<TabPage>()))
            {
                syncingTabs = true;
                try
                {
                    tabs.TabPages.Clear();
                    tabs.TabPages.AddRange(wanted.ToArray());
                }
                finally { syncingTabs = false; }
            }
            if (selectedPage != null && tabOfPage.TryGetValue(selectedPage, out var selected) && tabs.TabPages.Contains(selected))
                tabs.SelectedTab = selected;
            else OnTabSelected();
        }

        private void OnTabSelected()
        {
            if (syncingTabs) return;
            var tab = tabs.SelectedTab;
            if (tab?.Tag is RibbonPage page) selectedPage = page;
        }

        private TabPage CreateTab(RibbonPage page)
        {
            string text = !string.IsNullOrEmpty(page.Text) ? page.Text : !string.IsNullOrEmpty(page.Name) ? page.Name : page.GetType().Name;
            var tab = new TabPage(text) { Tag = page, UseVisualStyleBackColor = true };
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true, FlowDirection = FlowDirection.LeftToRight };
            var context = new LinkViewContext { Images = Images, LargeImages = LargeImages, Large = true };
            foreach (RibbonPageGroup group in page.Groups)
            {
                if (!group.Visible) continue;
                var strip = new ToolStrip
                {
                    Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = true,
                    LayoutStyle = ToolStripLayoutStyle.Flow, ContextMenuStrip = groupMenu
                };
                LinkViews.AddViews(strip.Items, group.ItemLinks, context);
                var box = new GroupBox { Text = group.Text ?? string.Empty, Height = GroupHeight, Margin = new Padding(2, 0, 2, 0) };
                box.Width = Math.Max(RowWidth(strip) + 24, TextRenderer.MeasureText(box.Text, box.Font).Width + 16);
                box.Controls.Add(strip);
                flow.Controls.Add(box);
            }
            tab.Controls.Add(flow);
            return tab;
        }

        /// <summary>The width the strip's shown items need in one row.</summary>
        private static int RowWidth(ToolStrip strip)
        {
            int width = strip.Padding.Horizontal + 4;
            foreach (ToolStripItem item in strip.Items)
                if (item.Available)
                    width += (item.AutoSize ? item.GetPreferredSize(Size.Empty).Width : item.Width) + item.Margin.Horizontal;
            return width;
        }

        private static void DisposeTab(TabPage tab)
        {
            foreach (Control box in tab.Controls[0].Controls)
                if (box.Controls.Count > 0 && box.Controls[0] is ToolStrip strip) LinkViews.DisposeAll(strip.Items);
            tab.Dispose();
        }

        private void BuildHeader()
        {
            if (initCount > 0 && !built) return;
            header.Items.Remove(applicationButton);
            LinkViews.DisposeAll(header.Items);
            header.Items.Add(applicationButton);
            header.Items.Add(new ToolStripSeparator());
            var context = new LinkViewContext { Images = Images, LargeImages = LargeImages, ImageOnly = true };
            LinkViews.AddViews(header.Items, Toolbar.ItemLinks, context);
            int first = header.Items.Count;
            LinkViews.AddViews(header.Items, PageHeaderItemLinks, context);
            LinkViews.AddViews(header.Items, new[] { new BarItemLink(ExpandCollapseItem, false) }, context);
            for (int i = first; i < header.Items.Count; i++) header.Items[i].Alignment = ToolStripItemAlignment.Right;
        }

        private static BarItemLink LinkUnderMouse(ToolStrip strip) =>
            strip?.GetItemAt(strip.PointToClient(Cursor.Position))?.Tag as BarItemLink;

        private void UpdateFormTitle()
        {
            var form = OwnerForm ?? FindForm();
            if (form == null || (string.IsNullOrEmpty(applicationCaption) && string.IsNullOrEmpty(applicationDocumentCaption))) return;
            form.Text = string.Join(" - ", new[] { applicationCaption, applicationDocumentCaption }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }

    /// <summary>The quick access toolbar: its links are shown next to the application button; its layout is a list of item names.</summary>
    public class RibbonQuickAccessToolbar
    {
        private readonly RibbonControl ribbon;

        internal RibbonQuickAccessToolbar(RibbonControl ribbon) { this.ribbon = ribbon; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public RibbonControl Ribbon => ribbon;

        public void SaveLayoutToStream(Stream stream) => WriteLayout(stream, "QuickAccessToolbarLayout");

        public void RestoreLayoutFromStream(Stream stream) => ReadLayout(stream);

        public void SaveLayoutToXml(string xmlFile)
        {
            using (var stream = File.Create(xmlFile)) SaveLayoutToStream(stream);
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            using (var stream = File.OpenRead(xmlFile)) RestoreLayoutFromStream(stream);
        }

        internal List<LinkPersistInfo> CurrentLayout() =>
            ItemLinks.Select(l => new LinkPersistInfo(l.Item, l.BeginGroup)).ToList();

        internal void ApplyLayout(IEnumerable<LinkPersistInfo> layout)
        {
            var infos = layout.ToList();
            ItemLinks.Clear();
            foreach (var info in infos) ItemLinks.Add(info.Item, info.BeginGroup);
        }

        /// <summary>Writes &lt;root&gt;&lt;QuickAccessToolbar&gt;&lt;Item Id Name BeginGroup/&gt;…; the stream stays open.</summary>
        internal void WriteLayout(Stream stream, string rootName)
        {
            var settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement(rootName);
                writer.WriteStartElement("QuickAccessToolbar");
                foreach (var link in ItemLinks)
                {
                    writer.WriteStartElement("Item");
                    writer.WriteAttributeString("Id", link.Item.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Name", link.Item.Name ?? string.Empty);
                    writer.WriteAttributeString("BeginGroup", link.BeginGroup ? "true" : "false");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>Replaces the links by the items the layout names (by name, else by id); unknown items are skipped.</summary>
        internal void ReadLayout(Stream stream)
        {
            var document = new XmlDocument();
            using (var reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false })) document.Load(reader);
            var toolbar = document.GetElementsByTagName("QuickAccessToolbar").Cast<XmlElement>().FirstOrDefault();
            if (toolbar == null) return;
            var known = ribbon.KnownItems().ToList();
            var layout = new List<LinkPersistInfo>();
            foreach (var element in toolbar.GetElementsByTagName("Item").Cast<XmlElement>())
            {
                string name = element.GetAttribute("Name");
                int.TryParse(element.GetAttribute("Id"), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int id);
                var item = (!string.IsNullOrEmpty(name) ? known.FirstOrDefault(i => i.Name == name) : null)
                    ?? known.FirstOrDefault(i => i.Id == id && (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(i.Name)));
                if (item != null) layout.Add(new LinkPersistInfo(item, element.GetAttribute("BeginGroup") == "true"));
            }
            ApplyLayout(layout);
        }
    }
}
