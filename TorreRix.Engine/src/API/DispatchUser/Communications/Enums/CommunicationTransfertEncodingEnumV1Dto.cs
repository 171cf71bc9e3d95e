/*
 * Content transfer encoding, with Unknown at -1 and QuotedPrintable at 0.
 */
namespace TorreRix.Engine.API.DispatchUser.Communications.Enums
{
    public enum CommunicationTransfertEncodingEnumV1Dto
    {
		Unknown = -1,
		QuotedPrintable = 0,
		Base64 = 1,
		SevenBit = 2,
		EightBit = 3
    }
}
