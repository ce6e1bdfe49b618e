// Stand-in for DevExpress.XtraLayout (+ .Utils): a panel that places each item's control at the item's designer bounds and draws captions and group frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>Spacing around a layout item, given as left, right, top, bottom.</summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    using Padding = DevExpress.XtraLayout.Utils.Padding;

    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AutoSizeInGroups }

    public class BaseLayoutItemOptionsToolTip
    {
        public string IconToolTip { get; set; }
        public ToolTipIconType IconToolTipIconType { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>An item of a layout: designer bounds (relative to its group), caption text and its settings.</summary>
    [DesignerCategory("Code")]
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private string text = string.Empty;
        private Point location;
        private Size size;
        private Size textSize;
        private bool textVisible;
        private Locations textLocation;
        private int textToControlDistance = 5;
        private Padding spacing;
        private Image image;

        protected BaseLayoutItem(bool textVisible)
        {
            this.textVisible = textVisible;
            AppearanceItemCaption.Changed += (s, e) => Changed();
        }

        public string Name { get; set; }
        public string Text { get => text; set { text = value ?? string.Empty; Changed(); } }
        public Point Location { get => location; set { location = value; Changed(); } }
        public Size Size { get => size; set { size = value; Changed(); } }
        public Size TextSize { get => textSize; set { textSize = value; Changed(); } }
        public bool TextVisible { get => textVisible; set { textVisible = value; Changed(); } }
        public Locations TextLocation { get => textLocation; set { textLocation = value; Changed(); } }
        public int TextToControlDistance { get => textToControlDistance; set { textToControlDistance = value; Changed(); } }
        public Padding Spacing { get => spacing; set { spacing = value; Changed(); } }
        public Image Image { get => image; set { image = value; Changed(); } }
        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleLeft;
        /// <summary>
        /// MinSize, MaxSize and SizeConstraintsType are only stored and never limit an item's
        /// bounds. In XtraLayout, custom size constraints keep the item between its minimum and
        /// maximum size.
        /// </summary>
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public bool AllowHotTrack { get; set; } = true;
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public BaseLayoutItemOptionsToolTip OptionsToolTip { get; } = new BaseLayoutItemOptionsToolTip();

        public LayoutControlGroup Parent { get; internal set; }

        internal LayoutControl RootOwner { get; set; }

        public LayoutControl Owner => Parent != null ? Parent.Owner : RootOwner;

        public void BeginInit() { }

        public void EndInit() => Changed();

        protected void Changed() => Owner?.RequestLayout();

        /// <summary>Places the item inside <paramref name="bounds"/> (control coordinates).</summary>
        internal virtual void Arrange(Rectangle bounds, List<LayoutControl.Caption> captions) { }

        /// <summary>The space between an item's bounds and its content.</summary>
        internal static readonly Padding ItemPadding = new Padding(2);

        internal static Rectangle Deflate(Rectangle r, Padding p) =>
            new Rectangle(r.X + p.Left, r.Y + p.Top, Math.Max(0, r.Width - p.Left - p.Right), Math.Max(0, r.Height - p.Top - p.Bottom));
    }

    /// <summary>Holds one control, with an optional caption to its left or above it.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;

        public LayoutControlItem() : base(true) { }

        public Control Control { get => control; set { control = value; Changed(); } }

        internal override void Arrange(Rectangle bounds, List<LayoutControl.Caption> captions)
        {
            var inner = Deflate(Deflate(bounds, Spacing), ItemPadding);
            var controlBounds = inner;
            bool showText = TextVisible && (TextSize.Width > 0 || TextSize.Height > 0 || !string.IsNullOrEmpty(Text) || Image != null);
            if (showText)
            {
                var measured = TextRenderer.MeasureText(Text, AppearanceItemCaption.Font ?? Owner.Font);
                Rectangle captionBounds;
                switch (TextLocation)
                {
                    case Locations.Top:
                    case Locations.Bottom:
                        int h = TextSize.Height > 0 ? TextSize.Height : measured.Height;
                        int dh = Math.Min(inner.Height, h + TextToControlDistance);
                        captionBounds = TextLocation == Locations.Top ? new Rectangle(inner.X, inner.Y, inner.Width, h) : new Rectangle(inner.X, inner.Bottom - h, inner.Width, h);
                        controlBounds = new Rectangle(inner.X, TextLocation == Locations.Top ? inner.Y + dh : inner.Y, inner.Width, inner.Height - dh);
                        break;
                    default:
                        int w = TextSize.Width > 0 ? TextSize.Width : measured.Width;
                        int dw = Math.Min(inner.Width, w + TextToControlDistance);
                        controlBounds = new Rectangle(TextLocation == Locations.Right ? inner.X : inner.X + dw, inner.Y, inner.Width - dw, inner.Height);
                        // A control of fixed height (a combo box) stays at the top of a taller item; its caption stays beside it.
                        int ch = control == null ? inner.Height : Math.Min(inner.Height, Math.Max(measured.Height, PlaceControl(controlBounds)));
                        captionBounds = TextLocation == Locations.Right ? new Rectangle(inner.Right - w, inner.Y, w, ch) : new Rectangle(inner.X, inner.Y, w, ch);
                        break;
                }
                captions.Add(new LayoutControl.Caption(this, captionBounds, Text, TextLocation == Locations.Top || TextLocation == Locations.Bottom ? ContentAlignment.BottomLeft : ContentAlignment.MiddleLeft));
            }
            if (control == null) return;
            PlaceControl(controlBounds);
        }

        /// <summary>Puts the control in its bounds and answers the height it took.</summary>
        private int PlaceControl(Rectangle controlBounds)
        {
            if (control.Parent != Owner) Owner.Controls.Add(control);
            control.Bounds = controlBounds;
            return control.Height;
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() : base(false) { }
    }

    /// <summary>A line of text in the layout; <see cref="ContentVisible"/> hides it.</summary>
    public class SimpleLabelItem : BaseLayoutItem
    {
        private bool contentVisible = true;

        public SimpleLabelItem() : base(true) { }

        public bool ContentVisible { get => contentVisible; set { contentVisible = value; Changed(); } }

        public TextAlignModeItem TextAlignMode { get; set; }

        internal override void Arrange(Rectangle bounds, List<LayoutControl.Caption> captions)
        {
            if (ContentVisible && TextVisible)
                captions.Add(new LayoutControl.Caption(this, Deflate(Deflate(bounds, Spacing), ItemPadding), Text, ContentAlignment.MiddleLeft));
        }
    }

    public class LayoutGroupItemCollection : CollectionBase
    {
        private readonly LayoutControlGroup group;

        internal LayoutGroupItemCollection(LayoutControlGroup group) { this.group = group; }

        public BaseLayoutItem this[int index] => (BaseLayoutItem)List[index];

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (var item in items) List.Add(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((BaseLayoutItem)value).Parent = group;
            group.Owner?.RequestLayout();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((BaseLayoutItem)value).Parent = null;
            group.Owner?.RequestLayout();
        }
    }

    /// <summary>A group of items; with borders it is framed and shows its caption.</summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        private bool groupBordersVisible = true;

        public LayoutControlGroup() : base(true) { Items = new LayoutGroupItemCollection(this); }

        public LayoutGroupItemCollection Items { get; }

        public bool GroupBordersVisible { get => groupBordersVisible; set { groupBordersVisible = value; Changed(); } }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        internal override void Arrange(Rectangle bounds, List<LayoutControl.Caption> captions)
        {
            var outer = Deflate(bounds, Spacing);
            bool framed = GroupBordersVisible;
            if (framed) captions.Add(new LayoutControl.Caption(this, outer, TextVisible ? Text : null, ContentAlignment.TopLeft, true));
            var sizes = new List<Size>();
            int contentWidth = 0, contentHeight = 0, y = 0;
            foreach (BaseLayoutItem item in Items)
            {
                // Items that came without a designer size get a default one, one under another.
                var itemSize = item.Size.IsEmpty ? new Size(Math.Max(outer.Width - 20, 50), item is LayoutControlItem lci && lci.Control != null ? lci.Control.PreferredSize.Height + 4 : 24) : item.Size;
                var itemLocation = item.Size.IsEmpty && item.Location.IsEmpty ? new Point(0, y) : item.Location;
                sizes.Add(itemSize);
                contentWidth = Math.Max(contentWidth, itemLocation.X + itemSize.Width);
                contentHeight = Math.Max(contentHeight, itemLocation.Y + itemSize.Height);
                y = Math.Max(y, itemLocation.Y + itemSize.Height);
            }
            int dx = Math.Max(0, (outer.Width - contentWidth) / 2);
            int dy = framed ? Math.Max(0, outer.Height - contentHeight - dx) : Math.Max(0, (outer.Height - contentHeight) / 2);
            if (!framed && EnableIndentsWithoutBorders != DefaultBoolean.True) dx = dy = 0;
            if (framed && dy == 0) dy = 22;
            y = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                var item = Items[i];
                var itemLocation = item.Size.IsEmpty && item.Location.IsEmpty ? new Point(0, y) : item.Location;
                y = Math.Max(y, itemLocation.Y + sizes[i].Height);
                item.Arrange(new Rectangle(outer.X + dx + itemLocation.X, outer.Y + dy + itemLocation.Y, sizes[i].Width, sizes[i].Height), captions);
            }
        }
    }

    /// <summary>A panel that lays out the items of <see cref="Root"/>: each item's control goes to the item's bounds.</summary>
    [DesignerCategory("Code")]
    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        private readonly List<Caption> captions = new List<Caption>();
        private readonly ToolTip toolTip = new ToolTip();
        private LayoutControlGroup root;
        private int lockCount;
        private Caption hovered;

        public LayoutControl()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            Root = new LayoutControlGroup { GroupBordersVisible = false, TextVisible = false, EnableIndentsWithoutBorders = DefaultBoolean.True };
        }

        public LayoutControlGroup Root
        {
            get => root;
            set
            {
                if (root != null) root.RootOwner = null;
                root = value;
                if (root != null) root.RootOwner = this;
                RequestLayout();
            }
        }

        /// <summary>
        /// This value is only stored, and no right-click customization menu is ever shown. In
        /// XtraLayout, true lets the user open that menu on the control.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; } = true;

        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public void BeginInit() => lockCount++;

        public void EndInit()
        {
            if (lockCount > 0) lockCount--;
            RequestLayout();
        }

        internal void RequestLayout()
        {
            if (lockCount > 0 || IsDisposed) return;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (lockCount > 0 || root == null) return;
            captions.Clear();
            var size = root.Size.IsEmpty ? ClientSize : root.Size;
            var scroll = AutoScrollPosition;
            // A Root with a designer size keeps that size, and the panel scrolls over it.
            // XtraLayout instead resizes the root group to the control's client area.
            root.Arrange(new Rectangle(root.Location.X + scroll.X, root.Location.Y + scroll.Y, size.Width, size.Height), captions);
            AutoScrollMinSize = new Size(root.Location.X + size.Width, root.Location.Y + size.Height);
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            RequestLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var caption in captions) caption.Paint(e.Graphics, Font, ForeColor);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var found = captions.Find(c => c.Bounds.Contains(e.Location) && !string.IsNullOrEmpty(c.ToolTipText));
            if (found == hovered) return;
            hovered = found;
            if (found == null) toolTip.Hide(this);
            else toolTip.Show(found.ToolTipText, this, e.X + 12, e.Y + 16);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>A caption, image or group frame drawn by the layout control.</summary>
        internal sealed class Caption
        {
            private readonly BaseLayoutItem item;
            private readonly string text;
            private readonly ContentAlignment alignment;
            private readonly bool frame;

            public Caption(BaseLayoutItem item, Rectangle bounds, string text, ContentAlignment alignment, bool frame = false)
            {
                this.item = item;
                Bounds = bounds;
                this.text = text;
                this.alignment = alignment;
                this.frame = frame;
            }

            public Rectangle Bounds { get; }

            /// <summary>
            /// The tooltip here appears anywhere over an item's caption bounds, and no icon is
            /// drawn. XtraLayout draws a small icon in the caption and shows IconToolTip while the
            /// pointer is over that icon.
            /// </summary>
            public string ToolTipText => frame ? null : item.OptionsToolTip.IconToolTip;

            public void Paint(Graphics g, Font font, Color foreColor)
            {
                var captionFont = item.AppearanceItemCaption.Font ?? font;
                var color = item.AppearanceItemCaption.Options.UseForeColor ? item.AppearanceItemCaption.ForeColor : foreColor;
                if (frame)
                {
                    int textHeight = TextRenderer.MeasureText("Xg", captionFont).Height;
                    var box = new Rectangle(Bounds.X, Bounds.Y + textHeight / 2, Bounds.Width - 1, Bounds.Height - textHeight / 2 - 1);
                    ControlPaint.DrawBorder(g, box, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    if (!string.IsNullOrEmpty(text))
                    {
                        var textSize = TextRenderer.MeasureText(text, captionFont);
                        var textBounds = new Rectangle(Bounds.X + 8, Bounds.Y, textSize.Width, textSize.Height);
                        using (var brush = new SolidBrush(SystemColors.Control)) g.FillRectangle(brush, textBounds);
                        TextRenderer.DrawText(g, text, captionFont, textBounds, color);
                    }
                    return;
                }
                var textBoundsItem = Bounds;
                if (item.Image != null)
                {
                    var img = item.Image;
                    bool right = item.ImageAlignment == ContentAlignment.MiddleRight || item.ImageAlignment == ContentAlignment.TopRight || item.ImageAlignment == ContentAlignment.BottomRight;
                    int x = right ? Bounds.Right - img.Width : Bounds.X;
                    g.DrawImage(img, new Rectangle(x, Bounds.Y + (Bounds.Height - img.Height) / 2, img.Width, img.Height));
                    textBoundsItem = right ? new Rectangle(Bounds.X, Bounds.Y, Math.Max(0, Bounds.Width - img.Width - 2), Bounds.Height)
                        : new Rectangle(Bounds.X + img.Width + 2, Bounds.Y, Math.Max(0, Bounds.Width - img.Width - 2), Bounds.Height);
                }
                if (string.IsNullOrEmpty(text)) return;
                var flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix |
                            (alignment == ContentAlignment.BottomLeft ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter) |
                            (item.AppearanceItemCaption.TextOptions.Trimming == Trimming.EllipsisPath ? TextFormatFlags.PathEllipsis : TextFormatFlags.EndEllipsis);
                TextRenderer.DrawText(g, text, captionFont, textBoundsItem, color, flags);
            }
        }
    }
}
