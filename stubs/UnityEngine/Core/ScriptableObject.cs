// Stand-in for Unity's UnityEngine.ScriptableObject: a data asset; the start program creates and
// fills the project's settings assets in code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> s_Instances = new List<ScriptableObject>();

        public ScriptableObject() { s_Instances.Add(this); }

        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type);
            so.name = type.Name;
            return so;
        }
    }
}
