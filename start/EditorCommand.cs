// The `editor` command: what the Unity editor's inspector does with the GameSettings tabs, which a
// player build cannot reach. `editor PATH` prints a member or calls a method (an inspector [Button],
// [InlineButton] or OnValueChanged method); `editor PATH VALUE` sets a field or property, then calls
// its [OnValueChanged] methods, as the inspector does when the value is edited. PATH starts at
// GameSettings (About.OpenAppStoreURL, AdsMediation.SDKVersions.0.Open, General.FacebookAppId) or
// at a type with static members (FacebookSettings.AppIds).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Sirenix.OdinInspector;
using Sirenix.Utilities;

namespace Start
{
    /// <summary>
    /// Static and non-public members are searched as well as public instance ones, so private
    /// inspector fields and static settings can be reached too.
    /// </summary>
    public static class EditorCommand
    {
        const BindingFlags c_Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Run resolves the path one segment at a time, starting from the GameSettings instance or
        /// from a named type. The last segment is tried first as a parameterless method and then as
        /// a field or property. That field or property is printed, or it is set from VALUE and
        /// printed again.
        /// </summary>
        public static void Run(string arg, TextWriter o)
        {
            // At most two pieces are kept: the path, and everything after the first run of spaces.
            // A VALUE can therefore contain spaces of its own.
            string[] parts = arg.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) { o.WriteLine("editor PATH [VALUE]"); return; }
            string[] path = parts[0].Split('.');
            Type type = typeof(GameSettings);
            object owner = GlobalConfig<GameSettings>.Instance;
            int first = 0;
            // When the first segment is not a field or property of GameSettings, it is taken as a
            // type name in that assembly and the owner becomes null. The walk then reads static
            // members, so FacebookSettings.AppIds starts at AppIds.
            if (Member(type, path[0]) == null)
            {
                type = typeof(GameSettings).Assembly.GetTypes().FirstOrDefault(t => t.Name == path[0]);
                owner = null;
                first = 1;
                if (type == null) { o.WriteLine("editor: no member or type " + path[0]); return; }
            }
            // Each segment except the last is followed in turn. The next type is the runtime type
            // of the value found, not the declared type of the member.
            for (int i = first; i < path.Length - 1; i++)
            {
                owner = Get(owner, type, path[i]);
                // A null on the way stops the walk and names the part walked so far, for example
                // "editor: AdsMediation.SDKVersions is empty".
                if (owner == null) { o.WriteLine("editor: " + string.Join(".", path.Take(i + 1)) + " is empty"); return; }
                type = owner.GetType();
            }
            string last = path[path.Length - 1];
            // Only a method with no parameters matches. A method named like the last segment wins
            // over a field or property of the same name.
            MethodInfo method = type.GetMethod(last, c_Members, null, Type.EmptyTypes, null);
            if (method != null)
            {
                object result = method.Invoke(owner, null);
                o.WriteLine("editor: " + parts[0] + "()" + (method.ReturnType == typeof(void) ? "" : " = " + Show(result)));
                return;
            }
            MemberInfo member = Member(type, last);
            if (member == null) { o.WriteLine("editor: no member " + parts[0]); return; }
            // With a VALUE the member is set first. Then each [OnValueChanged] method named on it
            // is looked up on the owner's type and called. A name with no parameterless method
            // there is skipped by the null-conditional call.
            if (parts.Length > 1)
            {
                Set(owner, member, parts[1]);
                foreach (OnValueChangedAttribute changed in member.GetCustomAttributes<OnValueChangedAttribute>())
                {
                    type.GetMethod(changed.MethodName, c_Members, null, Type.EmptyTypes, null)?.Invoke(owner, null);
                }
            }
            // The member is read back after any OnValueChanged method has run, so the output shows
            // the value as it is stored.
            o.WriteLine("editor: " + parts[0] + " = " + Show(Get(owner, type, last)));
        }

        static MemberInfo Member(Type type, string name)
        {
            // A field is preferred to a property of the same name. Null means the type has
            // neither.
            return (MemberInfo)type.GetField(name, c_Members) ?? type.GetProperty(name, c_Members);
        }

        static object Get(object owner, Type type, string name)
        {
            int index;
            // A numeric segment indexes the owner as an IList, as in SDKVersions.0. An owner that
            // is not a list throws InvalidCastException, which GameHost.Execute catches and
            // prints.
            if (int.TryParse(name, out index)) { return ((IList)owner)[index]; }
            MemberInfo m = Member(type, name);
            // A name that is neither a field nor a property yields null, which the walk reports as
            // empty.
            return m is FieldInfo ? ((FieldInfo)m).GetValue(owner) : m is PropertyInfo ? ((PropertyInfo)m).GetValue(owner) : null;
        }

        static void Set(object owner, MemberInfo m, string text)
        {
            // The text is converted with the invariant culture, so "1.5" fits a float field and
            // "true" fits a bool. A type that Convert cannot reach from a string, such as an enum,
            // throws instead.
            Type t = m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
            object value = Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
            if (m is FieldInfo) { ((FieldInfo)m).SetValue(owner, value); } else { ((PropertyInfo)m).SetValue(owner, value); }
        }

        static string Show(object value)
        {
            IEnumerable list = value as IEnumerable;
            // A string is IEnumerable too, so it is excluded here. Other sequences print as "[a,
            // b]" using each element's ToString.
            if (list != null && !(value is string)) { return "[" + string.Join(", ", list.Cast<object>()) + "]"; }
            return value == null ? "null" : value.ToString();
        }
    }
}
