using System.Globalization;
using System.Reflection;
using Think.Edifact.Parser.Attributes;


namespace Think.Edifact.Parser.Mapper;

/// <summary>
/// Mapper of one type: its creator and its public instance properties
/// </summary>
internal class TypeMapper
{
    /// <summary>
    /// Makes a new instance of the type
    /// </summary>
    public Func<object> Creator { get; }

    /// <summary>
    /// The type's public instance properties keyed by name
    /// </summary>
    public Dictionary<string, Property> Properties { get; }

    public TypeMapper(Type type)
    {
        Creator     = () => Activator.CreateInstance(type)!;
        Properties  = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .ToDictionary(p => p.Name, p => new Property(p));
    }

    /// <summary>
    /// Creates an instance whose settable properties take the values of the same names in the item
    /// </summary>
    /// <param name="item">The source object</param>
    /// <returns>The new instance</returns>
    public object CreateByProperty(object item)
    {
        var result = Creator();
        var values = item.ToDictionary();

        foreach (var property in Properties.Values)
        {
            if (property.Set != null && values.TryGetValue(property.Name, out var value))
            {
                property.Set(result, value);
            }
        }

        return result;
    }

    /// <summary>
    /// Mapper of one property
    /// </summary>
    internal class Property
    {
        public string Name { get; }
        public Type Type { get; }

        /// <summary>
        /// OrderAttribute's Order, or -1 without one
        /// </summary>
        public int Order { get; }
        public bool Ignore { get; }

        /// <summary>
        /// Reads the property; null without a getter
        /// </summary>
        public Func<object, object?>? Get { get; }

        /// <summary>
        /// Writes the property, converting the value to its type; null without a setter
        /// </summary>
        public Action<object, object?>? Set { get; }

        public Property(PropertyInfo info)
        {
            Name    = info.Name;
            Type    = info.PropertyType;
            Order   = info.GetCustomAttribute<OrderAttribute>()?.Order ?? -1;
            Ignore  = info.IsDefined(typeof(IgnoreAttribute));
            Get     = info.CanRead ? info.GetValue : null;
            Set     = info.CanWrite ? (o, value) => SetConverted(info, o, value) : null;
        }

        /// <summary>
        /// Sets the value converted to the property's type; an empty string leaves a non-string
        /// property at its default
        /// </summary>
        private static void SetConverted(PropertyInfo info, object o, object? value)
        {
            var type = Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType;

            if (value is "" && type != typeof(string))
            {
                return;
            }

            if (value != null && !type.IsInstanceOfType(value))
            {
                value = type.IsEnum
                    ? type.FromName(value.ToString()!) ?? Enum.Parse(type, value.ToString()!)
                    : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }

            info.SetValue(o, value);
        }
    }
}
