// Stand-in for Unity's UnityEngine.Resources: the assets of a Resources folder are the ones the
// host registers with EngineLoop.AddResource.
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return EngineLoop.LoadResource(path) as T; }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return EngineLoop.AllResources().OfType<T>().Concat(Object.FindObjectsOfType<T>()).Distinct().ToArray();
        }
    }
}
