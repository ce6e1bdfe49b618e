// Stand-in for the DevExpress.XtraBars item kinds: button, large button, check, static text, editor, button group, link container, sub menu, gallery.
using System;
using System.Drawing;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>A push button.</summary>
    public class BarButtonItem : BarItem { }

    /// <summary>A push button drawn with its large image above the caption.</summary>
    public class BarLargeButtonItem : BarButtonItem { }

    /// <summary>A toggle button: each click flips <see cref="Checked"/> before the item's click runs.</summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public bool Checked { get => isChecked; set { isChecked = value; OnChanged(); } }

        protected override void OnClick(ItemClickEventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }

    /// <summary>A text shown in a bar or status bar.</summary>
    public class BarStaticItem : BarItem
    {
        private StringAlignment textAlignment = StringAlignment.Near;

        public StringAlignment TextAlignment { get => textAlignment; set { textAlignment = value; OnChanged(); } }
    }

    /// <summary>An editor in a bar: <see cref="Edit"/> says which (a combo box's items are offered), <see cref="EditValue"/> holds its value.</summary>
    public class BarEditItem : BarItem
    {
        private RepositoryItem edit;
        private object editValue;
        private int width = 100;

        public RepositoryItem Edit { get => edit; set { edit = value; OnChanged(); } }

        public int Width { get => width; set { width = value; OnChanged(); } }

        /// <summary>Setting a different value raises <see cref="EditValueChanged"/>.</summary>
        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                OnEditValueChanged(EventArgs.Empty);
                OnChanged();
            }
        }

        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged(EventArgs e) => EditValueChanged?.Invoke(this, e);
    }

    /// <summary>Items shown side by side as one block; its links are shown in place of the group.</summary>
    public class BarButtonGroup : BarItem
    {
        public BarButtonGroup() { ItemLinks.Changed += (s, e) => OnChanged(); }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>A list of links shown in place of the container.</summary>
    public class BarLinkContainerItem : BarItem
    {
        public BarLinkContainerItem()
        {
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.Changed += (s, e) => OnChanged();
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public LinksInfo LinksPersistInfo { get; }
    }

    /// <summary>A drop-down menu button listing its links.</summary>
    public class BarSubItem : BarLinkContainerItem { }

    /// <summary>A gallery shown in the ribbon; the button raises the item's click.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        public BaseGallery Gallery { get; } = new BaseGallery();
    }

    /// <summary>Appearances of an element by state.</summary>
    public class StateAppearances
    {
        public DevExpress.Utils.AppearanceObject Normal { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Hovered { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Pressed { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
