/*
 * Byte-backed email priority where lower non-zero numbers are more urgent.
 */
namespace TorreRix.Engine.API.DispatchUser.Communications.Enums
{
    public enum EmailPriorityEnumV1Dto : byte
    {
        None = 0,
		VeryUrgent = 1,
		Urgent = 2,
		Normal = 3,
		NonUrgent = 4,
		Low = 5
    }
}
