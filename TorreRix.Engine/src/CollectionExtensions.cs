#pragma warning disable IDE0161
// ReSharper disable once CheckNamespace
namespace TorreRix.Engine
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading.Tasks;
    using Core;
    using Tools;
    using static Core.FlowBoolean;

    /// <summary>
    /// Provides extension methods for collections, including safe enumeration, sorting, searching, and collection comparison operations.
    /// </summary>
    public static partial class CollectionExtensions
    {
        /// <summary>
        /// Converts an enumerable sequence to a list, or returns the original list if already a list.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection.</typeparam>
        /// <param name="instance">The enumerable instance to convert.</param>
        /// <returns>A list containing the elements of the enumerable, or the original list if already a list, or null if instance is null.</returns>
        /// <seealso cref="List{T}"/>
        internal static List<T> ToGenericList<T>(this IEnumerable instance)
        {
            List<T> result = default;
            
            if (instance == null) return null;

            // An existing List<T> is returned as the same instance, so changes to the result also
            // change the caller's list.
            if (instance is not List<T> list)
            {
                list = new List<T>();
                // Each element is cast to T, so an element of another type throws
                // InvalidCastException partway through.
                foreach (var item in instance)
                    list.Add((T) item);
            }

            return result = list;
        }

        /// <summary>
        /// Attempts to sort the list using the specified comparison delegate.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection.</typeparam>
        /// <param name="instance">The list instance to sort.</param>
        /// <param name="comparison">The comparison delegate that defines the order of elements.</param>
        /// <returns>True if the sort operation succeeded; otherwise false.</returns>
        /// <exception cref="ArgumentNullException">Thrown when comparison is null.</exception>
        /// <seealso cref="List{T}.Sort(Comparison{T})"/>
        internal static bool TrySortWithComparison<T>(this List<T> instance, Comparison<T> comparison)
        {
            bool result = default;
            
            // The comparison is checked before the empty test, so a null comparison throws even
            // for an empty or null list.
            if (comparison == null) throw new ArgumentNullException(nameof(comparison));

            // Sorting a null or empty list counts as success, so true only means nothing failed.
            if (instance.IsCollectionNullOrEmpty()) return true;

            // A comparison that throws is logged as a warning and reported as false instead of
            // propagating. The list may be left partly reordered.
            try
            {
                instance.Sort(comparison);
                
                result = true;
            }
            catch (Exception ex)
            {
                ((IPlatformSpecificLogger) WorkflowEngine.PlatformSpecific).LogWarn(null, nameof(TrySortWithComparison), ex);
            
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Attempts to sort the list using the specified comparer.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection.</typeparam>
        /// <param name="instance">The list instance to sort.</param>
        /// <param name="comparer">The comparer that defines the order of elements.</param>
        /// <returns>True if the sort operation succeeded; otherwise false.</returns>
        /// <exception cref="ArgumentNullException">Thrown when comparer is null.</exception>
        /// <seealso cref="List{T}.Sort(IComparer{T})"/>
        internal static bool TrySortWithComparer<T>(this List<T> instance, IComparer<T> comparer)
        {
            bool result = default;
            
            // The comparer is checked first, so a null comparer throws even when the list is
            // empty.
            if (comparer == null) throw new ArgumentNullException(nameof(comparer));

            // A null or empty list reports true without sorting.
            if (instance.IsCollectionNullOrEmpty()) return true;

            // Exceptions from the comparer are logged and turned into false. The list contents may
            // already have moved.
            try
            {
                instance.Sort(comparer);
                
                result = true;
            }
            catch (Exception ex)
            {
                ((IPlatformSpecificLogger) WorkflowEngine.PlatformSpecific).LogWarn(null, nameof(TrySortWithComparison), ex);
            
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Converts all elements of the source collection using the specified converter function in parallel, ensuring basic thread-safety.
        /// </summary>
        /// <typeparam name="T">The type of the elements in the source collection.</typeparam>
        /// <typeparam name="TOutput">The type of the elements in the destination list.</typeparam>
        /// <param name="instance">The source collection to convert.</param>
        /// <param name="converter">The converter function to apply to each element.</param>
        /// <returns>A list of converted elements.</returns>
        /// <exception cref="ArgumentNullException">If the converter is null.</exception>
        /// <seealso cref="Parallel" />
        /// <seealso cref="ConcurrentDictionary{TKey, TValue}"/>
        public static List<TOutput> SafeParallelConvertAll<T, TOutput>(
            this IEnumerable<T> instance, 
            GenericCollectionConverter<T, TOutput> converter)
        {
            // The converter is checked before the null source, so a null converter throws even
            // when there is nothing to convert.
            if (converter == null) throw new ArgumentNullException(nameof(converter));
            
            var newList = new List<TOutput>();

            // A null source gives an empty list, not null, so callers can enumerate the result
            // without checking.
            if (instance == null) return newList;
            
            // A plain list is not used because Parallel.ForEach runs the converter on several
            // threads at once.
            var parallelCollection = new ConcurrentDictionary<long, TOutput>();
            // Each element's result is stored under its source position, so parallel completion
            // order does not matter. Duplicate positions cannot occur, so TryAdd always succeeds.
            Parallel.ForEach(instance, (a, _, c) => parallelCollection.TryAdd(c, converter.Invoke(a)));
            
            // Reading keys 0 to Count-1 rebuilds the source order. For example, inputs a, b, c
            // stored as {0:a', 2:c', 1:b'} come back as a', b', c'.
            for (long i = 0; i < parallelCollection.Count; i++)
                newList.Add(parallelCollection[i]);

            return newList;
        }
        
        /// <summary>
        /// Converts all elements of the source collection using the specified converter function.
        /// </summary>
        /// <typeparam name="T">The type of the elements in the source collection.</typeparam>
        /// <typeparam name="TOutput">The type of the elements in the destination list.</typeparam>
        /// <param name="instance">The source collection to convert.</param>
        /// <param name="converter">The converter function to apply to each element.</param>
        /// <returns>A list of converted elements.</returns>
        /// <exception cref="ArgumentNullException">If the converter is null.</exception>
        public static List<TOutput> SafeConvertAll<T, TOutput>(this IEnumerable<T> instance, GenericCollectionConverter<T, TOutput> converter)
        {
            if (converter == null) throw new ArgumentNullException(nameof(converter));
            
            var newList = new List<TOutput>();

            // A null source gives an empty list, unlike SafeDistinct and ToGenericList, which
            // return null.
            if (instance == null) return newList;
            
            // Conversion runs in source order on the calling thread, so the converter does not
            // need to be thread-safe.
            foreach (var item in instance)
            {
                var convertedValue = converter(item);
                newList.Add(convertedValue);
            }

            return newList;
        }

        /// <summary>
        /// Removes the last item from the list if the list is not null or empty.
        /// </summary>
        /// <param name="instance">The list instance from which to remove the last item.</param>
        /// <seealso cref="IList.RemoveAt"/>
        /// <seealso cref="ICollection.Count"/>
        internal static void RemoveLastItem(this IList instance)
        {
            // A null or empty list is left alone, so this never throws for a missing last item.
            if (instance.IsListNullOrEmpty())
                return;

            instance.RemoveAt(instance.Count - 1);
        }
        
        /// <summary>
        /// Finds the index of the first item that matches the predicate, or returns -1 if the list is null or empty or if no match is found.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection.</typeparam>
        /// <param name="instance">The collection to search in.</param>
        /// <param name="match">The predicate used to match elements.</param>
        /// <returns>The index of the first item that matches the predicate (>= 0), or -1 if the list is null or empty or if no match is found; if the list is empty, returns -1.</returns>
        /// <seealso cref="ICollection{T}.Count"/>
        public static int SafeFindIndex<T>(this ICollection<T> instance, Predicate<T> match)
        {
            // Only the predicate's first match counts. Returning -1 for null or empty keeps the
            // result usable as a "not found" index.
            if (instance.IsCollectionNullOrEmpty())
                return -1;
            
            // The position is counted while enumerating because ICollection<T> has no indexer. For
            // example, a match on the third item yields 2.
            var index = 0;
            foreach (var item in instance)
            {
                if (match(item))
                    return index;
                index += 1;
            }

            return -1;
        }
        
        /// <summary>
        /// Finds the index of the first string equal to the specified string, or returns -1 if the list is null or empty or if no match is found.
        /// </summary>
        /// <param name="instance">The collection to search in.</param>
        /// <param name="item">The string to be compared within the collection</param>
        /// <param name="ignoreCase">
        /// true to use <see cref="StringComparison.OrdinalIgnoreCase" />;
        /// false to use <see cref="StringComparison.Ordinal" />.
        /// </param>
        /// <returns>The index of the first matching item (>= 0), or -1 if the list is null or empty or if no match is found; if the list is empty, returns -1.</returns>
        /// <seealso cref="StringComparison.Ordinal" />
        /// <seealso cref="StringComparison.OrdinalIgnoreCase" />
        internal static int IndexOfString(this ICollection<string> instance, string item, bool ignoreCase)
        {
            // A null or empty collection reports -1, the same as no match.
            if (instance.IsCollectionNullOrEmpty())
                return -1;
            
            var index = 0;
            foreach (var element in instance)
            {
                // The comparison is ordinal, so culture does not affect matching. A null item
                // matches only a null element.
                if (string.Equals(
                        element, 
                        item,
                        ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    return index;
                }

                index += 1;
            }

            return -1;
        }
        
        /// <summary>
        /// Determines whether the collection contains any of the specified items.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection.</typeparam>
        /// <param name="instance">The collection to search in.</param>
        /// <param name="args">The items to search for in the collection.</param>
        /// <returns>True if the collection contains any of the specified items; otherwise false.</returns>
        /// <seealso cref="IEnumerable{T}"/>
        public static bool SafeContainsAny<T>(this IEnumerable<T> instance, params T[] args)
        {
            // A null source or a null argument array means no match. An empty args array also
            // gives false.
            if (instance == null || args == null)
                return false;
            
            var hasElement = false;
            foreach (var item in instance)
            {
                var arguments = args;
                for (var index = 0; index < arguments.Length; index++)
                {
                    var arg = arguments[index];
                    // Default equality is used, so reference types without an Equals override
                    // compare by identity.
                    if (EqualityComparer<T>.Default.Equals(item, arg))
                    {
                        hasElement = true;
                    }

                    if (hasElement)
                        break;
                }
                
                if (hasElement)
                    break;
            }

            return hasElement;
        }
        
        /// <summary>
        /// Determines whether the collection contains the specified string value.
        /// </summary>
        /// <param name="instance">The collection to search in.</param>
        /// <param name="val">The string value to search for.</param>
        /// <param name="ignoreCase">True to ignore case; otherwise false.</param>
        /// <returns>True if the collection contains the specified value; otherwise false.</returns>
        /// <seealso cref="IEnumerable{T}"/>
        /// <seealso cref="string"/>
        public static bool SafeContains(this IEnumerable<string> instance, string val, 
            bool ignoreCase = false)
        {
            if (instance == null)
                return false;

            // A null search value is treated as an empty string, so a null entry is never matched,
            // but an empty entry is.
            var compareValue = val ?? string.Empty;
            var stringComparison = ignoreCase ? 
                StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (var entry in instance)
                if (string.Equals(entry, compareValue, stringComparison))
                    return true;

            return false;
        }
        
        /// <summary>
        /// Removes duplicate elements from the collection using the SafeDistinct method.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection.</typeparam>
        /// <param name="instance">The collection containing potential duplicate elements.</param>
        /// <returns>A new list containing distinct elements in the same order as the original collection.</returns>
        /// <seealso cref="List{T}"/>
        public static List<T> SafeDistinct<T>(this IEnumerable<T> instance)
        {
            // A null source returns null rather than an empty list.
            if (instance == null)
                return null;

            var distinctCollection = new List<T>();
            
            foreach (var item in instance)
            {
                // Contains is a linear scan, so this is quadratic in the number of items. The
                // first occurrence keeps its position.
                if (distinctCollection.Contains(item))
                    continue;

                distinctCollection.Add(item);
            }

            return distinctCollection;
        }

        /// <summary>
        /// Determines whether the number of items in the collection is equal to another value.
        /// </summary>
        /// <param name="instance">The collection to count items in.</param>
        /// <param name="other">The integer to compare the collection's item count with.</param>
        /// <returns>True if the collection's item count is the same; otherwise false.</returns>
        /// <seealso cref="IEnumerable{T}"/>
        public static bool SafeListCountEquals(this ICollection instance, int other)
        {
            // A null collection counts as zero, so a null collection equals 0.
            var result = instance.SafeListCount() == other;

            return result;
        }
        
        /// <summary>
        /// Removes items from the list that match the specified predicate, returning the number of items removed.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection.</typeparam>
        /// <param name="instance">The list from which items will be removed.</param>
        /// <param name="predicate">The predicate used to match elements for removal.</param>
        /// <returns>The number of items removed from the list.</returns>
        /// <seealso cref="List{T}.RemoveAll(Predicate{T})"/>
        public static int SafeRemoveAll<T>(this List<T> instance, Predicate<T> predicate)
        {
            // A null list removes nothing and reports 0. A null predicate on a real list still
            // throws from RemoveAll.
            if (instance != null)
                return instance.RemoveAll(predicate);
            
            return 0;
        }
        
        /// <summary>
        /// Returns the first element of the sequence that satisfies the predicate, or the default value for the type if no such element exists.
        /// </summary>
        /// <typeparam name="T">The type of elements in the collection.</typeparam>
        /// <param name="instance">The sequence instance.</param>
        /// <param name="predicate">The predicate used to match elements.</param>
        /// <returns>The first element of the sequence that satisfies the predicate, or the default value for the type if no such element exists.</returns>
        /// <seealso cref="IEnumerable{T}"/>
        public static T SafeFirstOrDefault<T>(this IEnumerable<T> instance, Func<T, bool> predicate)
        {
            // A null sequence gives default(T), which cannot be told apart from a matching element
            // equal to default.
            if (instance == null)
                return default;

            foreach (var item in instance)
            {
                if (!predicate(item)) 
                    continue;

                var result = item;
                return result;
            }

            return default;
        }
        
        /// <summary>
        /// Determines whether the collection contains an item at the specified index and if that item is null.
        /// </summary>
        /// <param name="instance">The collection.</param>
        /// <param name="index">The index to check for an item to determine if it exist and is null.</param>
        /// <returns>False if the collection contains a non-null item at specified index; otherwise True.</returns>
        /// <seealso cref="IList"/>
        /// <seealso cref="ICollection.Count"/>
        public static bool IsItemNull(this IList instance, int index)
        {
            // A missing list or an out-of-range index is reported as null, so true does not prove
            // an item exists.
            if (instance == null || index < 0 || index >= instance.Count)
                return true;
            
            return instance[index] == null;
        }
        
        /// <summary>
        /// Gets the number of items contained within the specified collection.
        /// </summary>
        /// <param name="instance">The collection whose item count will be determined.</param>
        /// <returns>The number of the items in the collection. If the collection is null, returns zero.</returns>
        /// <seealso cref="ICollection"/>
        public static int SafeListCount(this ICollection instance)
        {
            // Null counts as zero, which the other null-or-empty checks rely on.
            if (instance == null)
                return 0;
            return instance.Count;
        }
        
        /// <summary>
        /// Calculates the sum of a collection of objects using the specified delegate.
        /// </summary>
        /// <param name="instance">The collection to sum.</param>
        /// <param name="expression">A delegate representing the expression to calculate the sum of the collection.</param>
        /// <returns>The sum of all of the elements within the collection according to the specified expression.</returns>
        /// <seealso cref="FlowNumeric"/>
        public static FlowNumeric SafeSum(this ICollection instance, SafeSumDelegate expression)
        {
            // A null collection gives a null sum, while an empty one gives 0.
            if (instance == null)
                return null;
        
            // The sum starts at decimal zero, so an empty collection sums to 0. For example, items
            // worth 1.5 and 2 give 3.5.
            FlowNumeric result = 0.0m;
            foreach (var item in instance)
                result += expression(item);
                
            return result;
        }
        
        /// <summary>
        /// Calculates the sum of a generic collection of objects using the specified delegate.
        /// </summary>
        /// <typeparam name="T">The generic type of the collection.</typeparam>
        /// <param name="instance">The generic collection to sum.</param>
        /// <param name="expression">A delegate representing the expression to calculate the sum of the generic collection.</param>
        /// <returns>The sum of all of the elements within the generic collection according to the specified expression.</returns>
        /// <seealso cref="ICollection{T}"/>
        /// <seealso cref="FlowNumeric"/>
        public static FlowNumeric SafeSum<T>(this ICollection<T> instance, SafeSumDelegate<T> expression)
        {
            // A null collection gives null rather than 0, so callers can tell "no collection" from
            // "sum of nothing".
            if (instance == null)
                return null;
        
            FlowNumeric result = 0.0m;
            foreach (var item in instance)
                result += expression(item);
                
            return result;
        }
        
        /// <summary>
        /// Determines whether the specified collection has no items in it.
        /// </summary>
        /// <param name="instance">The collection whose items will be counted.</param>
        /// <returns>True if the collection is null or has no items in it; otherwise false.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsListNullOrEmpty(this ICollection instance)
        {
            // Uses SafeListCount so a null collection counts as empty.
            var result = instance.SafeListCount() <= 0;
            
            return result;
        }
        
        /// <summary>
        /// Determines whether the specified collection is null or has no items in it.
        /// </summary>
        /// <typeparam name="T">The type of the items within the collection.</typeparam>
        /// <param name="instance">The collection whose items will be counted.</param>
        /// <returns>True if the collection is null or has no items in it; otherwise false.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsCollectionNullOrEmpty<T>(this ICollection<T> instance)
        {
            // Null is checked first so Count is never read on a null reference.
            var result = instance == null || instance.Count <= 0;
            
            return result;
        }

        /// <summary>
        /// Concatenates all of the elements within a string collection using delimiter.
        /// </summary>
        /// <typeparam name="T">The type of the items within the collection.</typeparam>
        /// <param name="instance">The collection whose items will be concatenated.</param>
        /// <returns>A string concatenation of all of the elements within string collection separated using delimiter.</returns>
        /// <seealso cref="IEnumerable{T}"/>
        internal static string JoinValues<T>(this IEnumerable<T> instance)
        {
            // '¤' is the fixed default delimiter for this join.
            var result = instance.JoinValuesWithChar('¤');
            
            return result;
        }
        
        /// <summary>
        /// Concatenates all of the elements within a string collection using a character delimiter.
        /// </summary>
        /// <typeparam name="T">The type of the items within the collection.</typeparam>
        /// <param name="instance">The string collection whose elements will be concatenated.</param>
        /// <param name="delimiter">The character to be used to delimit each string element within the collection.</param>
        /// <returns>A string concatenation of all of the elements within string collection separated using delimiter.</returns>
        /// <seealso cref="IEnumerable{T}"/>
        internal static string JoinValuesWithChar<T>(this IEnumerable<T> instance, char delimiter)
        {
            if (instance == null)
                return string.Empty;

            // A builder is taken from the pool only once there is a first item, so an empty
            // sequence rents nothing.
            StringBuilder builder = null;

            try
            {
                foreach (var item in instance)
                {
                    builder ??= StringBuilderPool.Shared.Get();

                    // No delimiter goes before the first item because the builder is still empty.
                    // The '\0' delimiter means join without a separator.
                    if (builder.Length > 0 && delimiter != '\0')
                        builder.Append(delimiter);

                    // Append(object) writes nothing for a null item. If the first items write
                    // nothing, Length stays 0 and the next delimiter is skipped too.
                    builder.Append(item);
                }

                // A sequence with no items returns an empty string.
                return builder == null ? string.Empty : builder.ToString();
            }
            finally
            {
                // The builder is returned to the pool even if an item's ToString throws. It must
                // not be used after this.
                if (builder != null)
                    StringBuilderPool.Shared.Return(builder);
            }
        }
        
        /// <summary>
        /// Concatenates all of the elements within a string collection using a string delimiter.
        /// </summary>
        /// <typeparam name="T">The type of the items within the collection.</typeparam>
        /// <param name="instance">The string collection whose elements will be concatenated.</param>
        /// <param name="delimiter">The string to be used to delimit each string element within the collection.</param>
        /// <returns>A string concatenation of all of the elements within string collection separated using delimiter.</returns>
        /// <seealso cref="IEnumerable{T}"/>
        internal static string JoinValuesWithString<T>(this IEnumerable<T> instance, string delimiter)
        {
            if (instance == null)
                return string.Empty;

            StringBuilder builder = null;

            try
            {
                foreach (var item in instance)
                {
                    builder ??= StringBuilderPool.Shared.Get();

                    // A null delimiter joins with no separator. As with the char version,
                    // separators depend on the builder already holding text.
                    if (builder.Length > 0 && delimiter != null)
                        builder.Append(delimiter);

                    builder.Append(item);
                }

                return builder == null ? string.Empty : builder.ToString();
            }
            finally
            {
                // Returning the builder in finally keeps the pool from leaking on exceptions.
                if (builder != null)
                    StringBuilderPool.Shared.Return(builder);
            }
        }

        /// <summary>
        /// Concatenates all of the elements within a collection using a character delimiter.
        /// </summary>
        /// <typeparam name="T">The type of the items within the collection.</typeparam>
        /// <param name="instance">The string collection whose elements will be concatenated.</param>
        /// <param name="delimiter">The character to be used to delimit each string element within the collection.</param>
        /// <returns>A string concatenation of all of the elements within string collection separated using delimiter.</returns>
        /// <seealso cref="IEnumerable{T}"/>        
        internal static string JoinValuesWithCharFlag<T>(this IEnumerable<T> instance, char delimiter)
        {
            if (instance == null)
                return string.Empty;

            StringBuilder builder = null;

            try
            {
                // A flag is used instead of builder length, so a delimiter follows even a first
                // item that wrote no text. For example, null, "a" gives "¤a" with '¤'.
                FlowBoolean isFirst = true;
                foreach (var item in instance)
                {
                    builder ??= StringBuilderPool.Shared.Get();

                    if (!isFirst && delimiter != '\0') builder.Append(delimiter);

                    builder.Append(item);
                    isFirst = false;
                }

                return builder == null ? string.Empty : builder.ToString();
            }
            finally
            {
                // Returned in finally so exceptions from item formatting still release the pooled
                // builder.
                if (builder != null)
                    StringBuilderPool.Shared.Return(builder);
            }
        }

        /// <summary>
        /// Executes the specified action on all items within the specified collection.
        /// </summary>
        /// <typeparam name="T">The type of the items within the collection.</typeparam>
        /// <param name="list">The collection whose items will have the action called on.</param>
        /// <param name="action">The action to be invoked on all items within the collection.</param>
        /// <exception cref="ArgumentNullException">Throws an exception if the specified action value is null.</exception>
        /// <seealso cref="Action{T}"/>
        /// <seealso cref="ICollection{T}"/>
        public static void SafeForEach<T>(this ICollection<T> list, Action<T> action)
        {
            // The action is checked first, so a null action throws even for an empty list.
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            
            if (list.IsCollectionNullOrEmpty()) return;

            foreach (var item in list)
                action(item);
        }

        /// <summary>
        /// Gets a safe element at the specified index within the collection.
        /// </summary>
        /// <typeparam name="T">The type of the items within the collection.</typeparam>
        /// <param name="list">The collection instance.</param>
        /// <param name="index">The index within the collection to retrieve the item.</param>
        /// <returns>The element at the specified index; the default value if the collection is null or doesn't contain the specified item or index requested does not exist.</returns>
        /// <seealso cref="ICollection{T}"/>
        public static T SafeElementAtOrDefault<T>(this ICollection<T> list, int index)
        {
            // Out-of-range or negative indexes and a null list give default(T) instead of
            // throwing.
            if (list == null || index < 0 || index >= list.Count) return default;
            var currentIndex = 0;
            
            // The collection is walked to the index because ICollection<T> has no indexer. This is
            // linear in the index.
            foreach (var item in list)
            {
                if (index != currentIndex)
                {
                    currentIndex += 1;
                    continue;
                }

                return item;
            }

            return default;
        }

        /// <summary>
        /// Delegate representing a converter function that converts an input type to an output type.
        /// </summary>
        /// <typeparam name="TInput">The type of the input value.</typeparam>
        /// <typeparam name="TOutput">The type of the output value.</typeparam>
        /// <param name="input">The input value to convert.</param>
        /// <returns>The converted output value.</returns>
        public delegate TOutput GenericCollectionConverter<TInput, TOutput>(TInput input);
        /// <summary>
        /// Delegate representing a sum function that calculates the sum of a collection of objects.
        /// </summary>
        /// <param name="instance">The item to get the sumation value from.</param>
        /// <returns>The individual sum result for the specified item.</returns>
        public delegate FlowNumeric SafeSumDelegate(object instance);
        /// <summary>
        /// Delegate representing a sum function that calculates the sum of a collection of type T.
        /// </summary>
        /// <typeparam name="T">The type of the input value.</typeparam>
        /// <param name="instance">The item to get the sumation value from.</param>
        /// <returns>The individual sum result for the specified item.</returns>
        public delegate FlowNumeric SafeSumDelegate<in T>(T instance);
    }
}
