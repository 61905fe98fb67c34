/*
 * Data-less marker for properties or classes. It is separate from MandatoryAttribute, though both
 * allow the same targets.
 */
using System;

namespace Think.Edifact.Parser.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
public class RequiredAttribute : Attribute
{
}
