/*
 * Byte-backed recipient role: To 1, Cc 2, Bcc 3; 0 names no member.
 */
namespace TorreRix.Engine.API.DispatchUser.Communications.Enums
{
    public enum CommunicationRecipientTypeEnumV1Dto : byte
    {
		To = 1,
		Cc = 2,
		Bcc = 3
    }
}
