using DevExpress.XtraEditors;
using System;

namespace Cytenia.UI.Text
{
    /// <summary>
    /// The workspace with the Rich Text.
    /// </summary>
    public partial class TextTabView : XtraUserControl
    {
        #region static methods

        [Serializable]
        private sealed class TemplateOrder
        {
            public static readonly TemplateOrder Instance = new TemplateOrder();

            internal static bool StartQueue()
            {
                return true;
            }

            internal static bool CustomizeQueue()
            {
                return false;
            }
        }
        #endregion
    }
}
