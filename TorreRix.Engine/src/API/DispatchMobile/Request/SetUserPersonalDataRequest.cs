/*
 * Request pairing a boolean flag with each personal data value: email, fax, three phone numbers
 * and six notes.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Petición de actualización del correo electrónico y teléfonos del usuario autenticado.
    /// </summary>
    public class SetUserPersonalDataRequest : RequestTypeBase
    {
        /// <summary>
        /// Flag paired with Email; as a separate field, a false flag and an empty or null Email
        /// stay distinguishable.
        /// </summary>
        public bool ChangeEmail { get; set; }

        public string Email { get; set; }

        public bool ChangeFaxNumber { get; set; }

        public string FaxNumber { get; set; }

        /// <summary>
        /// Each of the three phone numbers has its own flag.
        /// </summary>
        public bool ChangePhoneNumber1 { get; set; }

        public string PhoneNumber1 { get; set; }

        public bool ChangePhoneNumber2 { get; set; }

        public string PhoneNumber2 { get; set; }

        public bool ChangePhoneNumber3 { get; set; }

        public string PhoneNumber3 { get; set; }

        /// <summary>
        /// Notes one to six repeat the same flag-then-value pairing used for the contact fields
        /// above.
        /// </summary>
        public bool ChangeNote1 { get; set; }

        public string Note1 { get; set; }

        public bool ChangeNote2 { get; set; }

        public string Note2 { get; set; }

        public bool ChangeNote3 { get; set; }

        public string Note3 { get; set; }

        public bool ChangeNote4 { get; set; }

        public string Note4 { get; set; }

        public bool ChangeNote5 { get; set; }

        public string Note5 { get; set; }

        public bool ChangeNote6 { get; set; }

        public string Note6 { get; set; }
    }
}
