/*
 * Reflection helpers written as C# extension blocks: one tests whether a type is a constructed
 * generic implementing IEnumerable<>, and the other lists an assembly's types that implement a
 * given interface.
 */
using System.Reflection;
using System.Runtime.CompilerServices;


namespace Think.Edifact.Parser;

internal static class InternalExtensions
{
    extension(Type type)
    {
        public bool IsGenericEnumerable()
        {
            return type.IsGenericType && type.GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
        }
    }

    extension(Assembly assembly)
    {
        public IEnumerable<Type> GetTypesImplementingInterface(Type requestedInterface)
        {
            return assembly
                .GetTypes()
                .Where(t => t.GetInterfaces().Contains(requestedInterface));
        }
    }
}
