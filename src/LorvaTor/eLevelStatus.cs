/*
 * Level outcomes Started, Completed and Failed, numbered 0 to 2.
 */
namespace LorvaTor
{
    public enum eLevelStatus
    {
        Started,
        Completed,
        Failed,
    }
}
