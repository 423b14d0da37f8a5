/*
 * Scene identifiers MainMenu, Levels and Gameplay, numbered 0 to 2.
 */
namespace Gamestrap
{
    public enum ESceneNames
    {
        MainMenu,
        Levels,
        Gameplay
    }
}
