/*
 * Data-less marker for properties, as on IRawDocument.Segments and ISubSegment.IsManual.
 */
using System;

namespace Think.Edifact.Parser.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class IgnoreAttribute : Attribute
{
}
