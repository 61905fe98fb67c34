using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.Linq;
using System.Reflection;


namespace Think.Edifact.Parser.Mapper;

/// <summary>
/// Extensions for mapper
/// </summary>
internal static class InternalExtensions
{
    /// <summary>
    /// The cast throws if CreateByProperty returns an object not assignable to T.
    /// </summary>
    public static T MapByProperty<T>(this object item)
    {
        var mapper = Cache.GetMapper<T>();

        if (mapper == null)
        {
            throw new InvalidOperationException("Type can't be mapped for unknown reason.");
        }

        return (T)mapper.CreateByProperty(item);
    }

    /// <summary>
    /// Mapping is deferred; the mapper lookup and its exception run only when enumeration starts.
    /// </summary>
    public static IEnumerable<T> MapEnumerableByProperty<T>(this IEnumerable<dynamic> enumerable)
    {
        var mapper = Cache.GetMapper<T>();

        if (mapper == null)
        {
            throw new InvalidOperationException("Type can't be mapped for unknown reason.");
        }

        foreach (object item in enumerable)
        {
            yield return (T)mapper.CreateByProperty(item);
        }
    }

    public static dynamic MapByProperty(this object item, Type type)
    {
        var mapper = Cache.GetMapper(type);

        if (mapper == null)
        {
            throw new InvalidOperationException("Type can't be mapped for unknown reason.");
        }

        return mapper.CreateByProperty(item)!;
    }

    public static IEnumerable<dynamic> MapEnumerableByProperty(this IEnumerable<dynamic> enumerable, Type type)
    {
        var mapper = Cache.GetMapper(type);

        if (mapper == null)
        {
            throw new InvalidOperationException("Type can't be mapped for unknown reason.");
        }

        foreach (object item in enumerable)
        {
            yield return mapper.CreateByProperty(item)!;
        }
    }

    /// <summary>
    /// Gets IDictionary object from another object
    /// </summary>
    /// <param name="o">The object to convert into IDictionary</param>
    /// <returns>The converted IDictionary object</returns>
    internal static IDictionary<string, object?> ToDictionary(this object o)
    {
        // Existing string-keyed dictionaries are returned as is, not copied, so changes affect the
        // caller's object.
        return (o is IDictionary<string, object?>)
            ? (IDictionary<string, object?>)o
            : o.ToMapperDynamic();
    }

    /// <summary>
    /// Try getting value from dictionary
    /// </summary>
    /// <typeparam name="TKey">Type of dictionary's key</typeparam>
    /// <typeparam name="TValue">Type of dictionary's value</typeparam>
    /// <param name="dict">The dictionary</param>
    /// <param name="key">The key</param>
    /// <returns>Value or null</returns>
    internal static TValue? TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key) where TValue : class
    {
        // Returns null for a null key or dictionary instead of throwing.
        return ((Equals(key, null) || dict == null) || !dict.TryGetValue(key, out TValue val)) ? default(TValue) : val;
    }

    /// <summary>
    /// Gets the flag that shows if type is generic enumerable type or not
    /// </summary>
    /// <param name="type">The type</param>
    /// <returns>The flag that shows if type is generic enumerable type or not</returns>
    internal static bool IsGenericEnumerable(this Type type)
    {
        if (type.IsGenericType)
        {
            return type.GetInterfaces().Any(t =>
                t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Converts named values or another object to dynamic type
    /// </summary>
    /// <param name="o">The source object</param>
    /// <returns>The result object (with dynamic type)</returns>
    public static dynamic ToMapperDynamic(this object o)
    {
        var type = o.GetType();

        // Dynamic objects are returned unchanged rather than copied.
        if (type == typeof(ExpandoObject))
        {
            return o;
        }

        var res                 = new ExpandoObject();
        var dict                = (IDictionary<string, object?>)res;

        if (o is IDictionary<string, object?> dicts)
        {
            // Duplicate keys cannot arise from a dictionary source, but Add would throw if they
            // did.
            dicts.ToList().ForEach(kvp => dict.Add(kvp.Key, kvp.Value));
        }
        else if (type == typeof(NameValueCollection) || type.IsSubclassOf(typeof(NameValueCollection)))
        {
            var nameValue       = (NameValueCollection)o;
            // For a key with several values the indexer yields them joined with commas.
            nameValue.Cast<string>().Select(key => new KeyValuePair<string, object?>(key, nameValue[key])).ToList()
                .ForEach(i => dict.Add(i));
        }
        else
        {
            var info = Cache.GetMapper(type);

            if (info != null)
            {
                foreach (var pair in info.Properties.Values)
                {
                    // Properties without a getter are left out of the result.
                    if (pair.Get != null)
                    {
                        dict.Add(pair.Name, pair.Get(o));
                    }
                }
            }
            else foreach (var prop in type.GetProperties())
            {
                if (prop.CanRead)
                {
                    dict.Add(prop.Name, prop.GetValue(o, null));
                }
            }
        }

        return res;
    }
}
