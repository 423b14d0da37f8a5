// Stand-in for the Unity engine's message dispatch: finds Unity messages (Awake, Update, ...) on a
// script by name, private ones too, and orders scripts by the project's [ExecutionOrder] attribute
// (read by name, as the attribute is the project's own way to set Unity's script execution order).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, int> s_Orders = new Dictionary<Type, int>();

        internal static MethodInfo Find(Type type, string name)
        {
            MethodInfo m;
            if (s_Methods.TryGetValue((type, name), out m)) { return m; }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                // A message that takes one parameter is found and gets arg, which is null for the
                // loop messages; Unity reports a script error for an Update-style message with
                // parameters.
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                if (m != null) { break; }
            }
            s_Methods[(type, name)] = m;
            return m;
        }

        internal static bool Has(Component c, string name) { return Find(c.GetType(), name) != null; }

        internal static void Call(Component c, string name, object arg)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) { return; }
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                MonoBehaviour mb = c as MonoBehaviour;
                if (result is System.Collections.IEnumerator && mb != null) { mb.StartCoroutine((System.Collections.IEnumerator)result); }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal static int Order(Type type)
        {
            int order;
            if (s_Orders.TryGetValue(type, out order)) { return order; }
            order = 0;
            for (Type t = type; t != null; t = t.BaseType)
            {
                CustomAttributeData a = t.GetCustomAttributesData().FirstOrDefault(x => x.AttributeType.Name == "ExecutionOrderAttribute");
                if (a != null && a.ConstructorArguments.Count > 0) { order = (int)a.ConstructorArguments[0].Value; break; }
            }
            s_Orders[type] = order;
            return order;
        }
    }
}
