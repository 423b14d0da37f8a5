/*
 * Base for scene objects that pass Unity's collider mouse-down and mouse-up callbacks to
 * InputManager, with the object's own game object as the clicked target.
 */
namespace LorvaTor
{
    public abstract class InputBehaviour : LifeCycleAttacher
    {
        #region Initial

        protected InputBehaviour()
        {
        }

        protected override int GetExecutionOrder()
        {
            return -2999;
        }
        #endregion

        public void OnMouseDown()
        {
            InputManager.OnMouse_Down(gameObject);
        }

        public void OnMouseUp()
        {
            InputManager.OnMouse_Up(gameObject);
        }
    }
}
