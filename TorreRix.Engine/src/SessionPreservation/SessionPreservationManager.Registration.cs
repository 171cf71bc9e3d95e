using System;
using System.Collections.Generic;
using System.Reflection;
using TorreRix.Engine.Core.Attributes.SessionPreservation;

namespace TorreRix.Engine.SessionPreservation
{
    public sealed partial class SessionPreservationManager
    {
        /// <summary>
        /// Lists the session properties of a type: its readable and writable properties that carry
        /// a SessionProperty attribute and no SessionIgnore. Each gets the category of its
        /// attribute's CategoryKey once Categorize has run.
        /// </summary>
        internal static void RegisterType(Type type)
        {
            var properties = new List<PropertyCategory>();
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length != 0)
                    continue;
                if (property.GetCustomAttribute<SessionIgnoreAttribute>() != null)
                    continue;
                var attribute = property.GetCustomAttribute<SessionPropertyAttribute>();
                if (attribute == null)
                    continue;
                var category = new PropertyCategory(property, attribute);
                int value;
                if (Categories.TryGetValue(attribute.CategoryKey, out value))
                    category.SetCategory(value);
                properties.Add(category);
            }

            TypeDataMap[type.TypeHandle] = properties;
        }

        private sealed partial class PropertyCategory
        {
            internal PropertyCategory(PropertyInfo property, SessionPropertyAttribute attribute)
            {
                this.property = property;
                this.attribute = attribute;
            }

            internal PropertyInfo GetProperty() => property;

            internal SessionPropertyAttribute GetAttribute() => attribute;

            /// <summary>
            /// The category, or null while the property has none.
            /// </summary>
            internal int? GetCategory() => isCategorized ? category : null;

            internal void SetCategory(int value)
            {
                category = value;
                isCategorized = true;
            }
        }
    }
}
