/*
 * Byte-backed sending channel: Email 1, Fax 2, Sms 3.
 */
namespace TorreRix.Engine.API.DispatchUser.Communications.Enums
{
    public enum CommunicationSendingModeEnumV1Dto : byte
    {
		Email = 1,
		Fax = 2,
		Sms = 3
    }
}
