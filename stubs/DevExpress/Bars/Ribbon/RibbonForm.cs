// Stand-in for DevExpress.XtraBars.Ribbon.RibbonForm and RibbonStatusBar: a form with a ribbon on top and a status strip at the bottom.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>A form whose title the ribbon writes (application caption and document caption).</summary>
    public class RibbonForm : XtraForm
    {
        private RibbonControl ribbon;

        public RibbonControl Ribbon
        {
            get => ribbon;
            set
            {
                if (ribbon != null) ribbon.OwnerForm = null;
                ribbon = value;
                if (ribbon != null) ribbon.OwnerForm = this;
            }
        }

        public RibbonStatusBar StatusBar { get; set; }

        public DefaultBoolean AllowFormGlass { get; set; }
    }

    /// <summary>The status bar below a ribbon: one label or button per link; pressing one clicks its item.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar()
        {
            ItemLinks.Changed += (s, e) => Rebuild();
            Dock = DockStyle.Bottom;
            SizingGrip = false;
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>The ribbon whose image lists indexed item images come from.</summary>
        public RibbonControl Ribbon { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        private void Rebuild()
        {
            LinkViews.DisposeAll(Items);
            LinkViews.AddViews(Items, ItemLinks, new LinkViewContext { Images = Ribbon?.Images, LargeImages = Ribbon?.LargeImages, InStatusBar = true });
        }
    }
}
