/*
 * Order lifecycle states stored as a byte; values run implicitly from Recorded at 0 to Faulted at
 * 12.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum OrderState
        : byte
    {
        Recorded = 0,

        Assigned,

        Excluded,

        Queued,
        
        Pending,

        Completed,

        Exported,

        Loaded,

        InTransit,

        Stopped,
        
        Shipped,

        Failed,

        Faulted,
    }
}
