/*
 * Source of a customer term search: Code 0, Label 1.
 */
namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public enum TermSearchSourceV1Enum
    {
        Code = 0,
        Label = 1
    }
}
