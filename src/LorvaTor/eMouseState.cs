/*
 * Mouse button state; Up is the default value 0 and Down is 1.
 */
namespace LorvaTor
{
    public enum eMouseState
    {
        Up,
        Down,
    }
}
