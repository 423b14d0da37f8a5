// The listener lists that every framework event is dispatched through (LifeCycleManager).
using System.Collections.Generic;
using System.Linq;
using LorvaTor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A SortedList of objects keyed by order is filled through the AddIfNotNull, ForEachIfNotNull
    /// and RemoveIfNotNull extensions.
    /// </summary>
    public class EventListRulesTests
    {
        [Fact]
        public void AddIfNotNull_KeepsListenersOfOneOrderInRegistrationOrder_AndSkipsTheSourceType()
        {
            using TestGame game = new TestGame();
            var list = new SortedList<int, object>();
            object first = new object(), second = new object(), lower = new object();
            list.AddIfNotNull(first, null, -250);
            list.AddIfNotNull(second, null, -250);
            list.AddIfNotNull(lower, null, -300);
            list.AddIfNotNull(first, null, -250);
            list.AddIfNotNull(Managers.Instance.Global.Game, typeof(GameManagerBase), -100);
            list.AddIfNotNull(null, null, -100);
            // Sorted by order, -300 first; the two at -250 keep their registration order, a
            // repeated add of the same object leaves one entry, and neither the object whose type
            // is the given GameManagerBase nor null is added.
            Assert.Equal(new[] { lower, first, second }, list.Values.ToArray());
        }

        [Fact]
        public void ForEachIfNotNull_SkipsDestroyedListeners_AndOnesRemovedDuringDispatch()
        {
            using TestGame game = new TestGame();
            var list = new SortedList<int, UnityEngine.Object>();
            var a = new UnityEngine.GameObject("a");
            var b = new UnityEngine.GameObject("b");
            var c = new UnityEngine.GameObject("c");
            list.AddIfNotNull(a, null, 1);
            list.AddIfNotNull(b, null, 2);
            list.AddIfNotNull(c, null, 3);
            UnityEngine.Object.DestroyImmediate(b);
            var seen = new List<string>();
            // The callback removes c while the list is being dispatched; b was destroyed
            // beforehand.
            list.ForEachIfNotNull(x => { seen.Add(x.Value.name); list.RemoveIfNotNull(c); });
            // Only a is visited: b because it was destroyed, c because it was removed during
            // dispatch.
            Assert.Equal(new[] { "a" }, seen);
        }
    }
}
