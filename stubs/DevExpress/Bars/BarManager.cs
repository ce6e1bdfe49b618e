// Stand-in for DevExpress.XtraBars.BarManager, Bar and BarDockControl: each bar becomes a ToolStrip docked on the manager's form or control.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Bars are placed once, at the outermost EndInit after matching BeginInit calls (or at any
    /// EndInit without one), and only if Form is set. Each bar with links and a Left, Top, Right or
    /// Bottom dock becomes a ToolStrip, or a StatusStrip for StatusBar, filled by LinkViews. It
    /// goes into the last dock control docked on that side, or else onto the form. Floating,
    /// dragging and customization are not shown; OptionsBar, DockRow, DockCol and CanDockStyle are
    /// only kept. PopupControlContainer starts hidden and takes its appearance's back colour at
    /// EndInit.
    /// </summary>
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    [Flags]
    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public class BarOptions
    {
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
    }

    /// <summary>A toolbar; its links become the buttons of a ToolStrip docked on <see cref="DockStyle"/>'s side.</summary>
    public class Bar
    {
        public Bar() { LinksPersistInfo = new LinksInfo(ItemLinks); }

        public string BarName { get; set; }

        public string Text { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

        public BarOptions OptionsBar { get; } = new BarOptions();

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public LinksInfo LinksPersistInfo { get; }

        public BarManager Manager { get; internal set; }
    }

    public class Bars : CollectionBase
    {
        private readonly BarManager manager;

        internal Bars(BarManager manager) { this.manager = manager; }

        public Bar this[int index] => (Bar)List[index];

        public int Add(Bar bar) => List.Add(bar);

        public void AddRange(Bar[] bars)
        {
            foreach (var bar in bars) Add(bar);
        }

        protected override void OnInsertComplete(int index, object value) => ((Bar)value).Manager = manager;
    }

    /// <summary>The area along one side of the form where bars dock; a bar goes into the dock control on its side.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class BarDockControls : CollectionBase
    {
        public BarDockControl this[int index] => (BarDockControl)List[index];

        public int Add(BarDockControl control) => List.Add(control);
    }

    /// <summary>
    /// Puts its bars on <see cref="Form"/> when initialisation ends: one ToolStrip per bar with links, placed in the
    /// dock control docked on the bar's side if there is one, else docked directly on the form.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private int initCount;
        private bool shown;

        public BarManager() { Bars = new Bars(this); }

        public BarManager(IContainer container) : this() { container?.Add(this); }

        public Bars Bars { get; }

        public BarDockControls DockControls { get; } = new BarDockControls();

        public BarItems Items { get; } = new BarItems();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public Control Form { get; set; }

        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        public int MaxItemId { get; set; }

        public object Images { get; set; }

        public object LargeImages { get; set; }

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0 && --initCount > 0) return;
            ShowBars();
        }

        private void ShowBars()
        {
            if (shown || Form == null) return;
            shown = true;
            // The last docked control goes to the outer edge, so bars are added in reverse row order.
            for (int i = Bars.Count - 1; i >= 0; i--)
            {
                var bar = Bars[i];
                if (bar.ItemLinks.Count == 0 || bar.DockStyle == BarDockStyle.None || bar.DockStyle == BarDockStyle.Standalone) continue;
                var dock = ToDockStyle(bar.DockStyle);
                bool vertical = dock == DockStyle.Left || dock == DockStyle.Right;
                var strip = bar == StatusBar ? new StatusStrip { SizingGrip = false } : new ToolStrip();
                strip.Dock = dock;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Text = bar.Text ?? bar.BarName;
                if (vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                LinkViews.AddViews(strip.Items, bar.ItemLinks, new LinkViewContext
                {
                    Images = Images, LargeImages = LargeImages, Large = true, InStatusBar = bar == StatusBar
                });
                Control host = Form;
                foreach (BarDockControl dockControl in DockControls)
                    if (dockControl.Dock == dock) host = dockControl;
                host.Controls.Add(strip);
                if (host == Form) strip.SendToBack();
            }
        }

        private static DockStyle ToDockStyle(BarDockStyle style) =>
            style == BarDockStyle.Left ? DockStyle.Left : style == BarDockStyle.Right ? DockStyle.Right
            : style == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
    }

    /// <summary>A panel that a ribbon item drops down; hidden until shown.</summary>
    public class PopupControlContainer : Panel, ISupportInitialize
    {
        private DevExpress.XtraEditors.Controls.BorderStyles borderStyle;

        public PopupControlContainer() { Visible = false; }

        public PopupControlContainer(IContainer container) : this() { container?.Add(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public Ribbon.RibbonControl Ribbon { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
        }
    }
}
