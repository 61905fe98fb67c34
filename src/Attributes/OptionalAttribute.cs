/*
 * Marker attribute without members or usage limits, so it can be placed on any target.
 */
using System;

namespace Think.Edifact.Parser.Attributes;

public class OptionalAttribute : Attribute
{
}
