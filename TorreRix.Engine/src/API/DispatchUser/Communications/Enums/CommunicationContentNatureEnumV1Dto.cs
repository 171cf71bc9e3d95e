/*
 * Byte-backed content nature: Text (1) or FilePath (2); 0 names no member.
 */
namespace TorreRix.Engine.API.DispatchUser.Communications.Enums
{
    public enum CommunicationContentNatureEnumV1Dto : byte
    {
		Text = 1,
		FilePath = 2
	}
}
