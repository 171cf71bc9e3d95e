/*
 * Provides reflection helpers backed by process-wide concurrent caches keyed by RuntimeTypeHandle,
 * so each type's properties, fields, members, name-to-property map, attributes and creation
 * delegate are reflected once and then reused. Object creation, nested-property initialisation,
 * property-path resolution and the clone and copy helpers all read from these caches, and
 * PrimeReflectionCaches can fill most of them ahead of use. A second group converts values to and
 * from strings for a fixed list of primitive, nullable and Flow types, falling back to a
 * caller-supplied delegate or throwing NotSupportedException. The remaining methods classify
 * exceptions, most of them by walking the InnerException chain, with GetHttpException turning an
 * HttpClientException or WebException into an HttpExceptionDetail that carries the headers.
 */
namespace TorreRix.Engine
{
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.API;
    using TorreRix.Engine.API;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Tools;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Threading;

    public static partial class ReflectionExtensions
    {
        /// <summary>
        /// Maps a type handle to a Func&lt;object&gt; that creates an instance of that type; filled
        /// lazily by FastCreateInstance and shared by all threads.
        /// </summary>
        private static readonly ConcurrentDictionary<RuntimeTypeHandle, Delegate> CachedActivators =
            new ConcurrentDictionary<RuntimeTypeHandle, Delegate>();

        /// <summary>
        /// Maps a type handle to its resolved Type. Both ResolveRuntimeType and GetRuntimeType
        /// write here and store the same Type for a given handle, so either may populate an entry
        /// first.
        /// </summary>
        private static readonly ConcurrentDictionary<RuntimeTypeHandle, Type> CachedExtendedGenericTypes =
            new ConcurrentDictionary<RuntimeTypeHandle, Type>();

        /// <summary>
        /// Public members of a type as returned by GetMembers(), one array per handle, searched by
        /// FindMember.
        /// </summary>
        private static readonly ConcurrentDictionary<RuntimeTypeHandle, MemberInfo[]> CachedMembers =
            new ConcurrentDictionary<RuntimeTypeHandle, MemberInfo[]>();

        /// <summary>
        /// Instance properties of any visibility, one array per type; the source for GetPropertyMap
        /// and for the copy helpers.
        /// </summary>
        private static readonly ConcurrentDictionary<RuntimeTypeHandle, PropertyInfo[]> CachedProperties =
            new ConcurrentDictionary<RuntimeTypeHandle, PropertyInfo[]>();

        /// <summary>
        /// Name-to-PropertyInfo maps built from CachedProperties with the default case-sensitive
        /// string comparer; GetPropertyByName only reads a map after GetOrAdd has stored it.
        /// </summary>
        private static readonly ConcurrentDictionary<RuntimeTypeHandle, Dictionary<string, PropertyInfo>>
            CachedPropertyInfo = new ConcurrentDictionary<RuntimeTypeHandle, Dictionary<string, PropertyInfo>>();

        /// <summary>
        /// Instance fields of any visibility, one array per type; static fields are not included.
        /// </summary>
        private static readonly ConcurrentDictionary<RuntimeTypeHandle, FieldInfo[]> CachedFields =
            new ConcurrentDictionary<RuntimeTypeHandle, FieldInfo[]>();

        /// <summary>
        /// Attribute arrays keyed by a string: the declaring type's assembly-qualified name plus
        /// "." and the member name for members, the bare assembly-qualified name for types, so
        /// members and types share one dictionary.
        /// </summary>
        private static readonly ConcurrentDictionary<string, object[]> CachedCustomAttributes =
            new ConcurrentDictionary<string, object[]>();

        /// <summary>
        /// Kept static so the Split in ResolvePropertyPath does not allocate a new separator array
        /// on each call.
        /// </summary>
        private static readonly char[] DotChars = { '.' };

        internal static readonly Type StringArrayType = typeof(string[]);

        /// <summary>
        /// Creates and discards one instance so that the activator for the type is built and cached
        /// before the first real request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static void PrewarmInstance(Type type) => _ = type.FastCreateInstance();

        /// <summary>
        /// Resolves the handle through the cached Type map, then uses the same activator cache as
        /// the Type overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static object FastCreateInstance(this RuntimeTypeHandle typeHandle) =>
            typeHandle.ResolveRuntimeType().FastCreateInstance();

        /// <summary>
        /// The activator is built once per handle from the method returned by
        /// GetGenericConstructorMethodInfo, which must match Func&lt;object&gt; or CreateDelegate
        /// throws. Each call goes through DynamicInvoke, so an exception thrown inside arrives
        /// wrapped in TargetInvocationException. Under contention GetOrAdd may build the delegate
        /// more than once but keeps only one.
        /// </summary>
        public static object FastCreateInstance(this Type type) =>
            CachedActivators
                .GetOrAdd(type.GetTypeHandle(), x => (Func<object>)Delegate.CreateDelegate(typeof(Func<object>), null,
                    type.GetGenericConstructorMethodInfo())).DynamicInvoke();

        /// <summary>
        /// Returns default(T): null for a reference type, the zero value for a value type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static T NewObjInst<T>() => default(T);

        /// <summary>
        /// Handle of the Type itself; the generic overload below instead takes the handle of an
        /// object's runtime type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static RuntimeTypeHandle GetTypeHandle(this Type type) => type.TypeHandle;

        /// <summary>
        /// Type.GetTypeHandle reads the object's runtime type, so a Derived held in a Base variable
        /// yields Derived's handle, not typeof(T)'s; a null value throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static RuntimeTypeHandle GetTypeHandle<T>(this T value) => Type.GetTypeHandle(value);

        /// <summary>
        /// Type.GetTypeFromHandle runs only on the first request for a handle; later calls read the
        /// cached Type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static Type ResolveRuntimeType(this RuntimeTypeHandle runtimeTypeHandle) =>
            CachedExtendedGenericTypes.GetOrAdd(runtimeTypeHandle, Type.GetTypeFromHandle);

        /// <summary>
        /// Forwards instance, path and context unchanged to DelimiterTables.ResolvePath and returns
        /// what it resolves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static object ParseBinding(
            this object instance, string path, WorkflowContext workflowContext) =>
            DelimiterTables.ResolvePath(instance, path, workflowContext);

