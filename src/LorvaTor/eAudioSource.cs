/*
 * Audio channels: Music, Main and Secondary, numbered 0 to 2.
 */
namespace LorvaTor
{
    public enum eAudioSource
    {
        Music,
        Main,
        Secondary
    }
}
