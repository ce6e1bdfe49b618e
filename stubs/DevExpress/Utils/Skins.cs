// Stand-in for DevExpress.Skins, DevExpress.UserSkins and DevExpress.LookAndFeel: a remembered list of skin names and the chosen one (nothing is drawn differently).
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }

        public string SkinName { get; }

        public override string ToString() => SkinName;
    }

    public class SkinContainerCollection : IEnumerable<SkinContainer>
    {
        private readonly List<SkinContainer> skins = new List<SkinContainer>();

        internal void Add(string skinName)
        {
            if (!skins.Exists(s => string.Equals(s.SkinName, skinName, StringComparison.OrdinalIgnoreCase))) skins.Add(new SkinContainer(skinName));
        }

        public IEnumerator<SkinContainer> GetEnumerator() => skins.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The registry of skin names.</summary>
    public class SkinManager
    {
        private static readonly string[] StandardSkins = { "DevExpress Style", "Office 2010 Blue", "Office 2010 Black", "Office 2010 Silver", "Seven Classic" };

        private SkinManager()
        {
            foreach (var name in StandardSkins) Skins.Add(name);
        }

        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>Whether forms are to be drawn with the skin (kept only; nothing is drawn differently).</summary>
        public static bool FormSkinsEnabled { get; private set; }

        public SkinContainerCollection Skins { get; } = new SkinContainerCollection();

        public static void EnableFormSkins() => FormSkinsEnabled = true;
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>Adds the additional skin names to <see cref="DevExpress.Skins.SkinManager.Default"/>.</summary>
    public static class BonusSkins
    {
        private static readonly string[] Names = { "Black", "Blue", "Caramel", "Coffee", "Dark Side", "Darkroom", "Foggy", "Glass Oceans", "High Contrast", "Lilian", "Liquid Sky", "London Liquid Sky", "McSkin", "Money Twins", "Pumpkin", "Springtime", "Stardust", "Summer 2008", "The Asphalt World", "Valentine", "Xmas 2008 Blue" };

        public static void Register()
        {
            foreach (var name in Names) DevExpress.Skins.SkinManager.Default.Skins.Add(name);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The skin a control (or, through <see cref="Default"/>, the whole program) uses.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; } = "DevExpress Style";

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public void SetSkinStyle(string skinName)
        {
            if (this != Default) UseDefaultLookAndFeel = false;
            SkinName = skinName;
        }
    }
}
