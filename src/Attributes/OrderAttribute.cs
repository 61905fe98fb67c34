/*
 * Gives a property an integer position, as IRawDocument numbers its separators from 1 to 6.
 */
using System;
namespace Think.Edifact.Parser.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class OrderAttribute(int ord) : Attribute
{
    public int Order { get; } = ord;
}
