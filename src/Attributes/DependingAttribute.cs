/*
 * Marker attribute with no members. No AttributeUsage limits it, so it fits any target.
 */
using System;
namespace Think.Edifact.Parser.Attributes;

public class DependingAttribute : Attribute
{
}
