/*
 * Carries an integer EmptyValue for a property, enum or class. It is -1 when no value is given.
 */
using System;
namespace Think.Edifact.Parser.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Enum | AttributeTargets.Class)]
public class EmptyValueAttribute(int ord = -1): Attribute
{
    public int EmptyValue { get; set; } = ord;
}
