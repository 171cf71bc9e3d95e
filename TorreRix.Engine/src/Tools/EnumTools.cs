/*
 * Turns enum member names into TEnum values through a string switch that is compiled once for each
 * closed TEnum type. If compiling fails, Convert falls back to Enum.Parse. GetValues lists the
 * enum's values.
 */
namespace TorreRix.Engine.Tools
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Runtime.CompilerServices;

	public static class EnumTools<TEnum>
	{
		/// <summary>
		/// Set by the static initializer when TEnum is first used; null means compiling failed, and
		/// Convert then uses Enum.Parse.
		/// </summary>
		private static readonly Func<string, TEnum> convertFunc = GetConvertFunc();

		private static Func<string, TEnum> GetConvertFunc()
		{
			try
			{
				ParameterExpression param = Expression.Parameter(typeof(string));
				Type type = typeof(TEnum);
				Expression[] lambdaBlocks = new Expression[1];

				// The switch compares the input with each member's ToString name using string
				// equality, so only exact, case-sensitive names match; any other text reaches the
				// default block and throws a plain Exception.
				lambdaBlocks[0] = Expression.Switch(
								type,
								param,
								Expression.Block(
										typeof(TEnum),
										new Expression[] {
										Expression.Throw(Expression.New(typeof(Exception).GetConstructor(Type.EmptyTypes))),
										Expression.Default(typeof(TEnum))
										}),
								null,
								Enum.GetValues(typeof(TEnum)).Cast<object>().Select(x => Expression.SwitchCase(Expression.Constant(x), Expression.Constant(x.ToString()))).ToArray()
							);

				return Expression.Lambda<Func<string, TEnum>>(Expression.Block(type, lambdaBlocks), param).Compile();
			}
			catch (InvalidProgramException)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TEnum Convert(string value)
		{
			// When convertFunc is null, parsing falls to Enum.Parse, which also accepts inputs the
			// compiled switch rejects.
			return convertFunc != null ? convertFunc(value) : (TEnum)System.Enum.Parse(typeof(TEnum), value);
		}

		public static IEnumerable<TEnum> GetValues()
		{
			return System.Enum.GetValues(typeof(TEnum)).Cast<TEnum>();
		}
	}
}
