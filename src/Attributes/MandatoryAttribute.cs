/*
 * Data-less marker for properties or classes, used on IRawDocument's six separator properties.
 */
using System;

namespace Think.Edifact.Parser.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
public class MandatoryAttribute : Attribute
{

}
