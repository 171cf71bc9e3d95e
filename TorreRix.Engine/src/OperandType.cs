/*
 * Operand kinds: Text 0, DateTime 1, Boolean 2, Numeric 3.
 */
namespace TorreRix.Engine
{
    public enum OperandType
    {
        Text,
        DateTime,
        Boolean,
        Numeric
    }
}
