/*
 * Collects extension helpers used across the engine: bit-flag tests on enum-like values, a
 * depth-limited exception-chain formatter that writes into a pooled StringBuilder, and tests that
 * sort ActionARealiserEnum values into waypoint, pickup, delivery, anomaly and parcel groups. The
 * WorkflowContext factories chain together. The parameterless form and the discard-cache form both
 * end in the (triggeredByUser, screenId) overload, which sets cache use, engine, screen and frame
 * in that order. Other helpers wrap values or disposal in WorkflowResponse objects, cast objects
 * and convert dips to pixels.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;

namespace TorreRix.Engine
{
	public static class Extension
	{
		/// <summary>
		/// Returns true at the first flag whose bits are all set in value; an empty flags array
		/// yields false.
		/// </summary>
		public static bool PortableHasAnyFlag<T>(this T value, params T[] flags)
			where T : IComparable, IFormattable, IConvertible
		{
			foreach (T flag in flags)
			{
				if (value.PortableHasFlag(flag))
				{
					return true;
				}
			}
			return false;
		}

		public static bool PortableHasFlag<T>(this T value, T flag) where T : IComparable, IFormattable, IConvertible
		{
			// Both operands go through Convert.ToUInt64, so a negative signed value throws
			// OverflowException, and a flag of 0 always matches because x & 0 == 0.
			ulong num = Convert.ToUInt64(value);
			ulong num2 = Convert.ToUInt64(flag);
			// Every bit of flag must be set: value 0b0110 with flag 0b0100 gives 0b0100, so true;
			// with flag 0b1100 it gives 0b0100, not the flag, so false.
			return (num & num2) == num2;
		}

		public static string GetDetailedMessage(this Exception ex)
		{
			if (ex == null)
			{
				return null;
			}

			// The builder is rented from a shared pool, and the finally block hands it back even
			// when something other than the two caught exception types escapes the loop.
			StringBuilder stringBuilder = StringBuilderPool.Shared.Get();

			try
			{
				Exception currentException = ex;
				int num = 0;
				// num counts the printed levels, and output stops after five, so deeper inner
				// exceptions are dropped. The branches that continue early do not increment num,
				// so skipped wrappers don't count toward the limit.
				while (currentException != null && num < 5)
				{
					try
					{
						// Exception kinds are matched by type name through the reflection helpers
						// rather than by type tests.
						Type type = ReflectionExtensions.GetRuntimeType(currentException);
						if (type.Name == "AggregateException")
						{
							PropertyInfo property = ReflectionExtensions.GetPropertyByName(ReflectionExtensions.GetTypeHandle(type), "InnerExceptions");
							if (property != null && property.CanRead)
							{
								ReadOnlyCollection<Exception> readOnlyCollection = property.GetValue(currentException) as ReadOnlyCollection<Exception>;
								if (readOnlyCollection != null)
								{
									stringBuilder.AppendLine(string.Format("---- AggregateException (with {0} child-exception(s)) ---", type, readOnlyCollection.Count));
								}

								// With more than one child, each is formatted by a recursive call
								// with its own five-level limit and pooled builder, and the
								// aggregate itself is then printed below. With zero or one child
								// the aggregate is not printed and the walk moves to its
								// InnerException without raising the depth.
								if (readOnlyCollection != null && readOnlyCollection.Count > 1)
								{
									foreach (Exception ex2 in readOnlyCollection)
									{
										stringBuilder.AppendLine(ex2.GetDetailedMessage());
									}
								}
								else
								{
									currentException = currentException.InnerException;
									continue;
								}
							}
						}
						else if (type.Name == "TypeInitializationException")
						{
							PropertyInfo property2 = ReflectionExtensions.GetPropertyByName(ReflectionExtensions.GetTypeHandle(type), "TypeName");
							if (property2 != null && property2.CanRead && property2.GetValue(currentException) is Exception)
							{
								stringBuilder.AppendLine(string.Format("---- {0} thrown was type {1} ---", type, currentException.Message));
								currentException = currentException.InnerException;
								continue;
							}
						}

						// Depth 0 is the outer exception and gets no banner; nested levels are
						// framed by start and END banners naming their depth.
						if (num > 0)
						{
							stringBuilder.AppendLine(string.Format("---- Inner-Exception nested {0} level(s) deep ---", num));
						}

						string text = string.Empty;
						WebException ex3 = currentException as WebException;
						if (ex3 != null)
						{
							// The HTTP status from the response is preferred, giving text such as
							// " (Status code = NotFound (404))". Without an HttpWebResponse, the
							// WebException's own Status fills the suffix.
							HttpWebResponse httpWebResponse = ex3.Response as HttpWebResponse;
							if (httpWebResponse != null)
							{
								text = string.Format(" (Status code = {0} ({1}))", httpWebResponse.StatusCode, (int)httpWebResponse.StatusCode);
							}

							if (text.IsNullOrWhiteSpace())
							{
								text = string.Format(" (Status code = {0} ({1}))", ex3.Status, (int)ex3.Status);
							}
						}

						SocketException ex4 = currentException as SocketException;
						if (ex4 != null)
						{
							text = $" (Underlying WinSock Error Code = {ex4.ErrorCode})";
						}

						// Each level is written as the full type name, then any status suffix,
						// then " = " and the message.
						stringBuilder.AppendLine($"{type}{text} = {currentException.Message}");
						if (!currentException.StackTrace.IsNullOrWhiteSpace())
						{
							stringBuilder.AppendLine("StackTrace: " + currentException.StackTrace);
						}

						if (num > 0)
						{
							stringBuilder.AppendLine(string.Format("---- END of Inner-Exception nested {0} level(s) deep ---", num));
						}

						currentException = currentException.InnerException;
						num++;
					}
					catch (NullReferenceException ex5)
					{
						ex5.IgnoreThisException();
						currentException = currentException.InnerException;
						num++;
					}
					catch (OutOfMemoryException ex6)
					{
						ex6.IgnoreThisException();
						currentException = currentException.InnerException;
						num++;
					}
				}
				return stringBuilder.ToString();
			}
			finally
			{
				StringBuilderPool.Shared.Return(stringBuilder);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void Unused<T>(this T instance)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void DoNothing<T>(this T instance)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void Todo<T>(this T instance)
		{
		}

		public static WorkflowResponse SafeDispose(this IDisposable disposable)
		{
			// Instead of calling Dispose directly, the call is wrapped in a delegate for
			// MiscTools.ThrowableMethodToWorkflowResponse, and that helper's WorkflowResponse is
			// returned.
			return MiscTools.ThrowableMethodToWorkflowResponse(delegate
			{
				disposable.Dispose();
			});
		}

		public static bool Any(this Enum input, params Enum[] args)
		{
			// This tests equality, not flag bits, and Enum.Equals also requires the same enum
			// type, so a value from another enum with the same number doesn't match.
			return args.Any((Enum arg) => input.Equals(arg));
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static string ToInvariantString(this double a)
		{
			// Formats with the invariant culture, so 3.5 becomes "3.5" whatever the device locale.
			return a.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static WorkflowResponse<T> ToWorkflowResponse<T>(this T a)
		{
			return new WorkflowResponse<T>
			{
				Succeeded = true,
				Data = a
			};
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool IsWaypointAction(this ActionARealiserEnum a)
		{
			// Only the eight Waypoint members listed here count; order-level and plain parcel
			// actions return false.
			return a.Any(new Enum[8]
			{
				ActionARealiserEnum.WaypointAnomalie,
				ActionARealiserEnum.WaypointCommentaire,
				ActionARealiserEnum.WaypointSignature,
				ActionARealiserEnum.WaypointTracking,
				ActionARealiserEnum.WaypointEnlevementColis,
				ActionARealiserEnum.WaypointAnomalieColis,
				ActionARealiserEnum.WaypointLivraisonColis,
				ActionARealiserEnum.WaypointFinDeTracking
			});
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool IsPickupAction(this ActionARealiserEnum a)
		{
			// Covers both parcel and order pickups; IsPickupParcel below drops the order-level
			// EnleverOrdre.
			return a.Any(ActionARealiserEnum.EnleverColis, ActionARealiserEnum.WaypointEnlevementColis, ActionARealiserEnum.EnleverOrdre);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool IsPickupParcel(this ActionARealiserEnum a)
		{
			return a.Any(ActionARealiserEnum.EnleverColis, ActionARealiserEnum.WaypointEnlevementColis);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool IsDeliveryAction(this ActionARealiserEnum a)
		{
			// Covers both parcel and order deliveries; IsDeliveryParcel below drops the
			// order-level LivrerOrdre.
			return a.Any(ActionARealiserEnum.LivrerColis, ActionARealiserEnum.WaypointLivraisonColis, ActionARealiserEnum.LivrerOrdre);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool IsDeliveryParcel(this ActionARealiserEnum a)
		{
			return a.Any(ActionARealiserEnum.LivrerColis, ActionARealiserEnum.WaypointLivraisonColis);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool IsAnomalyAction(this ActionARealiserEnum a)
		{
			return a.Any(ActionARealiserEnum.LitigeOrdre, ActionARealiserEnum.AnomalieOrdre, ActionARealiserEnum.WaypointAnomalie);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool IsWaypointParcelAnomaly(this ActionARealiserEnum a)
		{
			return a == ActionARealiserEnum.WaypointAnomalieColis;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool IsParcelHandling(this ActionARealiserEnum a)
		{
			// Parcel handling means a parcel pickup, a parcel delivery or a waypoint parcel
			// anomaly; order-level actions are excluded.
			return a.IsWaypointParcelAnomaly() || a.IsPickupParcel() || a.IsDeliveryParcel();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool HasValue(this KeyValuePairOfstringstring a)
		{
			// A null pair and a pair with a blank value both count as having no value.
			return a != null && !a.value.IsNullOrWhiteSpace();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsInitialized(this WorkflowEngine engine)
		{
			// The instance must exist and both static services, PlatformSpecific and DataBase,
			// must be set.
			return engine != null && WorkflowEngine.PlatformSpecific != null && WorkflowEngine.DataBase != null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsColorFullImage(this EmbeddedMediasEnum instance)
		{
			return instance.Any(EmbeddedMediasEnum.CustomImage, EmbeddedMediasEnum.MissionStateB, EmbeddedMediasEnum.MissionStateC, EmbeddedMediasEnum.MissionStateE, EmbeddedMediasEnum.MissionStateL, EmbeddedMediasEnum.FlagFrance, EmbeddedMediasEnum.FlagItaly, EmbeddedMediasEnum.FlagNetherlands, EmbeddedMediasEnum.FlagPoland, EmbeddedMediasEnum.FlagSpain, EmbeddedMediasEnum.FlagUnitedKingdom, EmbeddedMediasEnum.Numberplate, EmbeddedMediasEnum.Line);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)][DebuggerHidden]
		public static WorkflowContext CreateWorkflowContext(this WorkflowEngine engine)
		{
			// With a null receiver it falls back to WorkflowManager.CurrentEngine while a workflow
			// is running, and otherwise returns null instead of throwing; both paths build a
			// user-triggered context on the current screen code.
			if (engine != null)
			{
				return engine.CreateWorkflowContext(triggeredByUser: true, engine.ScreenController.CurrentScreenCode);
			}
			if (WorkflowManager.IsRunning)
			{
				return WorkflowManager.CurrentEngine.CreateWorkflowContext(triggeredByUser: true, WorkflowManager.CurrentEngine.ScreenController.CurrentScreenCode);
			}
			return null;
		}

		/// <summary>
		/// A user-triggered context on fromForm's screen (the engine's current screen when null);
		/// with discardCachedData the engine's sessions drop their temporary cached data first, so
		/// the context reads fresh data (wallet account switches).
		/// </summary>
		internal static WorkflowContext CreateWorkflowContext(this WorkflowEngine engine, bool discardCachedData, WorkflowScreen fromForm = null)
		{
			if (engine == null)
			{
				throw new ArgumentNullException(nameof(engine));
			}
			// fromForm's Id takes precedence over the engine's current screen id.
			var context = CreateWorkflowContext(engine, true, fromForm != null ? fromForm.Id : engine.ScreenController.CurrentScreenId);
			if (discardCachedData)
			{
				// The refresh runs after the context exists because it takes the context as its
				// argument.
				engine.GetLocalizationService().RefreshCachedData(context);
			}
			return context;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)][DebuggerHidden]
		public static WorkflowContext CreateWorkflowContext(this WorkflowEngine engine, bool triggeredByUser, string screenId)
		{
			if (engine == null)
			{
				throw new ArgumentNullException("You must provide an engine");
			}
			WorkflowContext context = new WorkflowContext();
			// Order matters: SetCurrentFrame reads context.Screen, so it must come after the
			// Engine assignment and SetScreenCode.
			context.SetUseEngineCache(triggeredByUser);
			context.Engine = engine;
			context.SetScreenCode(screenId);
			context.SetCurrentFrame(context.Screen.GetFrame(context));
			return context;
		}

		internal static JsonSerializerSettings ToJsonSettings(this WorkflowContext context)
		{
			if (context == null || context.Engine == null)
			{
				// Without a context or an engine, the engine-independent default settings are
				// used.
				return WorkflowEngine.GetDefaultJsonSettings();
			}
			return context.Engine.GetJsonSettings();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static T CastTo<T>(this object a)
		{
			// This is a hard cast: a mismatched type throws InvalidCastException, and null throws
			// when T is a value type.
			return (T)a;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static T CastOrDefault<T>(this object a)
		{
			// This is a soft cast: null or a mismatched type gives default(T), such as null, 0 or
			// false.
			if (!(a is T))
			{
				return default(T);
			}
			return (T)a;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static float ToSystemScreenUnit(this int sizeInDips)
		{
			return MathAndUnitTools.ConvertFromDipToPx(sizeInDips);
		}

		public static float? ToSystemScreenUnit(this int? sizeInDips)
		{
			// A missing size stays null rather than being converted as 0.
			if (!sizeInDips.HasValue)
			{
				return null;
			}
			return sizeInDips.Value.ToSystemScreenUnit();
		}
	}
}
