/*
 * Data-less marker allowed on properties, enums and classes.
 */
using System;

namespace Think.Edifact.Parser.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Enum | AttributeTargets.Class)]
public class ShowHashCodeAttribute : Attribute
{
}
