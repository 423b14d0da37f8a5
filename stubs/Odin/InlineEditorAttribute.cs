// Stand-in for Odin Inspector's Sirenix.OdinInspector.InlineEditorAttribute, plain: draws a referenced object's editor inline; only records the mode.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class InlineEditorAttribute : Attribute {
        public InlineEditorModes Mode { get; private set; }

        public InlineEditorAttribute(InlineEditorModes inlineEditorMode) {
            Mode = inlineEditorMode;
        }
    }
}
