/*
 * Stores per-frame business values keyed by ElementMetierEnum and converts them between typed
 * objects, raw text and joined strings. Writes go through Set, which can check the value against
 * the type declared by the element's sharp-type attribute; text input is parsed by the table of
 * string factories or by enum and list rules. Reads go through Get, which supplies and sometimes
 * stores a default when nothing is set, and can flatten collections to a '¤'-separated string
 * through JoinValues. MapToFilter redirects attribute elements to their filter counterparts on
 * both the read and write paths. CreateFrame copies the stored values into a new Frame, cloning
 * each one with the workflow context.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using Type = System.Type;

namespace TorreRix.Engine
{
	public partial class CloneableFrame
	{
		/// <summary>
		/// Defaults for enum types, checked by CreateDefault before the generic value-type rule, so
		/// these enums default to the named member shown here instead of their zero value.
		/// </summary>
		private static readonly IDictionary<RuntimeTypeHandle, DefaultValueFactory> TypeLessValueFactories = new Dictionary<RuntimeTypeHandle, DefaultValueFactory>
		{
			{ typeof (InclusionEnum).GetTypeHandle(), (() => InclusionEnum.Tous) },
			{ typeof (EnlevementLivraisonEnum).GetTypeHandle(), (() => EnlevementLivraisonEnum.NonDefini) },
			{ typeof (TypeConditionHoraireEnum).GetTypeHandle(), (() => TypeConditionHoraireEnum.NonDefini) },
			{ typeof (Gender).GetTypeHandle(), (() => Gender.Undefined) },
			{ typeof (SortDirectionEnum).GetTypeHandle(), (() => SortDirectionEnum.Descendant) },
			{ typeof (TransportSearchFilterEnum).GetTypeHandle(), (() => TransportSearchFilterEnum.Undefined) },
			{ typeof (TypeOrdreEnum).GetTypeHandle(), (() => TypeOrdreEnum.Aucun) },
			{ typeof (PlanningOfferReservationStatusEnum).GetTypeHandle(), (() => PlanningOfferReservationStatusEnum.NotSet) },
			{ typeof (RequestApiDestinationEnum).GetTypeHandle(), (() => RequestApiDestinationEnum.NotSet) }
		};

		/// <summary>
		/// Holds a single entry, whose converter ignores both inputs and returns a new empty
		/// dictionary of the same type.
		/// </summary>
		internal static readonly IDictionary<RuntimeTypeHandle, ContextConverter> ContextConverters = new Dictionary<RuntimeTypeHandle, ContextConverter>
		{
			{ typeof (FlowDictionary<int, PackageReferenceCache>).GetTypeHandle(), ((o, w) => new FlowDictionary<int, PackageReferenceCache>())}
		};

		/// <summary>
		/// Text parsers looked up by the exact type handle of an element's declared type. A
		/// nullable and a non-nullable type need separate entries. Parsers may return null or a
		/// type other than the key. The FlowBoolean and FlowNumeric entries yield default when the
		/// text does not parse.
		/// </summary>
		private static readonly IDictionary<RuntimeTypeHandle, TextParser> StringBasedFactories = new Dictionary<RuntimeTypeHandle, TextParser>
		{
			{ typeof (string).GetTypeHandle(), ((s, b, w) => s)},
			{ typeof (List<int>).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableIntegers(s))},
			{ typeof (List<string>).GetTypeHandle(), ((s, b, w) => ParsingTools.SplitStrings(s))},
			{ typeof (int?).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableInteger(s))},
			{ typeof (int).GetTypeHandle(), ((s, b, w) => string.IsNullOrWhiteSpace(s) ? (object) default(int) : Workflow.BetweenParentheses(s))},
			{ typeof (uint).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableUnsignedInteger(s))},
			{ typeof (char).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableChar(s))},
			{ typeof (bool).GetTypeHandle(), ((s, b, w) => ParsingTools.GetBool(s))},
			{ typeof (bool?).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableBool(s))},
			{ typeof (FlowBoolean).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableBool(s) == null ? default : FlowBoolean.FromObject(ParsingTools.GetNullableBool(s)))},
			{ typeof (decimal).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableDecimal(s))},
			{ typeof (decimal?).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableDecimal(s))},
			{ typeof (float).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableFloat(s))},
			{ typeof (float?).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableFloat(s))},
			{ typeof (double).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableDouble(s))},
			{ typeof (double?).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableDouble(s))},
			{ typeof (FlowNumeric).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableDouble(s) == null ? default : FlowNumeric.FromObject(ParsingTools.GetNullableDouble(s)))},
			{ typeof (DateTime?).GetTypeHandle(), ((s, b, w) => ParsingTools.GetNullableDateTime(s))}
		};

		/// <summary>
		/// Applied by JoinValues before enumerating. For example, List&lt;int&gt; {1, 2} becomes
		/// the invariant-culture strings "1" and "2". Date strings are resolved to dates, and
		/// non-string dates pass through unchanged.
		/// </summary>
		private static readonly IDictionary<RuntimeTypeHandle, CollectionConverter> CustomStringParserFactories = new Dictionary<RuntimeTypeHandle, CollectionConverter>
		{
			{ typeof (List<int>).GetTypeHandle(), o => ((List<int>) o).ConvertAll(i => i.ToString(CultureInfo.InvariantCulture))},
			{ typeof (List<string>).GetTypeHandle(), o => ((List<string>) o).ConvertAll(s => s)},
			{ typeof (DateTime?).GetTypeHandle(), o => o is string ? (object) ((string) o).ParseDateTimeResolved() : o},
			{ typeof (DateTime).GetTypeHandle(), o => o is string ? (object) ((string) o).ParseDateTimeResolved() : o}
		};

		/// <summary>
		/// Used by MapToFilter on both reads and writes. Several source elements can share a
		/// target, and elements not listed here keep their own key.
		/// </summary>
		private static readonly IDictionary<ElementMetierEnum, ElementMetierEnum> MapAttributeToFilter = new Dictionary<ElementMetierEnum, ElementMetierEnum>
		{
			{ElementMetierEnum.CodeNatureColis						,ElementMetierEnum.FiltreCodeNatureColis},
			{ElementMetierEnum.CodeABarres							,ElementMetierEnum.AttributCodeABarres},
			{ElementMetierEnum.Recepisse							,ElementMetierEnum.AttributRecepisse},
			{ElementMetierEnum.Recepise								,ElementMetierEnum.AttributRecepisse},
			{ElementMetierEnum.Emarge								,ElementMetierEnum.AttributEmarge},
			{ElementMetierEnum.NouvelleReference1					,ElementMetierEnum.AttributReference1},
			{ElementMetierEnum.NouvelleReference2					,ElementMetierEnum.AttributReference2},
			{ElementMetierEnum.NouvelleReference3					,ElementMetierEnum.AttributReference3},
			{ElementMetierEnum.Reference1							,ElementMetierEnum.FiltreReference1},
			{ElementMetierEnum.Reference2							,ElementMetierEnum.FiltreReference2},
			{ElementMetierEnum.Reference3							,ElementMetierEnum.FiltreReference3},
			{ElementMetierEnum.RetourVehicule						,ElementMetierEnum.AttributRetourVehicule},
			{ElementMetierEnum.CodeEtatOrdre						,ElementMetierEnum.FiltreCodeEtatOrdre},
			{ElementMetierEnum.CodeClient							,ElementMetierEnum.AttributCodeClient},
			{ElementMetierEnum.CodeClientPourInclusion				,ElementMetierEnum.FiltreCodeClient},
			{ElementMetierEnum.CodeClientPourExclusion				,ElementMetierEnum.FiltreCodeClientExclu},
			{ElementMetierEnum.IdOm									,ElementMetierEnum.FiltreIdOm},
			{ElementMetierEnum.IdOt									,ElementMetierEnum.FiltreIdOt},
			{ElementMetierEnum.IdOmDistant							,ElementMetierEnum.FiltreIdOmDistant},
			{ElementMetierEnum.IdOtPourExclusion					,ElementMetierEnum.FiltreIdOtExclu}
		};

		/// <summary>
		/// GetOrAdd creates an entry's wrapper once; later writes only replace its Value.
		/// </summary>
		protected internal readonly ConcurrentDictionary<ElementMetierEnum, StackFrame.ElementMetierValue> values = new ConcurrentDictionary<ElementMetierEnum, StackFrame.ElementMetierValue>();
		internal static readonly Type ElementMetierType = typeof (ElementMetierEnum);

		/// <summary>
		/// Reads without storing a default. Any failure, including a stored value
		/// FlowNumeric.FromObject rejects, is rethrown as InvalidOperationException naming the
		/// element.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal FlowNumeric GetNumeric(ElementMetierEnum metier)
		{
			try
			{
				return FlowNumeric.FromObject(Get(metier, ignoreGenerics: false, returnDefaultValueIfNotSet: false));
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Le Metier '{0}' ne possède pas la valeur d'un FlowNumeric.", metier), innerException: ex);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal FlowBoolean GetBoolean(ElementMetierEnum metier)
		{
			try
			{
				return FlowBoolean.FromObject(Get(metier, ignoreGenerics: false, returnDefaultValueIfNotSet: false));
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Le Metier '{0}' ne possède pas la valeur d'un FlowBoolean.", metier), innerException: ex);
			}
		}

		/// <summary>
		/// Tries a direct cast first and falls back to invariant-culture Convert.ChangeType. For
		/// example, a stored double 3.0 requested as int fails the unboxing cast, and ChangeType
		/// then returns 3. A null value with a value-type T throws NullReferenceException rather
		/// than InvalidCastException, so it reaches the outer handler directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal T GetValueAs<T>(ElementMetierEnum metier, bool returnDefaultValueIfNotSet)
		{
			try
			{
				var value = Get(metier, ignoreGenerics: false, returnDefaultValueIfNotSet: returnDefaultValueIfNotSet);

				try
				{
					return (T) value;
				}
				catch (InvalidCastException)
				{
					return (T) Convert.ChangeType(value, typeof (T), CultureInfo.InvariantCulture);
				}
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Le Metier '{0}' ne possède pas de valeur de type {1}.", typeof (T).FullName, metier), ex);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal void SetNumeric(ElementMetierEnum metier, FlowNumeric val)
		{
			Set(metier, (object) val);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal void SetBoolean(ElementMetierEnum metier, FlowBoolean val)
		{
			Set(metier, (object) val);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal void SetDeliveryOption(ElementMetierEnum metier, EnlevementLivraisonEnum val)
		{
			Set(metier, (object) val);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal void SetNullableValue<T>(ElementMetierEnum metier, T? val) where T : struct
		{
			Set(metier, (object) val);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal void SetStructValue<T>(ElementMetierEnum metier, T val) where T : struct
		{
			Set(metier, (object) val);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal void SetText(ElementMetierEnum metier, string val)
		{
			Set(metier, (object) val);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		internal void SetList<T>(ElementMetierEnum metier, List<T> val)
		{
			Set(metier, (object) val);
		}

		/// <summary>
		/// With no sharp-type attribute the element is set to null. Otherwise it gets the
		/// attribute's DefaultValue, or CreateDefault of its type when that is null. Either way the
		/// value goes through the strict type test in Set.
		/// </summary>
		[DebuggerHidden]
		internal void ApplyDefault(ElementMetierEnum metier)
		{
			var attribute = GetSharpTypeAttribute(metier);
			if (attribute == null)
			{
				Set(metier, (object) null);
			}
			else
			{
				Set(metier, (object) attribute.DefaultValue ?? CreateDefault(attribute.Type));
			}
		}

		/// <summary>
		/// Null values skip the type test. Elements without an attribute are checked as string.
		/// </summary>
		private void Set(ElementMetierEnum metier, object val)
		{
			if (WorkflowConfiguration.StrictTypeTest && val != null)
			{
				var type = val.GetRuntimeType();
				var expectedAttribute = GetSharpTypeAttribute(metier) ?? new WorkflowSharpTypeAttribute(typeof (string));
				// Three kinds of mismatch are tolerated. One is a nullable expected type whose
				// argument matches, e.g. expected int? with a boxed int, since boxing a
				// Nullable<int> yields int. The others are two numeric types, or two boolean
				// types.
				if (expectedAttribute.Type != type)
				{
					if (!(expectedAttribute.Type.IsGenericType && expectedAttribute.Type.IsValueType && expectedAttribute.Type.GetGenericArgumentTypes()[0] == type)
						&& !(expectedAttribute.Type.IsNumericType() && type.IsNumericType())
						&& !(expectedAttribute.Type.IsBooleanType() && type.IsBooleanType()))
						throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "Le type '{1}' n'est pas compatible ou équivalent au type '{2}' pour le Metier '{0}'.", metier, type.FullName, expectedAttribute.Type.FullName));
				}
			}

			values.GetOrAdd(metier, valueFactory: e => new StackFrame.ElementMetierValue()).Value = val;
		}

		/// <param name="metier"><see cref="ElementMetierEnum"/> que l'on récupère depuis l'<see cref="Frame"/>.</param>
		private object Get(ElementMetierEnum metier, bool ignoreGenerics, bool returnDefaultValueIfNotSet)
		{
			StackFrame.ElementMetierValue result;
			values.TryGetValue(metier, out result);
			if (result != null)
			{
				if (result.Value == null) return null;
				return ignoreGenerics ? JoinValues(result.Value.GetTypeHandle(), result.Value) : result.Value;
			}

			// SET LA VALEUR PAR DEFAULT SI NECESSAIRE
			var sharpElement = GetSharpTypeAttribute(metier);
			if (sharpElement == null) return null;

			object defaultValue = (object) sharpElement.DefaultValue ?? CreateDefault(sharpElement.Type);
			// Generic defaults such as a new list are stored, so later reads return that same
			// instance. Other defaults are stored only when the caller asks.
			if (returnDefaultValueIfNotSet || sharpElement.Type.IsGenericType)
			{
				Set(metier, defaultValue);
			}

			return ignoreGenerics ? JoinValues(sharpElement.Type.GetTypeHandle(), defaultValue) : defaultValue;
		}

		/// <summary>
		/// Parses raw text according to the element's declared type. The order is the exact-type
		/// factory, then enum flags, then closed generic lists, and anything else throws
		/// NotSupportedException. This path does not run the strict type test.
		/// </summary>
		private void Set(ElementMetierEnum metier, string val, bool keepEmptyElements, WorkflowContext ctx)
		{
			object conversion;
			var sharpElement = GetSharpTypeAttribute(metier);
			if (sharpElement == null)
			{
				// Without an attribute the raw text is kept unparsed.
				values.GetOrAdd(metier, valueFactory: e => new StackFrame.ElementMetierValue()).Value = val;
				return;
			}

			TextParser factory;
			if (StringBasedFactories.TryGetValue(sharpElement.Type.GetTypeHandle(), out factory))
			{
				conversion = factory(val, keepEmptyElements, ctx);
			}
			else if (sharpElement.Type.IsEnumType())
			{
				conversion = ParsingTools.ParseEnumFlags(val, sharpElement.Type);
			}
			else if (sharpElement.Type.IsGenericType && (!sharpElement.Type.IsGenericTypeDefinition))
			{
				var ilist = sharpElement.Type.FastCreateInstance() as IList;

				if (ilist == null)
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Le type '{0}' n'est pas pris en charge comme type générique.", sharpElement.Type.FullName));

				conversion = ilist;

				var genericArgument = sharpElement.Type.GetGenericArgumentTypes()[0];
				if (genericArgument.IsEnumType())
				{
					// Each split item is parsed case-insensitively; an unknown name throws from
					// Enum.Parse.
					foreach (var value in val.SplitStrings()) ilist.Add(Enum.Parse(genericArgument, value, true));
				}
				else
				{
					if (StringBasedFactories.TryGetValue(genericArgument.GetTypeHandle(), out factory))
					{
						foreach (var value in val.SplitStrings()) ilist.Add(factory(value, keepEmptyElements, ctx));
					}
					else
					{
						foreach (var value in val.SplitStrings()) ilist.Add(Convert.ChangeType(value, genericArgument, CultureInfo.InvariantCulture));
					}
				}
			}
			else
			{
				throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, @"Le type de la valeur ""{0}"" n'est pas pris en charge comme type de base."
					, sharpElement.Type.FullName));
			}

			values.GetOrAdd(metier, valueFactory: e => new StackFrame.ElementMetierValue()).Value = conversion;
		}

		/// <summary>
		/// Returns the filter counterpart from MapAttributeToFilter, or the element itself when it
		/// is unmapped.
		/// </summary>
		private static ElementMetierEnum MapToFilter(ElementMetierEnum metier)
		{
			return MapAttributeToFilter.ContainsKey(metier) ? MapAttributeToFilter[metier] : metier;
		}

		/// <summary>
		/// Read path for the tag engine: maps to the filter key, never stores a default and returns
		/// collections joined into one string.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected object GetForTagEngine(ElementMetierEnum metier)
		{
			return Get(metier: MapToFilter(metier), ignoreGenerics: true, returnDefaultValueIfNotSet: false);
		}

		/// <summary>
		/// Text write entry point; the element is mapped to its filter key first.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal void WriteProperty(ElementMetierEnum metier, string val, bool keepEmptyElements, WorkflowContext workflowContext)
		{
			var metierAdapted = MapToFilter(metier);

			// The barcode-related elements all write the raw text to AttributCodeABarres. This
			// includes CodeABarres, which maps there.
			if (metierAdapted.Any(ElementMetierEnum.UnColis, ElementMetierEnum.UnOrdre, ElementMetierEnum.UneAdresse, ElementMetierEnum.AttributCodeABarres))
			{
				SetText(ElementMetierEnum.AttributCodeABarres, val);
				// Only non-blank text updates AttributDernierCodeABarres, so it keeps the last
				// non-blank barcode even after the current one is cleared.
				if (!val.IsNullOrWhiteSpace())
				{
					SetText(ElementMetierEnum.AttributDernierCodeABarres, val);
				}
			}
			else
			{
				Set(metierAdapted, val, keepEmptyElements, workflowContext);
			}
		}

		/// <summary>
		/// The getter builds a new FlowDictionary from values. The setter ignores null and uses
		/// TryAdd, so keys already present keep their current entries and incoming wrappers are
		/// added by reference.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public FlowDictionary<ElementMetierEnum, StackFrame.ElementMetierValue> SerializableValues
		{
			get { return new FlowDictionary<ElementMetierEnum, StackFrame.ElementMetierValue>(values); }
			set
			{
				if (value == null) return;
				foreach (var val in value)
				{
					values.TryAdd(val.Key, val.Value);
				}
			}
		}

		internal delegate object CollectionConverter(object value);

		private delegate object DefaultValueFactory();

		internal delegate object ContextConverter(object typedObj, WorkflowContext ctx);

		/// <summary>
		/// The parser receives the keepEmptyElements flag and the context from the caller of the
		/// text Set.
		/// </summary>
		private delegate object TextParser(string text, bool keepEmptyElements, WorkflowContext ctx);

		/// <summary>
		/// Runs FlatPop through MiscTools.RetryHelper; retry behaviour is defined there.
		/// </summary>
		internal Frame CreateFrame(ActionARealiserEnum action, SensActionARealiserEnum side, int idWorkflowStep, WorkflowContext ctx)
		{
			return MiscTools.RetryHelper(()=> FlatPop(action, side, idWorkflowStep, ctx));
		}

		/// <summary>
		/// Builds a new Frame holding a clone of each stored wrapper, made with the given context.
		/// </summary>
		private Frame FlatPop(ActionARealiserEnum action, SensActionARealiserEnum side, int idWorkflowStep, WorkflowContext ctx)
		{
			var newFrame = new Frame(action, side, idWorkflowStep);
			foreach (var kvp in values)
			{
				// For pickup or delivery actions the EnlevementLivraison value is left out. In the
				// new frame, reads of that element then fall back to its attribute default.
				if (kvp.Key == ElementMetierEnum.EnlevementLivraison && (action.IsPickupAction() || action.IsDeliveryAction()))
				{
					continue;
				}

				newFrame.values.TryAdd(kvp.Key, kvp.Value.Clone(ctx));
			}
			return newFrame;
		}

		/// <summary>
		/// The lookup order matters. The enum table wins over the value-type default, closed
		/// generics such as List&lt;int&gt; get a new empty instance, and every other type, string
		/// included, gets null.
		/// </summary>
		internal static object CreateDefault(Type type)
		{
			DefaultValueFactory typeLessFactory;
			if (TypeLessValueFactories.TryGetValue(type.GetTypeHandle(), out typeLessFactory))
			{
				return typeLessFactory();
			}
			if (type.IsValueType)
			{
				return type.GetDefault();
			}
			if (type.IsGenericType && (!type.IsGenericTypeDefinition))
			{
				return type.FastCreateInstance();
			}
			return null;
		}

		/// <summary>
		/// Turns a value into something printable. Null becomes the empty string. Non-enumerable
		/// values are returned as they are, after any custom conversion. Enumerables are joined
		/// with the '¤' separator using a pooled StringBuilder.
		/// </summary>
		internal static object JoinValues(RuntimeTypeHandle objType, object val)
		{
			if (val == null) return string.Empty;
			// Strings are returned first because a string is itself IEnumerable of chars and would
			// otherwise be split apart.
			if (val is string) return val;

			CollectionConverter conversion;
			if (CustomStringParserFactories.TryGetValue(objType, out conversion))
			{
				val = conversion(val);
			}

			var enumerator = val as IEnumerable;
			if (enumerator == null) return val;

			var sb = default(StringBuilder);

			try
			{
				foreach (var item in enumerator)
				{
					// The builder is rented only once there is a first item, so an empty
					// collection returns string.Empty without touching the pool.
					if (sb == null)
					{
						sb = StringBuilderPool.Shared.Get();
					}

					sb.AppendWithSeparator(item, '¤');
				}

				return sb == null ? string.Empty : sb.ToString();
			}
			finally
			{
				// The finally block returns the builder to the pool after ToString has produced
				// the result, and also when enumeration throws.
				if (sb != null)
				{
					StringBuilderPool.Shared.Return(sb);
				}
			}
		}
	}
}
