// Stand-in for DevExpress.XtraBars.Ribbon pages, page groups, page categories (contextual tabs) and their collections.
using System;
using System.Collections;
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice, OfficeUniversal }

    public enum RibbonControlColorScheme { Default, Blue, Yellow, Green, Orange, Purple, DarkBlue, Red, Black, Teal }

    /// <summary>A group of buttons on a page; shown as a captioned box of buttons, one per link.</summary>
    public class RibbonPageGroup : Component
    {
        private string text;
        private bool visible = true;

        public RibbonPageGroup() { ItemLinks.Changed += (s, e) => OnChanged(); }

        public RibbonPageGroup(string text) : this() { this.text = text; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Text { get => text; set { text = value; OnChanged(); } }

        public bool Visible { get => visible; set { visible = value; OnChanged(); } }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public RibbonPage Page { get; internal set; }

        private void OnChanged() => Page?.OnChanged();
    }

    /// <summary>A tab of the ribbon.</summary>
    public class RibbonPage : Component
    {
        private string text;
        private bool visible = true;

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }

        public RibbonPage(string text) : this() { this.text = text; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Text { get => text; set { text = value; OnChanged(); } }

        /// <summary>A page of a category is shown when both it and its category are visible.</summary>
        public bool Visible { get => visible; set { visible = value; OnVisibilityChanged(); } }

        public RibbonPageGroupCollection Groups { get; }

        public RibbonPageCategory Category { get; internal set; }

        public RibbonControl Ribbon => owner ?? Category?.Ribbon;

        internal RibbonControl owner;

        internal void OnChanged() => Ribbon?.OnPageChanged(this);

        internal void OnVisibilityChanged() => Ribbon?.OnPagesVisibilityChanged();
    }

    /// <summary>
    /// A set of contextual pages. Making the category visible also makes its pages visible; hiding it hides them
    /// (the designer creates such pages hidden, and the program shows a tool category by making it visible).
    /// </summary>
    public class RibbonPageCategory : Component
    {
        private bool visible = true;

        public RibbonPageCategory() { Pages = new RibbonPageCollection(this); }

        public string Name { get; set; }

        public string Text { get; set; }

        public object Tag { get; set; }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                if (value)
                    foreach (RibbonPage page in Pages) page.Visible = true;
                Ribbon?.OnPagesVisibilityChanged();
            }
        }

        public RibbonPageCollection Pages { get; }

        public RibbonControl Ribbon { get; internal set; }
    }

    public class RibbonPageGroupCollection : CollectionBase
    {
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }

        public RibbonPageGroup this[int index] => (RibbonPageGroup)List[index];

        public int Add(RibbonPageGroup group) => List.Add(group);

        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (var group in groups) Add(group);
        }

        public bool Contains(RibbonPageGroup group) => List.Contains(group);

        protected override void OnInsertComplete(int index, object value)
        {
            ((RibbonPageGroup)value).Page = page;
            page.OnChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((RibbonPageGroup)value).Page = null;
            page.OnChanged();
        }
    }

    /// <summary>The pages of a ribbon or of a category, in tab order.</summary>
    public class RibbonPageCollection : CollectionBase
    {
        private readonly RibbonControl ribbon;
        private readonly RibbonPageCategory category;

        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }

        internal RibbonPageCollection(RibbonPageCategory category) { this.category = category; }

        public RibbonPage this[int index] => (RibbonPage)List[index];

        public int Add(RibbonPage page) => List.Add(page);

        public void AddRange(RibbonPage[] pages)
        {
            foreach (var page in pages) Add(page);
        }

        public bool Contains(RibbonPage page) => List.Contains(page);

        public int IndexOf(RibbonPage page) => List.IndexOf(page);

        protected override void OnInsertComplete(int index, object value)
        {
            var page = (RibbonPage)value;
            if (category != null) page.Category = category;
            else page.owner = ribbon;
            page.OnVisibilityChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            var page = (RibbonPage)value;
            var oldRibbon = page.Ribbon;
            if (category != null) page.Category = null;
            else page.owner = null;
            oldRibbon?.OnPagesVisibilityChanged();
        }
    }

    public class RibbonPageCategoryCollection : CollectionBase
    {
        private readonly RibbonControl ribbon;

        internal RibbonPageCategoryCollection(RibbonControl ribbon) { this.ribbon = ribbon; }

        public RibbonPageCategory this[int index] => (RibbonPageCategory)List[index];

        public int Add(RibbonPageCategory category) => List.Add(category);

        public void AddRange(RibbonPageCategory[] categories)
        {
            foreach (var category in categories) Add(category);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((RibbonPageCategory)value).Ribbon = ribbon;
            ribbon.OnPagesVisibilityChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((RibbonPageCategory)value).Ribbon = null;
            ribbon.OnPagesVisibilityChanged();
        }
    }
}
