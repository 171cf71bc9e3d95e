/*
 * Email type: None 0, then the two call-for-tender kinds at 1 and 2.
 */
namespace TorreRix.Engine.API.DispatchUser.Communications
{
    public enum EmailTypeEnumV1Dto
    {
        None = 0,
        SubcontractorCallForTenderOnQuotation,
        SubcontractorCallForTenderOnMission,
    }
}
