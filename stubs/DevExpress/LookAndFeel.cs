// Stand-in for DevExpress (LookAndFeel, Skins, UserSkins): skins are cosmetic and have no effect here.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public enum TouchUIMode { Default, False, True }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; }
        public TouchUIMode TouchUIMode { get; set; }
        /// <summary>
        /// Only stores the name, whereas DevExpress would also repaint its controls in that skin.
        /// </summary>
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get; } = UserLookAndFeel.Default;
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}
