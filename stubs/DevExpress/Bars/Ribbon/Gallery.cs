// Stand-in for the DevExpress.XtraBars.Ribbon gallery settings (BaseGallery, its appearances, item groups); nothing is drawn from them.
using System.Collections;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Only stores settings: this GalleryItemGroup holds a caption but no items, unlike the
    /// library's, and no gallery is drawn.
    /// </summary>
    public class GalleryItemGroup
    {
        public string Caption { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public class GalleryAppearances
    {
        public StateAppearances ItemCaptionAppearance { get; } = new StateAppearances();
    }

    public class GalleryItemGroupCollection : CollectionBase
    {
        public GalleryItemGroup this[int index] => (GalleryItemGroup)List[index];

        public int Add(GalleryItemGroup group) => List.Add(group);

        public void AddRange(GalleryItemGroup[] groups)
        {
            foreach (var group in groups) Add(group);
        }
    }

    public class BaseGallery
    {
        public GalleryAppearances Appearance { get; } = new GalleryAppearances();
        public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();
        public bool AllowHoverImages { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public Size ImageSize { get; set; }
        public bool FixedHoverImageSize { get; set; }
        public Locations ItemImageLocation { get; set; }
    }
}
