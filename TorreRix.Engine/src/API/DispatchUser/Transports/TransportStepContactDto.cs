using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
    #region Public classes

    /// <summary>
    /// Represents the contact object from a transport step.
    /// </summary>
    public class TransportStepContactDto : IDispatchApiDto
    {
        #region Public properties

        /// <summary>
        /// Contact name.
        /// </summary>
        [StringLength(128)]
        public string ContactName { get; set; }

        /// <summary>
        /// Contact phone number.
        /// </summary>
        [StringLength(32)]
        [RequiredIf("AlternativePhone", null)]
        [RequiredIf("MobilePhone", null)]
        [RequiredIf("Fax", null)]
        [SkipEmptyStringValidation]
        public string Phone { get; set; }

        /// <summary>
        /// Contact alternative phone number.
        /// </summary>
        [StringLength(32)]
        [RequiredIf("Phone", null)]
        [RequiredIf("MobilePhone", null)]
        [RequiredIf("Fax", null)]
        [SkipEmptyStringValidation]
        public string AlternativePhone { get; set; }

        /// <summary>
        /// Contact mobile phone number.
        /// </summary>
        [StringLength(32)]
        [RequiredIf("Phone", null)]
        [RequiredIf("AlternativePhone", null)]
        [RequiredIf("Fax", null)]
        [SkipEmptyStringValidation]
        public string MobilePhone { get; set; }

        /// <summary>
        /// Contact fax.
        /// </summary>
        [StringLength(32)]
        [RequiredIf("Phone", null)]
        [RequiredIf("AlternativePhone", null)]
        [RequiredIf("MobilePhone", null)]
        [SkipEmptyStringValidation]
        public string Fax { get; set; }

        /// <summary>
        /// Contact email address.
        /// </summary>
        [StringLength(128)]
        [SkipEmptyStringValidation]
        public string Email { get; set; }

        #endregion Public properties
    }

    #endregion Public classes
}
