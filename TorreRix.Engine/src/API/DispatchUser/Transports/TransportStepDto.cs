using System;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
    #region Public classes

    /// <summary>
    /// Represents the transport steps object.
    /// </summary>
    public class TransportStepDto : IDispatchApiDto
    {
        #region Public properties

        /// <summary>
        /// The step number.
        /// </summary>
        [Range(1, int.MaxValue)]
        public int StepId { get; set; }

        /// <summary>
        /// The step address.
        /// </summary>
        public TransportStepAddressDto StepAddress { get; set; }

        /// <summary>
        /// The step contact.
        /// </summary>
        public TransportStepContactDto StepContact { get; set; }

        /// <summary>
        /// The available time intervals for this transport step.
        /// </summary>
        public TransportDateTimeSlotDto StepDate { get; set; }

        #endregion Public properties
    }

    #endregion Public classes
}