        /// <summary>
        /// Returns null for a null value instead of throwing; otherwise caches value.GetType()
        /// under the runtime type's handle, the same pairing ResolveRuntimeType stores.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static Type GetRuntimeType<T>(this T value) =>
            value == null ? null : CachedExtendedGenericTypes.GetOrAdd(
                GetTypeHandle<T>(value), x => value.GetType());

        #region InitializeNestedProperties

        /// <summary>
        /// Creates instances for the writable reference-type properties of an object that are null.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="value">The object.</param>
        internal static void InitializeNestedProperties<T>(this T value)
        {
            // A null root is rejected up front; nested calls never receive null, because a missing
            // value is created before recursing.
            if (value == null) throw new ArgumentNullException(nameof(value));

            PropertyInfo propertyInfo = null;
            object fieldValue = null;

            // Properties come from the object's runtime type and include non-public ones, so
            // properties with private setters are filled as well.
            foreach (var property in GetTypeHandle<T>(value).GetCachedProperties())
            {
                propertyInfo = property;

                // Read-only properties are skipped even when null, since there is no setter to
                // store a created instance.
                if (!propertyInfo.CanWrite) continue;

                // Only constructible reference types qualify: arrays, value types, strings and
                // open generic definitions are left alone. Example: an int or string[] property is
                // skipped, while a null List<string> property is passed to FastCreateInstance.
                if (!propertyInfo.PropertyType.IsArray
                    && !propertyInfo.PropertyType.IsValueType
                    && !propertyInfo.PropertyType.IsGenericTypeDefinition
                    && propertyInfo.PropertyType != typeof(string))
                {
                    // An existing value is kept; only a null one is replaced.
                    fieldValue = propertyInfo.GetValue(value, null);
                    if (fieldValue is null)
                    {
                        // The declared property type is created, never a subtype.
                        fieldValue = propertyInfo.PropertyType
                            .FastCreateInstance();
                        propertyInfo.SetValue(value, fieldValue, null);
                    }

                    // Closed generic types such as List<string> get an instance but are not
                    // walked; every other non-null value, whether just created or already present,
                    // is initialised recursively.
                    if (!propertyInfo.PropertyType.IsGenericType)
                    {
                        fieldValue.InitializeNestedProperties();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Only fields and properties are readable this way; for a method, event or any other
        /// member the MemberType name, e.g. "Method", becomes the NotSupportedException message.
        /// </summary>
        public static object GetValue(this MemberInfo memberInfo, object instance)
        {
            switch (memberInfo.MemberType)
            {
                case MemberTypes.Field:
                    return ((FieldInfo)memberInfo).GetValue(instance);
                case MemberTypes.Property:
                    // Null index arguments make an indexer property throw here instead of being
                    // read.
                    return ((PropertyInfo)memberInfo).GetValue(instance, null);
            }
            throw new NotSupportedException(memberInfo.MemberType.ToString());
        }

        /// <summary>
        /// Parses with no workflow context and no custom parser, so only the built-in types handled
        /// by ParseValueAs can be set this way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static void SetPropertyFromString(
            this PropertyInfo property, object instance, string value) =>
            property.SetPropertyFromParsed(instance, value, null);

        #region Casting

        #region Instance Extensions

        /// <summary>
        /// Fallback formatter for types that ConvertToString has no built-in branch for.
        /// </summary>
        internal delegate string ValueFormatter(object value);

        /// <summary>
        /// Passes the static type T, not the runtime type: FormatAsString&lt;object&gt;(5) gets
        /// valueType object, matches no branch, and goes to the formatter or throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static string FormatAsString<T>(this T value, ValueFormatter valueToStringDelegate) =>
            value.ConvertToString(typeof(T), valueToStringDelegate);

        /// <summary>
        /// Chooses a conversion from valueType, checked in a fixed order, then unboxes value to
        /// that type; valueType must match the value's real type or the unboxing cast throws
        /// InvalidCastException.
        /// </summary>
        internal static string ConvertToString<T>(
            this T value, Type valueType, ValueFormatter valueToStringDelegate)
        {
            // A null value yields null whatever valueType says, before any cast is attempted.
            if (value is null)
            {
                return null;
            }
            if (valueType == typeof(string))
                return value as string;

            // Booleans go through the explicit FlowBoolean conversion, so their text follows that
            // type's format.
            if (valueType == typeof(bool))
                return (string)(FlowBoolean)(bool)(object)value;

            if (valueType == typeof(bool?))
                return (string)(FlowBoolean)(bool?)(object)value;

            // uint, int and int? use ToString() with no culture argument, so the current culture
            // applies.
            if (valueType == typeof(uint))
                return value.ToString();

            if (valueType == typeof(int))
                return value.ToString();

            if (valueType == typeof(int?))
                return value.ToString();

            // Enums print through Enum.ToString, which gives the member name when one matches.
            if (valueType.IsEnum)
                return value.ToString();

            // decimal, float and double, nullable or not, are formatted through the explicit
            // FlowNumeric conversion.
            if (valueType == typeof(decimal))
                return (string)(FlowNumeric)(decimal)(object)value;

            if (valueType == typeof(decimal?))
                return (string)(FlowNumeric)(decimal?)(object)value;

            if (valueType == typeof(float))
                return (string)(FlowNumeric)(float)(object)value;

            if (valueType == typeof(float?))
                return (string)(FlowNumeric)(float?)(object)value;

            if (valueType == typeof(double))
                return (string)(FlowNumeric)(double)(object)value;

            if (valueType == typeof(double?))
                return (string)(FlowNumeric)(double?)(object)value;

            // Values that are already a Flow type convert directly.
            if (valueType == typeof(FlowNumeric))
                return (string)(FlowNumeric)(object)value;

            if (valueType == typeof(FlowBoolean))
                return (string)(FlowBoolean)(object)value;

            // Reached only for types outside the list above.
            if (valueToStringDelegate != null)
            {
                return valueToStringDelegate(value);
            }

            // With no formatter an unsupported type throws, with its short Name in the message.
            throw new NotSupportedException(string.Format(
                CultureInfo.InvariantCulture, ExLocalization.CorporateCultureInfo.STRINGTYPENOTSUPPORTED, valueType.Name));
        }

        #endregion

        #region Class Extensions

        /// <summary>
        /// Fallback parser used by ParseValueAs for types with no built-in branch; it receives the
        /// target type, the text and the context.
        /// </summary>
        internal delegate object CustomValueParser(Type type, string value, WorkflowContext learningSession);

        /// <summary>
        /// Parses to a type string value.
        /// </summary>
        /// <param name="type">The type to cast in.</param>
        /// <param name="value">The string value.</param>
        /// <param name="workflowContext">The workflow context.</param>
        /// <param name="stringValueParserDelegate">A delegate to a method that parses the specified <paramref name="type"/>.</param>
        /// <returns>An object of the specified type <paramref name="type"/>.</returns>
        internal static object ParseValueAs(
            this Type type, string value, WorkflowContext workflowContext, CustomValueParser stringValueParserDelegate)
        {
            // A string target returns the input as is, including null.
            if (type == typeof(string))
                return value;

            if (type == typeof(bool))
                return (bool)(FlowBoolean)value;

            if (type == typeof(bool?))
                return (bool?)(FlowBoolean)value;

            if (type == typeof(uint))
                return value.ToUInt32(workflowContext);

            // Integers written with a point or comma go through ToFlowNumeric and an explicit int
            // cast instead of ToInt32, so text such as "3.0" or "3,0" takes that route; how any
            // fraction is dropped is decided by the cast.
            if (type == typeof(int))
            {
                if (value.ContainsChar('.') || value.ContainsChar(','))
                    return (int)value.ToFlowNumeric(true, workflowContext);

                return value.ToInt32(workflowContext);
            }

            // Same split as for int, with the nullable parse used for text without a separator.
            if (type == typeof(int?))
            {
                if (value.ContainsChar('.') || value.ContainsChar(','))
                    return (int?)value.ToFlowNumeric(true, workflowContext);

                return value.ToNullableInt32(workflowContext);
            }

            // Enums, including flag combinations, are parsed by ParsingTools.ParseEnumFlags.
            if (type.IsEnumType())
                return ParsingTools.ParseEnumFlags(value, type);

            // A string[] target wraps the whole text in a one-element array without splitting, so
            // "a,b" becomes { "a,b" }.
            if (type == typeof(string[]))
                return new[] { value };

            // decimal, float and double targets, nullable or not, all parse through ToFlowNumeric
            // with true as the first argument and an explicit cast.
            if (type == typeof(decimal))
                return (decimal)value.ToFlowNumeric(true, workflowContext);

            if (type == typeof(decimal?))
                return (decimal?)value.ToFlowNumeric(true, workflowContext);

            if (type == typeof(float))
                return (float)value.ToFlowNumeric(true, workflowContext);

            // Casting to float rather than float? gives the same boxed result when a value is
            // present, because a boxed nullable with a value is boxed as its underlying type.
            if (type == typeof(float?))
                return (float)value.ToFlowNumeric(true, workflowContext);

            if (type == typeof(double))
                return (double)value.ToFlowNumeric(true, workflowContext);

            if (type == typeof(double?))
                return (double)value.ToFlowNumeric(true, workflowContext);

            if (type == typeof(FlowNumeric))
                return value.ToFlowNumeric(true, workflowContext);

            // FlowBoolean targets use FromString rather than the explicit string conversion used
            // for bool.
            if (type == typeof(FlowBoolean))
                return FlowBoolean.FromString(value);

            if (stringValueParserDelegate != null)
            {
                return stringValueParserDelegate(type, value, workflowContext);
            }

            // An unsupported type with no parser throws NotSupportedException naming the type.
            throw new NotSupportedException(string.Format(
                CultureInfo.InvariantCulture, ExLocalization.CorporateCultureInfo.STRINGTYPENOTSUPPORTED, type.Name));
        }

        /// <summary>
        /// Parses with no custom parser, so types outside ParseValueAs's list throw; the context is
        /// passed through to the numeric parsers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static void SetPropertyFromParsed(
            this PropertyInfo property, object instance, string value, WorkflowContext workflowContext) =>
            property.SetValue(instance,
                property.PropertyType.ParseValueAs(value, workflowContext, null), null);

        /// <summary>
        /// Resolves the last property of a properties chain and returns the object that owns it.
        /// </summary>
        /// <param name="nameChainParts">(e.g. A.B.C or A.B[].C properties chain).</param>
        internal static object ResolvePropertyPath<T>(
            this T instance, string nameChainParts, out PropertyInfo property)
        {
            // result moves down the chain one owner at a time, starting with the instance itself.
            object result = instance;
            property = null;

            // Splitting on '.' gives one segment per level: "A.B.C" gives A, B and C, and an empty
            // path gives a single empty segment.
            var parts = nameChainParts.Split(DotChars);

            for (int x = 0; x < parts.Length; x++)
            {
                // "[]" markers are dropped, so "B[]" is looked up as property B of the current
                // owner; no element of a collection is selected.
                parts[x] = parts[x].Replace("[]", string.Empty);
                // Each segment is passed through ElementCatalog.ResolvePropertyName for the
                // owner's runtime type before the case-sensitive map lookup.
                property = GetTypeHandle<object>(result)
                    .GetPropertyByName(ElementCatalog.ResolvePropertyName(result.GetType(), parts[x]));

                // An unknown segment at any level throws, quoting the whole path.
                if (property == null)
                {
                    throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, ExLocalization.CorporateCultureInfo.PROPERTYCOULDNOTBEFOUND, nameChainParts));
                }

                // Only segments before the last are read, so result ends as the owner of the final
                // property. Example: for "A.B.C", result becomes instance.A, then instance.A.B,
                // and property is C on that object.
                if (x < parts.Length - 1)
                {
                    result = property.GetValue(result, null);
                    // A null intermediate owner stops the walk with an exception naming the
                    // property and the path.
                    if (result == null)
                    {
                        throw new InvalidOperationException(string.Format(
                            CultureInfo.InvariantCulture, ExLocalization.CorporateCultureInfo.PROPERTYVALUEISNULL,
                            property.Name, nameChainParts));
                    }
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Copies a string property from previous onto actual when the values differ and reports
        /// whether it wrote; the property is looked up on the static type T.
        /// </summary>
        internal static bool CopyStringProperty<T>(
            this T previous, T actual, string propertyName, bool ignoreNull)
        {
            var runtimeTypeHandle = typeof(T).GetTypeHandle();
            var previousid = runtimeTypeHandle.GetPropertyByName(propertyName);
            if (previousid == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, ExLocalization.CorporateCultureInfo.PROPERTYCOULDNOTBEFOUND,
                    propertyName, previous));
            }
            // A value that is not a string reads as null through the as-cast.
            var previousValue = previousid.GetValue(previous, null) as string;

            // With ignoreNull, a source that IsNullOrWhiteSpace reports leaves actual untouched;
            // without it, such a value is copied over.
            if (previousValue.IsNullOrWhiteSpace() && ignoreNull)
            {
                return false;
            }

            var actualValue = previousid.GetValue(actual, null) as string;

            // Comparison is ordinal, so "Ab" and "ab" differ and trigger a write; equal values
            // return false without setting anything.
            if (string.Equals(previousValue, actualValue, StringComparison.Ordinal))
            {
                return false;
            }

            // Example: previous "x" and actual "y" leave actual at "x" and return true.
            previousid.SetValue(actual, previousValue, null);
            return true;
        }

        /// <summary>
        /// Same pattern as CopyStringProperty for numeric properties, comparing through
        /// FlowNumeric.FromObject.
        /// </summary>
        internal static bool CopyNumericProperty<T>(
            this T previous, T actual, string propertyName, bool ignoreNull)
        {
            var runtimeTypeHandle = typeof(T).GetTypeHandle();
            var previousid = runtimeTypeHandle.GetPropertyByName(propertyName);
            if (previousid == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, ExLocalization.CorporateCultureInfo.PROPERTYCOULDNOTBEFOUND,
                    propertyName, previous));
            }

