/*
 * Custom field value type, numbered 0 to 5 like CustomParameterType.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public enum CustomFieldType
	{
		String = 0,
		Int = 1,
		PositiveInteger = 2,
		Decimal = 3,
		PositiveDecimal = 4,
		DateTime = 5
	}
}
