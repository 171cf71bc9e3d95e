namespace TorreRix.Engine.API.DispatchUser.Transports
{
    /// <summary>
    /// Pickup step of a transport (TransportDto.PickupStep).
    /// </summary>
    public class TransportPickupStepDto : TransportStepDto
    {
    }

    /// <summary>
    /// Delivery step of a transport (TransportDto.DeliveryStep).
    /// </summary>
    public class TransportDeliveryStepDto : TransportStepDto
    {
    }

    /// <summary>
    /// One sender comment of a transport (TransportV1Dto.Comments).
    /// </summary>
    public class TransportCommentV1Dto : IDispatchApiDto
    {
    }
}
