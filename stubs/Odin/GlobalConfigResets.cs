// Stand-in helper for Odin's Sirenix.Utilities.GlobalConfig<T> (not an Odin type): the reset actions of every
// closed GlobalConfig<T> (a generic static class cannot be enumerated), run on UnityEngine.EngineHooks.Reset.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sirenix.Utilities {
    internal static class GlobalConfigResets {
        private static readonly List<Action> resets = new List<Action>();

        static GlobalConfigResets() {
            EngineHooks.Reset += ResetAll;
        }

        internal static void Register(Action reset) {
            resets.Add(reset);
        }

        private static void ResetAll() {
            for (int i = 0; i < resets.Count; i++) {
                resets[i]();
            }
        }
    }
}
