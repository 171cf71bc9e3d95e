/*
 * Holds small numeric helpers that return FlowNumeric. They convert minutes and seconds to
 * milliseconds, scale sizes by the screen ratio that WorkflowEngine.PlatformSpecific reports, and
 * convert between degrees and radians. They also evaluate tag-substituted expressions as
 * conditions and build per-key sums over a dictionary.
 */
namespace TorreRix.Engine.Tools
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using TorreRix.Engine.Core;

	public static class MathAndUnitTools
	{
		/// <summary>
		/// The uint is cast to int and multiplied in int before conversion, so inputs above 35791
		/// minutes go past the int range.
		/// </summary>
		public static FlowNumeric MinuteToMs(uint s)
		{
			return (int)s * 60 * 1000;
		}

		/// <summary>
		/// Multiplication is in int, so inputs above 2147483 seconds go past the int range.
		/// </summary>
		public static FlowNumeric SecondToMs(this uint s)
		{
			return (int)s * 1000;
		}

		internal static FlowNumeric IntSecondToMs(int s)
		{
			return s * 1000;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static FlowNumeric PixelToSp(this FlowNumeric pixel)
		{
			return pixel * WorkflowEngine.PlatformSpecific.GetScreenRatio();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static FlowNumeric ConvertFromDipToPx(this int sizeInDp)
		{
			// Zero returns 0 rather than the 0.5 offset the formula below would add.
			if (sizeInDp == 0)
			{
				return 0;
			}

			// The added 0.5 is a rounding offset; for example 10 dp at a ratio of 2 gives 20.5.
			return sizeInDp * WorkflowEngine.PlatformSpecific.GetScreenRatio() + 0.5f;
		}

		/// <summary>
		/// 주어진 pixel 정보를 단말의 밀도를 고려하여 DIP(Density-independent pixel)로 변환한다.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static FlowNumeric ConvertFromPxToDip(this int sizeInPx)
		{
			if (sizeInPx == 0)
			{
				return 0;
			}

			// Divides instead of multiplying; for example 30 px at a ratio of 2 gives 15.5.
			return sizeInPx / WorkflowEngine.PlatformSpecific.GetScreenRatio() + 0.5f;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static FlowNumeric DegreesToRadians(FlowNumeric degree)
		{
			// For example, 180 degrees gives π.
			return degree * (FlowNumeric)Math.PI / 180.0m;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static FlowNumeric RadiansToDegrees(FlowNumeric radian)
		{
			return radian / (FlowNumeric)Math.PI * 180.0m;
		}

		public static bool ExpressionIsTrue(
			this string expr,
			WorkflowContext workflowContext)
		{
			return IsExpressionPositive(workflowContext, expr, null);
		}

		internal static bool IsExpressionPositive(
			WorkflowContext workflowContext,
			string replacedExpr,
			object parameterValues)
		{
			// Tags are replaced first, then the text is evaluated; a result of zero or below
			// counts as false.
			return MiscTools.Eval(WorkflowEngine.ReplaceTagsInternal(workflowContext, replacedExpr, parameterValues)) > 0;
		}

		/// <summary>
		/// Each key gets the sum of every other entry's value, excluding its own; for example {a:1,
		/// b:2, c:4} gives a:6, b:5, c:3. Empty input gives an empty result.
		/// </summary>
		internal static FlowDictionary<string, FlowNumeric> AggregateByKey(Dictionary<string, FlowNumeric> @this)
		{
			var newDict = new FlowDictionary<string, FlowNumeric>();

			foreach (var paramName in @this.Keys)
			{
				newDict[paramName] = 0;
				foreach (var valuePair in @this)
				{
					if (valuePair.Key == paramName)
					{
						continue;
					}

					newDict[paramName] += valuePair.Value;
				}
			}

			return newDict;
		}
	}
}
