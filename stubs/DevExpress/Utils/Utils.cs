// Stand-in for DevExpress.Utils: image collection, super tool tips, appearance objects and their enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum Locations { Default, Left, Top, Right, Bottom }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    [Serializable]
    public class ImageCollectionStreamer
    {
        public List<Image> Images { get; } = new List<Image>();
    }

    /// <summary>A list of images, each with an optional key name.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }

        public ImageCollection(IContainer container) : this() { container?.Add(this); }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        public Size ImageSize { get; set; } = new Size(16, 16);

        public ImageCollectionStreamer ImageStream
        {
            get
            {
                var streamer = new ImageCollectionStreamer();
                foreach (Image image in Images) streamer.Images.Add(image);
                return streamer;
            }
            set
            {
                Images.Clear();
                if (value != null)
                    foreach (Image image in value.Images) Images.Add(image);
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>The images, by position or by key.</summary>
        public class ImageCollectionImages : IEnumerable
        {
            private readonly List<Image> images = new List<Image>();
            private readonly Dictionary<int, string> keys = new Dictionary<int, string>();

            public int Count => images.Count;

            public Image this[int index] => images[index];

            public Image this[string key]
            {
                get
                {
                    foreach (var pair in keys)
                        if (pair.Value == key && pair.Key < images.Count) return images[pair.Key];
                    return null;
                }
            }

            public void Add(Image image) => images.Add(image);

            public void Clear() => images.Clear();

            /// <summary>Names the image at <paramref name="index"/> (kept by position, also for an image added later).</summary>
            public void SetKeyName(int index, string name) => keys[index] = name;

            public IEnumerator GetEnumerator() => images.GetEnumerator();
        }
    }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem { }

    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipItemCollection : CollectionBase
    {
        public BaseToolTipItem this[int index] => (BaseToolTipItem)List[index];

        public ToolTipItem Add(string text)
        {
            var item = new ToolTipItem { Text = text };
            List.Add(item);
            return item;
        }

        public ToolTipTitleItem AddTitle(string text)
        {
            var item = new ToolTipTitleItem { Text = text };
            List.Add(item);
            return item;
        }
    }

    public class SuperToolTipSetupArgs
    {
        public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
    }

    /// <summary>A tool tip made of title and text lines.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        public void Setup(SuperToolTipSetupArgs info)
        {
            Items.Clear();
            if (!string.IsNullOrEmpty(info.Title.Text)) Items.AddTitle(info.Title.Text);
            if (!string.IsNullOrEmpty(info.Contents.Text)) Items.Add(info.Contents.Text);
        }

        /// <summary>The lines as plain text, one item a line (what a WinForms tool tip can show).</summary>
        public override string ToString()
        {
            var lines = new List<string>();
            foreach (BaseToolTipItem item in Items)
                if (!string.IsNullOrEmpty(item.Text)) lines.Add(item.Text);
            return string.Join(Environment.NewLine, lines);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private HorzAlignment hAlignment;

        internal event EventHandler Changed;

        public HorzAlignment HAlignment
        {
            get => hAlignment;
            set { hAlignment = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public Trimming Trimming { get; set; }
    }

    /// <summary>Colours, font and text options of a control or item; owners listen to <see cref="Changed"/>.</summary>
    public class AppearanceObject
    {
        private Color backColor, foreColor;
        private Font font;

        public AppearanceObject() { TextOptions.Changed += (s, e) => OnChanged(); }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        /// <summary>
        /// Assigning a font here leaves Options.UseFont unchanged, unlike DevExpress, where setting
        /// Font also sets UseFont to true the way BackColor and ForeColor set their Use flags.
        /// </summary>
        public Font Font { get => font; set { font = value; OnChanged(); } }
        public Image Image { get; set; }
        public LinearGradientMode GradientMode { get; set; }

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }
}
