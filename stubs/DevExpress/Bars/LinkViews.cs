// Stand-in plumbing for DevExpress.XtraBars: turns item links into WinForms ToolStrip items that follow their item and click it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>Where the links are shown: the image lists to take indexed images from and the button size.</summary>
    internal sealed class LinkViewContext
    {
        public object Images;
        public object LargeImages;
        public bool Large;
        public bool InMenu;
        public bool InStatusBar;
        public bool ImageOnly;

        public LinkViewContext ForMenu() =>
            new LinkViewContext { Images = Images, LargeImages = LargeImages, InMenu = true };
    }

    internal static class LinkViews
    {
        /// <summary>Adds one ToolStrip item per link (groups and containers show their own links) to <paramref name="target"/>.</summary>
        public static void AddViews(ToolStripItemCollection target, IEnumerable<BarItemLink> links, LinkViewContext context)
        {
            foreach (var link in links)
            {
                if (link.Item == null) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                AddItemViews(target, link, context);
            }
        }

        private static void AddItemViews(ToolStripItemCollection target, BarItemLink link, LinkViewContext context)
        {
            switch (link.Item)
            {
                case BarButtonGroup group:
                    AddViews(target, group.ItemLinks, context);
                    break;
                case BarSubItem subItem:
                    target.Add(CreateSubMenu(link, subItem, context));
                    break;
                case BarLinkContainerItem container:
                    AddViews(target, container.ItemLinks, context);
                    break;
                // Every edit item becomes a ToolStripComboBox whose list is filled only when its
                // editor is a RepositoryItemComboBox. DevExpress hosts the item's own repository
                // editor instead, so spin, date or check editors appear here as a free-text combo.
                case BarEditItem editItem:
                    target.Add(CreateEditor(link, editItem, context));
                    break;
                case BarStaticItem staticItem:
                    target.Add(CreateLabel(link, staticItem, context));
                    break;
                default:
                    target.Add(CreateButton(link, context));
                    break;
            }
        }

        private static ToolStripItem CreateButton(BarItemLink link, LinkViewContext context)
        {
            var item = link.Item;
            ToolStripItem view = context.InMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => item.ClickFromLink(link);
            Bind(view, link, context, () =>
            {
                if (item is BarCheckItem check)
                {
                    if (view is ToolStripButton button) button.Checked = check.Checked;
                    else ((ToolStripMenuItem)view).Checked = check.Checked;
                }
            });
            return view;
        }

        private static ToolStripItem CreateSubMenu(BarItemLink link, BarSubItem subItem, LinkViewContext context)
        {
            ToolStripDropDownItem view = context.InMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Bind(view, link, context, null);
            // The menu is made when it opens, so it always lists the container's current links.
            view.DropDownItems.Add(new ToolStripMenuItem());
            view.DropDownOpening += (s, e) =>
            {
                DisposeAll(view.DropDownItems);
                AddViews(view.DropDownItems, subItem.ItemLinks, context.ForMenu());
            };
            return view;
        }

        private static ToolStripItem CreateLabel(BarItemLink link, BarStaticItem item, LinkViewContext context)
        {
            ToolStripLabel view = context.InStatusBar ? new ToolStripStatusLabel() : new ToolStripLabel();
            view.Click += (s, e) => item.ClickFromLink(link);
            Bind(view, link, context, () =>
            {
                view.TextAlign = item.TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter
                    : item.TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            });
            return view;
        }

        private static ToolStripItem CreateEditor(BarItemLink link, BarEditItem item, LinkViewContext context)
        {
            var view = new ToolStripComboBox { AutoSize = false, Tag = link, AutoToolTip = false };
            bool updating = false;
            void FillItems()
            {
                updating = true;
                try
                {
                    view.Items.Clear();
                    if (item.Edit is RepositoryItemComboBox combo)
                        foreach (var entry in combo.Items) view.Items.Add(entry);
                    ShowValue();
                }
                finally { updating = false; }
            }
            void ShowValue()
            {
                int index = item.EditValue == null ? -1 : view.Items.IndexOf(item.EditValue);
                if (index >= 0) view.SelectedIndex = index;
                else view.Text = item.EditValue?.ToString() ?? string.Empty;
            }
            void Commit()
            {
                if (updating) return;
                item.EditValue = view.SelectedIndex >= 0 ? view.SelectedItem : view.Text;
            }
            view.DropDown += (s, e) => FillItems();
            view.SelectedIndexChanged += (s, e) => { if (!updating && view.SelectedIndex >= 0) Commit(); };
            view.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Commit(); };
            view.Leave += (s, e) => { if (view.SelectedIndex < 0 && view.Text != (item.EditValue?.ToString() ?? string.Empty)) Commit(); };
            EventHandler changed = (s, e) =>
            {
                view.Size = new Size(item.Width, 22);
                view.Enabled = item.Enabled;
                view.Available = item.Visibility != BarItemVisibility.Never;
                view.ToolTipText = ToolTipOf(item) ?? item.Caption;
                updating = true;
                try { ShowValue(); } finally { updating = false; }
            };
            FillItems();
            changed(null, EventArgs.Empty);
            item.Changed += changed;
            view.Disposed += (s, e) => item.Changed -= changed;
            return view;
        }

        /// <summary>Shows the item's caption, image, state and tool tip on the view now and whenever the item changes.</summary>
        private static void Bind(ToolStripItem view, BarItemLink link, LinkViewContext context, Action extra)
        {
            var item = link.Item;
            view.Tag = link;
            view.AutoToolTip = false;
            EventHandler changed = (s, e) =>
            {
                bool large = context.Large && HasLargeImage(item, context) && IsLargeStyle(item);
                Image image = large ? LargeImageOf(item, context) : SmallImageOf(item, context);
                bool textShown = !context.ImageOnly && ((item.RibbonStyle & RibbonItemStyles.SmallWithText) != 0 || (item.RibbonStyle & RibbonItemStyles.SmallWithoutText) == 0 || large);
                string text = item.Caption;
                if (string.IsNullOrEmpty(text) && image == null) text = !string.IsNullOrEmpty(item.Name) ? item.Name : item.GetType().Name;
                view.Text = text;
                view.Image = image;
                view.ImageScaling = large ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
                view.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
                view.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text
                    : string.IsNullOrEmpty(text) || !textShown ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
                view.Enabled = item.Enabled;
                view.Available = item.Visibility != BarItemVisibility.Never;
                view.ToolTipText = ToolTipOf(item) ?? (view.DisplayStyle == ToolStripItemDisplayStyle.Image ? text : null);
                extra?.Invoke();
            };
            changed(null, EventArgs.Empty);
            item.Changed += changed;
            view.Disposed += (s, e) => item.Changed -= changed;
            // Mono's ToolStrip does not lay itself out again when an item is shown or hidden.
            view.AvailableChanged += (s, e) => view.Owner?.PerformLayout();
        }

        private static bool IsLargeStyle(BarItem item) =>
            item is BarLargeButtonItem || item.RibbonStyle == RibbonItemStyles.Default || (item.RibbonStyle & RibbonItemStyles.Large) != 0;

        private static bool HasLargeImage(BarItem item, LinkViewContext context) => LargeImageOf(item, context) != null;

        private static Image LargeImageOf(BarItem item, LinkViewContext context) =>
            item.LargeGlyph ?? ImageAt(context.LargeImages, item.LargeImageIndex);

        private static Image SmallImageOf(BarItem item, LinkViewContext context) =>
            item.Glyph ?? ImageAt(context.Images, item.ImageIndex) ?? (item is BarLargeButtonItem ? LargeImageOf(item, context) : null);

        private static string ToolTipOf(BarItem item)
        {
            // A super tip is reduced to its ToString text in the ordinary ToolStrip tool tip,
            // whereas DevExpress shows a formatted super tool tip window.
            string superTip = item.SuperTip?.ToString();
            if (!string.IsNullOrEmpty(superTip)) return superTip;
            return string.IsNullOrEmpty(item.Hint) ? null : item.Hint;
        }

        /// <summary>The image at <paramref name="index"/> of an image collection or image list, or null.</summary>
        internal static Image ImageAt(object images, int index)
        {
            if (index < 0 || images == null) return null;
            object list = images is DevExpress.Utils.ImageCollection collection ? collection.Images
                : images is ImageList imageList ? imageList.Images : images;
            if (list is IList indexed) return index < indexed.Count ? indexed[index] as Image : null;
            return (list as IEnumerable)?.Cast<object>().Skip(index).FirstOrDefault() as Image;
        }

        internal static void DisposeAll(ToolStripItemCollection items)
        {
            var old = new List<ToolStripItem>();
            foreach (ToolStripItem view in items) old.Add(view);
            items.Clear();
            foreach (var view in old) view.Dispose();
        }
    }
}
