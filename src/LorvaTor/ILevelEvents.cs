/*
 * Callbacks when a level starts, completes or fails, given that level's LevelData.
 */
namespace LorvaTor
{
    public interface ILevelEvents
    {
        void OnLevel_Start(LevelData i_Level);

        void OnLevel_Complete(LevelData i_Level);

        void OnLevel_Fail(LevelData i_Level);
    }
}
