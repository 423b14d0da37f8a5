/*
 * The framework's sound manager, reached through the SoundManager shortcut. The game plays its
 * audio through its own audio manager; SoundManagerLocal holds this manager's settings.
 */
namespace LorvaTor
{
    public class SoundManagerBase : LifeCycleAttacher
    {
    }
}
