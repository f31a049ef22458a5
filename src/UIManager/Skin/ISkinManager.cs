/*
 * Declares a skin manager contract: list skins, change or reapply the current one, and a
 * SkinChanged event.
 */
namespace UIManager.Skin
{
    public delegate void SkinChangedHandler(object sender, string skinName);

    public interface ISkinManager
    {
        string CurrentSkin { get; }

        event SkinChangedHandler SkinChanged;

        string[] GetSkins();

        void ChangeSkin(string skinName);

        void ApplyCurrentSkin();
    }
}
