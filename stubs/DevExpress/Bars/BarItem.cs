// Stand-in for DevExpress.XtraBars.BarItem and its click arguments: a command item shown as buttons by ribbons, bars and status bars.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }

        /// <summary>The link that was pressed; null when the click came from <see cref="BarItem.PerformClick"/>.</summary>
        public BarItemLink Link { get; }
    }

    /// <summary>
    /// A command item. Every on-screen button made for one of its links and <see cref="PerformClick"/> call
    /// <see cref="OnClick"/>, which raises <see cref="ItemClick"/>; subclasses override <see cref="OnClick"/> to run
    /// a command instead of (or before) raising the event.
    /// </summary>
    public class BarItem : Component
    {
        private string caption;
        private string hint;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private Image glyph, largeGlyph;
        private int imageIndex = -1, largeImageIndex = -1;
        private SuperToolTip superTip;

        public int Id { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public RibbonItemStyles RibbonStyle { get; set; }

        public string Caption { get => caption; set { caption = value; OnChanged(); } }

        public string Hint { get => hint; set { hint = value; OnChanged(); } }

        public bool Enabled { get => enabled; set { if (enabled == value) return; enabled = value; OnChanged(); } }

        public BarItemVisibility Visibility { get => visibility; set { if (visibility == value) return; visibility = value; OnChanged(); } }

        public Image Glyph { get => glyph; set { glyph = value; OnChanged(); } }

        public Image LargeGlyph { get => largeGlyph; set { largeGlyph = value; OnChanged(); } }

        public int ImageIndex { get => imageIndex; set { imageIndex = value; OnChanged(); } }

        public int LargeImageIndex { get => largeImageIndex; set { largeImageIndex = value; OnChanged(); } }

        public SuperToolTip SuperTip { get => superTip; set { superTip = value; OnChanged(); } }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raised when a shown property changes, so that the buttons showing this item update.</summary>
        internal event EventHandler Changed;

        /// <summary>Clicks the item from code, as a press of one of its buttons does.</summary>
        public void PerformClick() => OnClick(new ItemClickEventArgs(this, null));

        /// <summary>Runs the item's action: raises <see cref="ItemClick"/>. Called for every click, on screen or by code.</summary>
        protected virtual void OnClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        /// <summary>
        /// An exception from a click is shown the way Windows Forms shows an event handler's
        /// exception when the program sets no handler (Mono would end the program instead).
        /// </summary>
        internal void ClickFromLink(BarItemLink link)
        {
            try
            {
                OnClick(new ItemClickEventArgs(this, link));
            }
            catch (Exception ex)
            {
                using (var dialog = new System.Windows.Forms.ThreadExceptionDialog(ex))
                {
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
                        System.Windows.Forms.Application.Exit();
                }
            }
        }

        /// <summary>Tells the buttons showing this item to refresh (for subclasses whose shown state changes).</summary>
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }
}
