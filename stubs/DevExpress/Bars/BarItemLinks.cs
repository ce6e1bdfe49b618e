// Stand-in for DevExpress.XtraBars links: BarItemLink, BarItemLinkCollection, LinkPersistInfo, LinksInfo and the BarItems list.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    /// <summary>One appearance of an item in a group, toolbar, menu or status bar.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }

        public bool BeginGroup { get; set; }
    }

    /// <summary>The links of a group, toolbar, container or status bar; its owner redraws when it changes.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();

        internal event EventHandler Changed;

        public int Count => links.Count;

        public BarItemLink this[int index] => links[index];

        public BarItemLink Add(BarItem item) => Add(item, false);

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            links.Add(link);
            OnChanged();
            return link;
        }

        public bool Contains(BarItemLink link) => links.Contains(link);

        public void Remove(BarItemLink link)
        {
            if (links.Remove(link)) OnChanged();
        }

        public void Clear()
        {
            links.Clear();
            OnChanged();
        }

        public IEnumerator<BarItemLink> GetEnumerator() => links.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => links.GetEnumerator();

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A link as the designer writes it: the item and whether a group starts before it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; set; }

        public bool BeginGroup { get; set; }
    }

    /// <summary>Designer list of links; each one added becomes a link of the owner's <see cref="BarItemLinkCollection"/>.</summary>
    public class LinksInfo : CollectionBase
    {
        private readonly BarItemLinkCollection target;

        internal LinksInfo(BarItemLinkCollection target) { this.target = target; }

        public LinkPersistInfo this[int index] => (LinkPersistInfo)List[index];

        public int Add(LinkPersistInfo info) => List.Add(info);

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (var info in infos) Add(info);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var info = (LinkPersistInfo)value;
            if (info.Item != null) target.Add(info.Item, info.BeginGroup);
        }
    }

    /// <summary>All the items a ribbon or bar manager owns.</summary>
    public class BarItems : CollectionBase
    {
        public BarItem this[int index] => (BarItem)List[index];

        public int Add(BarItem item) => List.Add(item);

        public void AddRange(BarItem[] items)
        {
            foreach (var item in items) Add(item);
        }

        public bool Contains(BarItem item) => List.Contains(item);
    }
}
