/*
 * Carries a dispatch user's identity (Id, Login, Name, Locale) and six independent restriction
 * flags as a plain, settable data object implementing IDispatchApiDto.
 */
namespace TorreRix.Engine.API.DispatchUser.Users
{
    public class UserV1Dto : IDispatchApiDto
    {
        public int Id { get; set; }

        public string Login { get; set; }

        public string Name { get; set; }

        public string Locale { get; set; }

        /// <summary>
        /// Each restriction flag is false unless explicitly set.
        /// </summary>
        public bool IsAgenciesRestricted { get; set; }

        public bool IsMissionEntryAgenciesRestricted { get; set; }

        public bool IsCustomersRestricted { get; set; }

        public bool IsPickupSectorsRestricted { get; set; }

        public bool IsDeliverySectorsRestricted { get; set; }

        public bool IsServicesRestricted { get; set; }
    }
}
