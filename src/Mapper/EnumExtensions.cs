using System;
using System.ComponentModel;
using System.Linq;


namespace Think.Edifact.Parser.Mapper;

/// <summary>
/// Extension for enumeration classes
/// </summary>
internal static class EnumExtensions
{
    /// <summary>
    /// Extends getting attribute from enumeration item
    /// </summary>
    /// <typeparam name="T">The attribute class</typeparam>
    /// <param name="value">The enumeration class</param>
    /// <returns>The attribute</returns>
    public static T GetAttribute<T>(this Enum value) where T : Attribute
    {
        // Assumes the value is a defined member; combined flags or undefined numbers have no
        // member and make memInfo[0] throw.
        var memInfo = value.GetType().GetMember(value.ToString());
        var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);

        if (attributes.Length > 0)
        {
            return (T)attributes[0];
        }

        // Returns null for reference attributes when the member has none.
        return default!;
    }

    /// <summary>
    /// Extends converting enumeration item into string representation
    /// </summary>
    /// <param name="value">The source enumeration item</param>
    /// <returns>The string representation</returns>
    public static string ToName(this Enum value)
    {
        // The Description text is preferred so enum values round-trip with their document codes.
        var attribute = value.GetAttribute<DescriptionAttribute>();

        if (attribute != null)
        {
            return attribute.Description;
        }

        return value.ToString();
    }

    /// <summary>
    /// Extends converting string representation into enumeration item
    /// </summary>
    /// <typeparam name="T">The enumeration class</typeparam>
    /// <param name="desc">The source string representation</param>
    /// <returns>The enumeration item</returns>
    /// <exception cref="Exception">Throw of the string representation is not found in the class</exception>
    public static T FromName<T>(this string desc) where T : struct
    {
        bool isFound    = false;
        // Reading the first value throws for an enum with no members.
        var data        = Enum.GetValues(typeof(T)).GetValue(0);

        if (data == null)
        {
            return default;
        }

        // Matching compares ToName, so the Description wins over the member name when both exist.
        foreach (var obj in Enum.GetValues(typeof(T)))
        {
            if (((Enum)obj).ToName() == desc)
            {
                data    = obj;
                isFound = true;
                break;
            }
        }

        if (!isFound)
        {
            // An unknown code throws a bare Exception with no message.
            throw new Exception();
        }

        return (T)data;
    }

    /// <summary>
    /// Extends converting string representation into enumeration item
    /// </summary>
    /// <param name="et">The enumeration class</param>
    /// <param name="desc">The source string representation</param>
    /// <returns>The enumeration item</returns>
    public static object? FromName(this Type et, string desc)
    {
        bool isFound = false;
        // Same lookup as FromName<T>, but an unknown code returns null instead of throwing.
        var data = Enum.GetValues(et).GetValue(0);

        if (data == null)
        {
            return null;
        }

        foreach (var obj in Enum.GetValues(et))
        {
            if (((Enum)obj).ToName() == desc)
            {
                data = obj;
                isFound = true;
                break;
            }
        }

        if (!isFound)
        {
            return null;
        }

        return data;
    }
}
