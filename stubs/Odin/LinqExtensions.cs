// Stand-in for Odin's Sirenix.Utilities.LinqExtensions, plain: only ForEach, which src calls on an array.
using System;
using System.Collections.Generic;

namespace Sirenix.Utilities {
    public static class LinqExtensions {
        // Runs the action on each element right away and hands back the source.
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<T> action) {
            foreach (T item in source) {
                action(item);
            }
            return source;
        }
    }
}
