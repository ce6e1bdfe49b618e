using System.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using ServiceLocation;

namespace Polenter.Cytenia.Skins
{
    /// <summary>
    /// Applies the skin kept in the UI options. The options page previews skins between
    /// BeginSettingSkin and CommitSettingSkin or CancelSettingSkin; a cancel goes back to the skin
    /// that was set when the preview began.
    /// </summary>
    public class SkinController
    {
        private string skinBeforeSetting;

        public string CurrentSkinName
        {
            get { return UserLookAndFeel.Default.SkinName; }
        }

        public void Load()
        {
            string skinName = GlobalServices.GetOptionsStorage().UI.SkinName;
            if (!string.IsNullOrEmpty(skinName))
                SetSkin(skinName);
        }

        public void Save()
        {
            GlobalServices.GetOptionsStorage().UI.SkinName = CurrentSkinName;
            GlobalServices.GetOptionsStorage().UI.Save();
        }

        public void BeginSettingSkin()
        {
            skinBeforeSetting = CurrentSkinName;
        }

        public void CommitSettingSkin()
        {
            skinBeforeSetting = null;
        }

        public void CancelSettingSkin()
        {
            if (skinBeforeSetting != null)
                SetSkin(skinBeforeSetting);
            skinBeforeSetting = null;
        }

        public void SetSkin(string skinName)
        {
            UserLookAndFeel.Default.SetSkinStyle(skinName);
        }

        public string[] GetSkinNames()
        {
            return SkinManager.Default.Skins.Select(skin => skin.SkinName).ToArray();
        }
    }
}
