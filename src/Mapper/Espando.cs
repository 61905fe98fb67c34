using System.Collections;
using System.Dynamic;


namespace Think.Edifact.Parser.Mapper;

/// <summary>
/// Dynamic object whose members are the entries of its dictionary; the dictionary is implemented
/// explicitly, so an entry named like one of its members (Count, Keys) stays readable
/// </summary>
internal class Espando : DynamicObject, IDictionary<string, object?>
{
    private readonly IDictionary<string, object?> _values = new Dictionary<string, object?>();

    public override bool TryGetMember(GetMemberBinder binder, out object? result) => _values.TryGetValue(binder.Name, out result);

    public override bool TrySetMember(SetMemberBinder binder, object? value)
    {
        _values[binder.Name] = value;
        return true;
    }

    public override IEnumerable<string> GetDynamicMemberNames() => _values.Keys;

    object? IDictionary<string, object?>.this[string key] { get => _values[key]; set => _values[key] = value; }
    ICollection<string> IDictionary<string, object?>.Keys => _values.Keys;
    ICollection<object?> IDictionary<string, object?>.Values => _values.Values;
    int ICollection<KeyValuePair<string, object?>>.Count => _values.Count;
    bool ICollection<KeyValuePair<string, object?>>.IsReadOnly => false;
    void IDictionary<string, object?>.Add(string key, object? value) => _values.Add(key, value);
    void ICollection<KeyValuePair<string, object?>>.Add(KeyValuePair<string, object?> item) => _values.Add(item);
    void ICollection<KeyValuePair<string, object?>>.Clear() => _values.Clear();
    bool ICollection<KeyValuePair<string, object?>>.Contains(KeyValuePair<string, object?> item) => _values.Contains(item);
    bool IDictionary<string, object?>.ContainsKey(string key) => _values.ContainsKey(key);
    void ICollection<KeyValuePair<string, object?>>.CopyTo(KeyValuePair<string, object?>[] array, int index) => _values.CopyTo(array, index);
    bool IDictionary<string, object?>.Remove(string key) => _values.Remove(key);
    bool ICollection<KeyValuePair<string, object?>>.Remove(KeyValuePair<string, object?> item) => _values.Remove(item);
    bool IDictionary<string, object?>.TryGetValue(string key, out object? value) => _values.TryGetValue(key, out value);
    IEnumerator<KeyValuePair<string, object?>> IEnumerable<KeyValuePair<string, object?>>.GetEnumerator() => _values.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => _values.GetEnumerator();
}