            var previousValue = previousid.GetValue(previous, null);
            // Both sides are compared as FlowNumeric, so the equality rule is that type's, not the
            // property type's.
            var previousValueEx = FlowNumeric.FromObject(previousValue);

            if (previousValueEx == null && ignoreNull)
            {
                return false;
            }

            var actualValue = FlowNumeric.FromObject(previousid.GetValue(actual, null));
            if (previousValueEx == actualValue)
            {
                return false;
            }

            // The raw source value is written, not the FlowNumeric, so the property keeps its own
            // type.
            previousid.SetValue(actual, previousValue, null);
            return true;
        }

        /// <summary>
        /// Same pattern as CopyStringProperty for boolean properties, comparing through
        /// FlowBoolean.FromObject.
        /// </summary>
        internal static bool CopyBooleanProperty<T>(
            this T previous, T actual, string propertyName, bool ignoreNull)
        {
            var runtimeTypeHandle = typeof(T).GetTypeHandle();
            var previousInfo = runtimeTypeHandle.GetPropertyByName(propertyName);
            if (previousInfo == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, ExLocalization.CorporateCultureInfo.PROPERTYCOULDNOTBEFOUND,
                    propertyName, previous));
            }

            var previousValue = previousInfo.GetValue(previous, null);
            var previousValueEx = FlowBoolean.FromObject(previousValue);
            // The result of FlowBoolean's == operator is cast explicitly to bool before it is used
            // in a condition.
            if ((bool)(previousValueEx == null) && ignoreNull)
            {
                return false;
            }

            var actualValue = FlowBoolean.FromObject(previousInfo.GetValue(actual, null));
            if ((bool)(previousValueEx == actualValue))
            {
                return false;
            }

            // Writes the raw source value, as the numeric variant does.
            previousInfo.SetValue(actual, previousValue, null);
            return true;
        }

        #endregion

        #region GetFieldWithCache - RuntimeTypeHandle extension.

        /// <summary>
        /// Gets a FieldInfo*Cached* - Better perfs than .NET reflections, since all informations are reflected
        /// from the type and cached, minus the need to use the BindingFlags parameter on the initial get that
        /// is actually super long all the times.
        /// </summary>
        /// <param name="runtimeTypeHandle">The Runtime type handle of the type on which to get a FieldInfo*Cached*.</param>
        /// <param name="name">The name of the member field.</param>
        /// <returns>A FieldInfo*Cached*, or null.</returns>
        public static FieldInfo GetFieldWithCache(this RuntimeTypeHandle runtimeTypeHandle, string name) =>
            runtimeTypeHandle.GetCachedFields().FirstOrDefault(m => m.Name == name);

        #endregion

        #region FindMember - RuntimeTypeHandle extension.

        /// <summary>
        /// Gets a MemberInfo*Cached* - Better perfs than .NET reflections, since all informations are reflected
        /// from the type and cached, minus the need to use the BindingFlags parameter on the initial get that
        /// is actually super long all the times.
        /// </summary>
        /// <param name="runtimeTypeHandle">The Runtime type handle of the type on which to get a MemberInfo*Cached*.</param>
        /// <param name="name">The name of the member field.</param>
        /// <returns>A MemberInfo*Cached*, or null.</returns>
        internal static MemberInfo FindMember(this RuntimeTypeHandle runtimeTypeHandle, string name) =>
            runtimeTypeHandle.GetCachedMembers().FirstOrDefault(m => m.Name == name);

        #endregion

        #region GetPropertyByName - RuntimeTypeHandle extension.

        /// <summary>
        /// Gets a PropertyInfo*Cached* - Better perfs than .NET reflections, since all informations are reflected
        /// from the type and cached, minus the need to use the BindingFlags parameter on the initial get that
        /// is actually super long all the times.
        /// </summary>
        /// <param name="runtimeTypeHandle">The Runtime type handle of the type on which to get a PropertyInfo*Cached*.</param>
        /// <param name="name">The name of the member property.</param>
        /// <returns>A PropertyInfo*Cached*, or null.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static PropertyInfo GetPropertyByName(
            this RuntimeTypeHandle runtimeTypeHandle, string name) =>
            runtimeTypeHandle.GetPropertyMap()
                .TryGetValue(name, out var pi) ? pi: null;

        #endregion

        /// <summary>
        /// Determines if a type is an enumerated type
        /// </summary>
        /// <param name="t">The type to check</param>
        /// <returns><c>True</c> if the type is an enumerated type, <c>False</c> otherwise</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static bool IsEnumType(this Type t) => t.IsEnum;

        /// <summary>
        /// Instance fields of any visibility; private fields declared on base classes are not
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static FieldInfo[] GetAllFields(this Type t) =>
            t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

        /// <summary>
        /// GetMembers() without flags returns only public members, instance and static, unlike the
        /// field and property helpers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static MemberInfo[] GetAllMembers(this Type t) => t.GetMembers();

        /// <summary>
        /// true asks for inherited attributes as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static object[] GetCustomAttributesOf(this MemberInfo mi) =>
            mi.GetCustomAttributes(true);

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static object[] GetTypeAttributes(this Type type) => type.GetCustomAttributes(true);

        internal static Type[] GetGenericArgumentTypes(this Type type) => type.GenericTypeArguments;

        /// <summary>
        /// Matches the exact attribute type through CustomAttributes; a subclass of T does not
        /// count.
        /// </summary>
        internal static bool HasAttribute<T>(this Type type) where T : Attribute
        {
            if (type.CustomAttributes == null)
            {
                return false;
            }

            var attributeType = typeof(T);
            foreach (var member in type.CustomAttributes)
            {
                if (member.AttributeType == attributeType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Throws on null instead of returning false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static bool IsNestedType(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            return type.IsNested;
        }

        /// <summary>
        /// Non-public constructors count too, so a type whose only parameterless constructor is
        /// private returns true.
        /// </summary>
        internal static bool HasParameterlessConstructor(this Type type) =>
            type.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, new Type[0], null) != null;

        /// <summary>
        /// Throws on null; returns instance properties of any visibility, indexers included.
        /// </summary>
        internal static PropertyInfo[] GetAllProperties(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            return type.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        /// <summary>
        /// Decides from the first accessor returned, getter or setter, non-public ones included.
        /// </summary>
        internal static bool IsStaticProperty(this PropertyInfo propertyInfo) =>
            propertyInfo.GetAccessors(true).SafeFirstItem().IsStatic;

        /// <summary>
        /// Matches by the interface's simple Name only, so an interface of the same name in another
        /// namespace also matches; for a generic T the name carries the arity, e.g. "IList`1".
        /// </summary>
        internal static bool ImplementsInterface<T>(this Type type) => type.GetInterface(typeof(T).Name) != null;

        /// <summary>
        /// Gets the specified attribute from the specified property.
        /// </summary>
        /// <typeparam name="T">The attribute type.</typeparam>
        /// <param name="memberInfo">The member info from which to inspect attributes.</param>
        /// <returns>An attribute of the specified type <paramref name="memberInfo"/>.</returns>
        internal static T GetAttribute<T>(this MemberInfo memberInfo)
        {
            // Returns the first cached attribute assignable to T, in the order GetCustomAttributes
            // gave them, or default(T) when none is.
            foreach (var attribute in memberInfo.GetCachedAttributes())
            {
                if (attribute is T attr)
                {
                    return attr;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Gets the attributes from the specified member info.
        /// </summary>
        /// <param name="memberInfo">The member info from which to extract the attributes.</param>
        /// <returns>An enumerable of attributes.</returns>
        internal static IEnumerable<object> GetCachedAttributes(this MemberInfo memberInfo)
        {
            if (memberInfo == null)
            {
                throw new ArgumentNullException(nameof(memberInfo));
            }

            // A member without a declaring type has no identity to key on, so its attributes are
            // read on every call without caching.
            if (memberInfo.DeclaringType == null)
            {
                return memberInfo.GetCustomAttributesOf();
            }

            // Key is the declaring type's assembly-qualified name plus "." and the member name,
            // the same form as described for CachedCustomAttributes.
            string identity = string.Format(
                CultureInfo.InvariantCulture,
                "{0}.{1}",
                memberInfo.DeclaringType.AssemblyQualifiedName,
                memberInfo.Name);

            return CachedCustomAttributes.GetOrAdd(identity, item => memberInfo.GetCustomAttributesOf());
        }

        /// <summary>
        /// Fills the property, field, type-attribute and member caches for a type; the
        /// name-to-property map is not built here and is still made on the first GetPropertyByName.
        /// </summary>
        internal static void PrimeReflectionCaches(this Type type)
        {
            type.GetTypeHandle().GetCachedProperties();
            type.GetTypeHandle().GetCachedFields();
            type.GetCachedTypeAttributes();
            type.GetTypeHandle().GetCachedMembers();
        }

        /// <summary>
        /// Gets the attributes from the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>An enumerable of attributes.</returns>
        internal static IEnumerable<object> GetCachedTypeAttributes(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // AssemblyQualifiedName is null for generic type parameters and for types containing
            // them, so those are read uncached.
            if (type.AssemblyQualifiedName == null)
            {
                return type.GetTypeAttributes();
            }

            return CachedCustomAttributes.GetOrAdd(type.AssemblyQualifiedName, item => type.GetTypeAttributes());
        }

        internal static IEnumerable<MemberInfo> GetCachedMembers(this RuntimeTypeHandle runtimeTypeHandle) =>
            CachedMembers.GetOrAdd(runtimeTypeHandle,
                type => type.ResolveRuntimeType().GetAllMembers());

        internal static IEnumerable<PropertyInfo> GetCachedProperties(this RuntimeTypeHandle type) =>
            CachedProperties.GetOrAdd(type,
                t => t.ResolveRuntimeType().GetAllProperties());

        /// <summary>
        /// Built from the cached property array; ToDictionary throws ArgumentException if two
        /// properties share a name.
        /// </summary>
        internal static IDictionary<string, PropertyInfo> GetPropertyMap(this RuntimeTypeHandle type) =>
            CachedPropertyInfo.GetOrAdd(type,
                t => t.GetCachedProperties().ToDictionary(x => x.Name, x => x));

        /// <summary>
        /// Counts bool?, while IsNumericType below counts no nullable type.
        /// </summary>
        internal static bool IsBooleanType(this Type type) =>
            type == typeof(FlowBoolean) || type == typeof(bool) || type == typeof(bool?);

        /// <summary>
        /// Nullable numeric types, and unsigned types other than byte, are not counted.
        /// </summary>
        internal static bool IsNumericType(this Type type) =>
            type == typeof(FlowNumeric)
            || type == typeof(decimal)
            || type == typeof(double)
            || type == typeof(float)
            || type == typeof(int)
            || type == typeof(long)
            || type == typeof(short)
            || type == typeof(byte);

        internal static IEnumerable<FieldInfo> GetCachedFields(this RuntimeTypeHandle type) =>
            CachedFields.GetOrAdd(type,
                t => t.ResolveRuntimeType().GetAllFields());

        /// <summary>
        /// Each clone attempt runs inside MiscTools.RetryHelper; a null original gives default(T).
        /// </summary>
        internal static T CloneWithRetry<T>(this T original, WorkflowContext learningSession)
        {
            return MiscTools.RetryHelper<T>(delegate
                {
                    if (original == null)
                    {
                        return default(T);
                    }
                    // The runtime type is cloned, so a Derived passed as Base comes back as a
                    // Derived.
                    var restoredort = original.GetRuntimeType();
                    // Needs an activator for that runtime type through the cache.
                    var clone = (T)FastCreateInstance(restoredort);
                    // Copies readable-and-writable properties first, then public instance fields;
                    // both copies are shallow, so reference-typed values are shared with the
                    // original, and a member that fails is logged and skipped rather than aborting
                    // the clone.
                    original.CopyPropertiesSafely(restoredort.GetTypeHandle(), clone, learningSession);
                    original.CopyPublicFields(restoredort.GetTypeHandle(), clone, learningSession);
                    return clone;
                }
            );
        }

        /// <summary>
        /// Copies each public instance field's value from original to complexObjectRef, returning
        /// silently when either is null.
        /// </summary>
        internal static void CopyPublicFields<T>(
            this T original, RuntimeTypeHandle type, T complexObjectRef, WorkflowContext learningSession)
        {
            if (original == null)
            {
                return;
            }
            if (complexObjectRef == null)
            {
                return;
            }

            // Declared outside the try so the catch can name the failing field.
            FieldInfo sourceProperty = null;
            foreach (var property in type.GetCachedFields())
            {
                sourceProperty = property;

                try
                {
                    // Only public, non-static fields are copied; private and protected fields from
                    // the cache are skipped.
                    if (sourceProperty.IsPublic && !sourceProperty.IsStatic)
                    {
                        sourceProperty.SetValue(complexObjectRef, sourceProperty.GetValue(original));
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one field is logged with the type and field name, and the loop
                    // moves on to the next field.
                    LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture,
                        "Unable to copy value of {0}.{1}",
                        type.ResolveRuntimeType().AssemblyQualifiedName,
                        sourceProperty.Name),
                        ex,
                        true,
                        learningSession);
                }
            }
        }

        /// <summary>
        /// Like CopyPropertiesSafely but with the target typed object; the properties of type are
        /// set on it, so when it is not an instance of that type each SetValue throws and is
        /// logged.
        /// </summary>
        internal static void CopyReadableProperties<T>(
            this T original, RuntimeTypeHandle type, object instanceVal, WorkflowContext learningSession)
        {
            if (original == null)
            {
                return;
            }

            if (instanceVal == null)
            {
                return;
            }

            PropertyInfo sourceProperty = null;
            foreach (var property in type.GetCachedProperties())
            {
                sourceProperty = property;
                try
                {
                    // Read-only and write-only properties are skipped; indexers pass this check
                    // but fail on the null index arguments and are logged.
                    if (sourceProperty.CanRead && sourceProperty.CanWrite)
                    {
                        sourceProperty.SetValue(instanceVal, sourceProperty.GetValue(original, null), null);
                    }
                }
                catch (Exception ex)
                {
                    LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture,
                        "Unable to copy value of {0}.{1}",
                        type.ResolveRuntimeType().AssemblyQualifiedName,
                        sourceProperty.Name),
                        ex,
                        true,
                        learningSession);
                }
            }
        }

        /// <summary>
        /// Copies every readable and writable property of type from original to instanceVal, doing
        /// nothing when either is null.
        /// </summary>
        internal static void CopyPropertiesSafely<T>(
            this T original, RuntimeTypeHandle type, T instanceVal, WorkflowContext learningSession)
        {
            if (original == null)
            {
                return;
            }

            if (instanceVal == null)
            {
                return;
            }

            PropertyInfo sourceProperty = null;
            foreach (var property in type.GetCachedProperties())
            {
                sourceProperty = property;
                try
                {
                    if (sourceProperty.CanRead && sourceProperty.CanWrite)
                    {
                        sourceProperty.SetValue(instanceVal, sourceProperty.GetValue(original, null), null);
                    }
                }
                catch (Exception ex)
                {
                    // A failing property does not stop the loop; it is logged and skipped.
                    LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture,
                        "Unable to copy value of {0}.{1}",
                        type.ResolveRuntimeType().AssemblyQualifiedName,
                        sourceProperty.Name),
                        ex,
                        true,
                        learningSession);
                }
            }
        }

        /// <summary>
        /// Uses typeof(T), not the runtime type, so properties that exist only on a subclass are
        /// not copied when T is a base type.
        /// </summary>
        internal static void CopyAllProperties<T>(
            this T source, T target, WorkflowContext learningSession) =>
            source.CopyPropertiesSafely(typeof(T).GetTypeHandle(), target, learningSession);

        /// <summary>
        /// Deep copy by a JSON round trip through JsonTools, retried by MiscTools.RetryHelper; only
        /// what JsonTools serialises survives the copy.
        /// </summary>
        internal static T CloneViaJson<T>(
            this T instance, WorkflowContext learningSession)
            where T : class, new()
        {
            if (instance is null)
            {
                return default(T);
            }
            return MiscTools.RetryHelper<T>(() =>
                JsonTools.Deserialize<T>(JsonTools.Serialize(instance, learningSession), learningSession));
        }

        /// <summary>
        /// Follows only InnerException at each level, so an AggregateException contributes just its
        /// first inner exception to the search.
        /// </summary>
        internal static bool IsAbortException(this Exception ex)
        {
            if (ex is null)
            {
                return false;
            }

            if (ex is ThreadAbortException)
            {
                return true;
            }

            if (ex.InnerException != null)
            {
                return ex.InnerException.IsAbortException();
            }

            return false;
        }

        public static bool IsTaskCanceledException(this Exception ex)
        {
            if (ex is null)
            {
                return false;
            }

            // Matches the exact runtime type name, resolved through the cached GetRuntimeType, so
            // subclasses with other names do not match.
            if (ex.GetRuntimeType().Name == "TaskCanceledException")
            {
                return true;
            }

            if (ex.InnerException != null)
            {
                return IsTaskCanceledException(ex.InnerException);
            }

            return false;
        }

        /// <summary>
        /// Name match as above: a TaskCanceledException, though derived from
        /// OperationCanceledException, returns false here unless an inner exception has this exact
        /// name.
        /// </summary>
        public static bool IsOperationCanceledException(this Exception ex)
        {
            if (ex is null)
            {
                return false;
            }

            if (ex.GetRuntimeType().Name == "OperationCanceledException")
            {
                return true;
            }

            if (ex.InnerException != null)
            {
                return IsOperationCanceledException(ex.InnerException);
            }

            return false;
        }

        public static bool IsHttpClientException(
            this Exception ex, out HttpClientException httpClientException)
        {
            // Reset on entry so the out value is null whenever false is returned.
            httpClientException = null;
            if (ex is null)
            {
                return false;
            }

            // Found by runtime type name, then cast to the HttpClientException type this code
            // references.
            if (ex.GetRuntimeType().Name == "HttpClientException")
            {
                httpClientException = (HttpClientException)ex;
                return true;
            }

            // The recursive call on the inner exception sets the out value itself.
            return ex.InnerException != null && IsHttpClientException(ex.InnerException, out httpClientException);
        }

        /// <summary>
        /// True when the chain holds an HTTP exception with one of these 4xx codes; a WebException
        /// without a response and status ProtocolError counts too, since Convert maps it to
        /// BadRequest.
        /// </summary>
        public static bool IsHttpProtocolException(this Exception ex) =>
            GetHttpException(ex,
                HttpStatusCode.BadRequest,
                HttpStatusCode.Unauthorized,
                HttpStatusCode.PaymentRequired,
                HttpStatusCode.Forbidden,
                HttpStatusCode.NotFound,
                HttpStatusCode.MethodNotAllowed,
                HttpStatusCode.NotAcceptable,
                HttpStatusCode.Conflict,
                HttpStatusCode.Gone,
                HttpStatusCode.PreconditionFailed,
                HttpStatusCode.UnsupportedMediaType,
                HttpStatusCode.RequestedRangeNotSatisfiable,
                HttpStatusCode.ExpectationFailed) != null;

        /// <summary>
        /// With no codes, any HttpClientException or WebException with a response matches; a
        /// WebException without a response matches only when codes are given.
        /// </summary>
        public static bool IsHttpException(this Exception ex, params HttpStatusCode[] httpStatusCodes) =>
            GetHttpException(ex, httpStatusCodes) != null;

        /// <summary>
        /// True only when a matching HTTP exception carries headerKey and its values contain
        /// headerValue according to SafeContains.
        /// </summary>
        public static bool IsHttpExceptionWithSpecificHeaderValue(
            this Exception ex,
            string headerKey,
            string headerValue,
            bool ignoreCase,
            params HttpStatusCode[] httpStatusCodes)
        {
            // Uses the overload with out headers; with no matching exception the method returns
            // false.
            if (ex.IsHttpException(out var headers, httpStatusCodes))
            {
                if (headers.IsCollectionNullOrEmpty())
                {
                    return false;
                }
                if ((bool)headers.SafeContainsKey(headerKey))
                {
                    // headers.Get returns the list of values for the key, and ignoreCase is passed
                    // on to SafeContains.
                    return headers.Get(headerKey).SafeContains(headerValue, ignoreCase);
                }
            }
            return false;
        }

        /// <summary>
        /// Opposite test with its own rule on missing data: once a matching HTTP exception is
        /// found, absent headers or an absent key count as lacking the value and return true; no
        /// matching exception returns false.
        /// </summary>
        public static bool IsHttpExceptionWithoutSpecificHeaderValue(
            this Exception ex,
            string headerKey,
            string headerValue,
            bool ignoreCase,
            params HttpStatusCode[] httpStatusCodes)
        {
            if (ex.IsHttpException(out var headers, httpStatusCodes))
            {
                if (headers.IsCollectionNullOrEmpty())
                {
                    return true;
                }
                if (!(bool)headers.SafeContainsKey(headerKey))
                {
                    return true;
                }
                return !headers.Get(headerKey).SafeContains(headerValue, ignoreCase);
            }
            return false;
        }

        /// <summary>
        /// Maps the two WebException statuses that have an HTTP equivalent, ProtocolError to
        /// BadRequest and Timeout to GatewayTimeout; every other status gives null.
        /// </summary>
        private static HttpStatusCode? Convert(WebExceptionStatus value)
        {
            switch (value)
            {
                case WebExceptionStatus.ProtocolError:
                    return HttpStatusCode.BadRequest;
                case WebExceptionStatus.Timeout:
                    return HttpStatusCode.GatewayTimeout;
            }
            return null;
        }

        /// <summary>
        /// Formats a value as text: null gives an empty string, a JValue is unwrapped, and bool,
        /// DateTime, decimal, double and float get dedicated formats.
        /// </summary>
        internal static string ToInvariantString(this object value)
        {
            var result = string.Empty;
            if (value != null)
            {
                // Recurses on the wrapped value, so a JValue holding null returns an empty string.
                if (value is JValue v)
                {
                    return v.Value.ToInvariantString();
                }
                else if (value is bool)
                {
                    result = (string)(FlowBoolean)(bool)value;
                }
                else if (value is DateTime)
                {
                    // Dates use DateTimeTools.DayMonthPattern with the French culture rather than
                    // the invariant culture.
                    result = ((DateTime)value).ToString(
                        DateTimeTools.DayMonthPattern,
                        EmbeddedLocalization.FrenchCultureInfo);
                }
                else if (value is decimal)
                {
                    result = (string)(FlowNumeric)(decimal)value;
                }
                else if (value is double || value is float)
                {
                    // Both branches of the conditional are typed double, so a float is widened to
                    // double before the FlowNumeric conversion.
                    result = (string)(FlowNumeric)(value is float ? (float)value : (double)value);
                }
                else
                {
                    // The null-coalescing covers ToString overrides that return null.
                    result = value.ToString() ?? string.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first exception in the chain, starting with ex itself, that is T or derives
        /// from it; null when none is.
        /// </summary>
        public static T FindException<T>(this Exception ex)
            where T : Exception
        {
            do
            {
                if (ex is null)
                {
                    return null;
                }

                if (ex is T ex2)
                {
                    return ex2;
                }

                ex = ex.InnerException;
            }
            while (true);
        }

        /// <summary>
        /// Returns the status of the first exception in the chain that yields one, or null.
        /// </summary>
        public static HttpStatusCode? GetHttpStatusCode(this Exception ex)
        {
            do
            {
                if (ex is null)
                {
                    return null;
                }

                if (ex is HttpClientException httpClientException)
                {
                    return httpClientException.StatusCode;
                }

                if (ex is WebException webException)
                {
                    // A response gives its actual status code.
                    if (webException.Response is HttpWebResponse httpWebResponse)
                    {
                        return httpWebResponse.StatusCode;
                    }
                    else
                    {
                        // Without a response the WebException status is mapped; a status Convert
                        // does not know keeps the search going into inner exceptions. Example:
                        // Timeout returns GatewayTimeout, while ConnectFailure moves on.
                        var webStatus = Convert(webException.Status);
                        if (webStatus != null)
                        {
                            return webStatus.Value;
                        }
                    }
                }

                if (ex.InnerException == null)
                {
                    return null;
                }

                ex = ex.InnerException;
            }
            while (true);
        }

        /// <summary>
        /// Returns details for the first HTTP-carrying exception in the chain whose status is in
        /// httpStatusCodes, or whose status is anything when the list is null or empty.
        /// </summary>
        public static HttpExceptionDetail GetHttpException(
            this Exception ex,
            params HttpStatusCode[] httpStatusCodes)
        {
            do
            {
                if (ex is null)
                {
                    return null;
                }

                // An HttpClientException ends the search: a non-matching status returns null
                // without looking at its inner exceptions.
                if (ex is HttpClientException httpClientException)
                {
                    if (httpStatusCodes.IsCollectionNullOrEmpty()
                        || httpStatusCodes.SafeContainsAny(
                            new HttpStatusCode[] { httpClientException.StatusCode }))
                    {
                        // Only this branch sets ResponseContent.
                        return new HttpExceptionDetail
                        {
                            Exception = ex,
                            Headers = httpClientException.Headers,
                            ResponseContent = httpClientException.ResponseContent
                        };
                    }
                    return null;
                }

                if (ex is WebException webException)
                {
                    if (webException.Response is HttpWebResponse httpWebResponse)
                    {
                        // Each header becomes a one-item list holding the collection's value
                        // string for that key.
                        FlowDictionary<string, List<string>> headers = new FlowDictionary<string, List<string>>();
                        foreach (var key in httpWebResponse.Headers.AllKeys)
                        {
                            headers.Set(key, new List<string> { httpWebResponse.Headers[key] });
                        }
                        // A WebException with a response also ends the search, matched or not.
                        if (httpStatusCodes.IsCollectionNullOrEmpty()
                            || httpStatusCodes.SafeContainsAny(new HttpStatusCode[] { httpWebResponse.StatusCode }))
                        {
                            return new HttpExceptionDetail
                            {
                                Exception = ex,
                                Headers = headers
                            };
                        }
                        return null;
                    }
                    // Without a response it can match only through Convert and only when codes
                    // were given; otherwise the walk continues with the inner exception.
                    if (!httpStatusCodes.IsCollectionNullOrEmpty())
                    {
                        var httpStatusCode = Convert(webException.Status);
                        if (httpStatusCode != null
                            && httpStatusCodes.SafeContainsAny(new HttpStatusCode[] { httpStatusCode.Value }))
                        {
                            // No headers exist here, so an empty dictionary is returned instead of
                            // null.
                            return new HttpExceptionDetail
                            {
                                Exception = ex,
                                Headers = new FlowDictionary<string, List<string>>()
                            };
                        }
                    }
                }

                if (ex.InnerException == null)
                {
                    return null;
                }

                ex = ex.InnerException;
            }
            while (true);
        }

        public static bool IsHttpException(
            this Exception ex,
            out FlowDictionary<string, List<string>> headers,
            params HttpStatusCode[] httpStatusCodes)
        {
            HttpExceptionDetail httpExceptionDetail = ex.GetHttpException(httpStatusCodes);
            if (httpExceptionDetail == null)
            {
                // Headers is never null on false, so callers can use it without a check.
                headers = new FlowDictionary<string, List<string>>();
                return false;
            }

            // On true, headers is whatever the detail carries; for an HttpClientException that is
            // its own Headers value.
            headers = httpExceptionDetail.Headers;
            return true;
        }

        /// <summary>
        /// Result of GetHttpException: the matching exception, its headers keyed by name with a
        /// list of values each, and, for an HttpClientException, the response content.
        /// </summary>
        public class HttpExceptionDetail
        {
            private Exception ex;
            private FlowDictionary<string, List<string>> headers;
            private string responseContent;

            public Exception Exception
            {
                get
                {
                    return ex;
                }
                set
                {
                    ex = value;
                }
            }

            public FlowDictionary<string, List<string>> Headers
            {
                get
                {
                    return headers;
                }
                set
                {
                    headers = value;
                }
            }

            public string ResponseContent
            {
                get
                {
                    return responseContent;
                }
                set
                {
                    responseContent = value;
                }
            }
        }

        /// <summary>
        /// Checks ex itself only, not its inner exceptions, and only when it is an IOException.
        /// </summary>
        public static bool IsDiskFullException(this Exception ex)
        {
            const int HR_ERROR_DISK_FULL = 0x27;
            const int HR_ERROR_HANDLE_DISK_FULL = 0x70;

            if (!(ex is IOException ioex))
            {
                return false;
            }

            // Compares the low 16 bits of HResult with the two codes: 0x80070070 & 0xFFFF is 0x70,
            // which matches.
            if ((ioex.HResult & 0xFFFF) == HR_ERROR_DISK_FULL ||
                (ioex.HResult & 0xFFFF) == HR_ERROR_HANDLE_DISK_FULL)
            {
                return true;
            }

            // Falls back to matching the English message text when the HResult did not match.
            if (ioex.Message.SafeContains("There is not enough space on the disk"))
            {
                return true;
            }

            return false;
        }
    }
}
