/*
 * Marks a serialized reference that must be assigned (in the inspector, or by SetRefs); a marker
 * only, nothing checks it at run time.
 */
using System;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public class NotNullAttribute : Attribute
{
}
