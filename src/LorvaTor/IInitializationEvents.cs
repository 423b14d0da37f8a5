/*
 * Callbacks for app launch and for the initialization step.
 */
namespace LorvaTor
{
    public interface IInitializationEvents
    {
        void OnInit_AppLaunch();

        void OnInit_Init();
    }
}
