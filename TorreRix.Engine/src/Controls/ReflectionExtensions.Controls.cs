using System;
using System.Reflection;

namespace TorreRix.Engine
{
    public static partial class ReflectionExtensions
    {
        /// <summary>
        /// Checks the property for the exact attribute type only, as HasAttribute on a type does.
        /// </summary>
        internal static bool HasAttribute<T>(this PropertyInfo property) where T : Attribute
        {
            var attributeType = typeof(T);
            foreach (var attribute in property.CustomAttributes)
            {
                if (attribute.AttributeType == attributeType)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
