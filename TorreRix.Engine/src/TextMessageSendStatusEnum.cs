/*
 * Text message send results: 0 to 4 run implicitly, then explicit codes 42, 43 and 666.
 */
namespace TorreRix.Engine
{
    public enum TextMessageSendStatusEnum
    {
        Ok = 0,
        GenericFailure,
        RadioOff,
        NullPdu,
        NoService,
        Other = 42,
        InvalidRecipient = 43,
        ContentTooLong = 666,
    }
}
