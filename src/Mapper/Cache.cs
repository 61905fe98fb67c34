using System;
using System.Collections.Generic;


namespace Think.Edifact.Parser.Mapper;

/// <summary>
/// Cache for mappers
/// </summary>
internal class Cache
{
    /// <summary>
    /// One lock guards the shared dictionary, so mappers are built at most once per type across
    /// threads.
    /// </summary>
    private static readonly object SyncLock                             = new();
    private static Dictionary<Type, TypeMapper> _cache                  = new();

    /// <summary>
    /// Gets mapper by generic type
    /// </summary>
    /// <typeparam name="T">The type</typeparam>
    /// <returns>The mapper</returns>
    public static TypeMapper GetMapper<T>()
    {
        return GetMapper(typeof(T));
    }

    /// <summary>
    /// Gets mapper by type
    /// </summary>
    /// <param name="type">The type</param>
    /// <returns>The mapper</returns>
    public static TypeMapper? GetMapper(Type type)
    {
        // A null type yields null, which the mapping helpers turn into InvalidOperationException.
        if (type == null)
        {
            return null;
        }

        TypeMapper? result = null;

        lock (SyncLock)
        {
            if (!_cache.TryGetValue(type, out result))
            {
                // The mapper is built inside the lock, so concurrent first requests for different
                // types wait on each other.
                result = new TypeMapper(type);

                if (result != null)
                {
                    _cache.Add(type, result);
                }
            }
        }

        return result;
    }
}
