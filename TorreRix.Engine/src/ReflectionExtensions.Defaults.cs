using System;
using System.Collections.Concurrent;
using System.Reflection;
using TorreRix.Engine.Core.Attributes;

namespace TorreRix.Engine
{
    public static partial class ReflectionExtensions
    {
        /// <summary>
        /// The zero value of a value type (null for a reference type).
        /// </summary>
        internal static object GetDefault(this Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// The method that makes a new instance of type with its parameterless constructor (bound
        /// once by FastCreateInstance).
        /// </summary>
        internal static MethodInfo GetGenericConstructorMethodInfo(this Type type)
        {
            return typeof(ReflectionExtensions).GetMethod(nameof(CreateNew), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(type);
        }

        private static T CreateNew<T>() where T : new() => new T();
    }

    public partial class CloneableFrame
    {
        private static readonly ConcurrentDictionary<ElementMetierEnum, WorkflowSharpTypeAttribute> SharpTypeAttributes = new ConcurrentDictionary<ElementMetierEnum, WorkflowSharpTypeAttribute>();

        /// <summary>
        /// The type an element declares (WorkflowSharpType on its enum member), or null.
        /// </summary>
        private static WorkflowSharpTypeAttribute GetSharpTypeAttribute(ElementMetierEnum metier)
        {
            return SharpTypeAttributes.GetOrAdd(metier, m =>
            {
                var field = typeof(ElementMetierEnum).GetField(m.ToString(), BindingFlags.Public | BindingFlags.Static);
                return field == null ? null : field.GetCustomAttribute<WorkflowSharpTypeAttribute>();
            });
        }
    }
}

namespace TorreRix.Engine
{
    public static partial class ReflectionExtensions
    {
        /// <summary>
        /// The value of an enum member (a field of the enum type).
        /// </summary>
        internal static T GetEnumValue<T>(MemberInfo member)
        {
            return (T)((FieldInfo)member).GetValue(null);
        }
    }
}
