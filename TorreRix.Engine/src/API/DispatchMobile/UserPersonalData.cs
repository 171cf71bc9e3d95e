/*
 * Plain data holder for a user's contact details: one email, one fax, three phone numbers and six
 * free-text notes, all settable strings with no checks.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class UserPersonalData
    {
        public string Email { get; set; }
        public string FaxNumber { get; set; }
        public string PhoneNumber1 { get; set; }
        public string PhoneNumber2 { get; set; }
        public string PhoneNumber3 { get; set; }
        public string Note1 { get; set; }
        public string Note2 { get; set; }
        public string Note3 { get; set; }
        public string Note4 { get; set; }
        public string Note5 { get; set; }
        public string Note6 { get; set; }
    }
}
