// Stand-in for Odin Inspector's Sirenix.OdinInspector.InlineEditorAttribute, plain: draws a referenced object's editor inline.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class InlineEditorAttribute : Attribute {
        public InlineEditorAttribute(InlineEditorModes inlineEditorMode) {
        }
    }
}
