// Stand-in for the rich-text designer types: border settings (XtraRichEdit.Model) and the ribbon's edit repositories.
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraRichEdit.Model
{
    public enum BorderLineStyle
    {
        None,
        Single,
        Thick,
        Double,
        Dotted,
        Dashed
    }

    public class BorderInfo
    {
        public Color Color { get; set; }
        public bool Frame { get; set; }
        public int Offset { get; set; }
        public bool Shadow { get; set; }
        public BorderLineStyle Style { get; set; }
        public int Width { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.Design
{
    /// <summary>Font sizes offered by the font size box of the ribbon.</summary>
    public class RepositoryItemRichEditFontSizeEdit : RepositoryItemComboBox
    {
        public RepositoryItemRichEditFontSizeEdit()
        {
            foreach (int size in new[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 })
                Items.Add(size);
        }

        public RichEditControl Control { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.Forms.Design
{
    public class RepositoryItemBorderLineStyle : RepositoryItemComboBox
    {
        public RichEditControl Control { get; set; }
    }

    public class RepositoryItemBorderLineWeight : RepositoryItemComboBox
    {
        public RichEditControl Control { get; set; }
    }

    public class RepositoryItemFloatingObjectOutlineWeight : RepositoryItemComboBox
    {
        public RichEditControl Control { get; set; }
    }
}
