// A Button's persistent onClick entry that passes one string argument (uGUI stores it in the scene:
// target object, method name, argument, and calls it by reflection). The boot scene adds this beside
// a Button and hands the Button `Invoke` as its listener, for the call that takes an argument:
// MenuManager.OpenMenuScreen("Screen_About").
using UnityEngine;

namespace Start
{
    public class PersistentCall : MonoBehaviour
    {
        public Component Target;
        public string Method;
        public string Argument;

        public void Invoke()
        {
            Target.GetType().GetMethod(Method, new[] { typeof(string) }).Invoke(Target, new object[] { Argument });
        }
    }
}
