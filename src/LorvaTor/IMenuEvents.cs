/*
 * Callbacks at the start and end of a menu screen opening or closing, each given the screen
 * involved.
 */
namespace LorvaTor
{
    public interface IMenuEvents
    {
        void OnMenu_ScreenOpenStart(MenuScreenBase i_MenuScreen);

        void OnMenu_ScreenOpenEnd(MenuScreenBase i_MenuScreen);

        void OnMenu_ScreenCloseStart(MenuScreenBase i_MenuScreen);

        void OnMenu_ScreenCloseEnd(MenuScreenBase i_MenuScreen);
    }
}
