/*
 * Value type of a custom parameter, from Varchar (0) to DateTime (5).
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum CustomParameterType
    {
        Varchar = 0,
        Integer = 1,
        PositiveInteger = 2,
        Decimal = 3,
        PositiveDecimal = 4,
        DateTime = 5
    }
}
