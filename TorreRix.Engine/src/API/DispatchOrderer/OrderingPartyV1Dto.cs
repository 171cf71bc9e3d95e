/*
 * Holds an ordering party's code, name, login, email and locale; unlike the customer DTOs, it does
 * not implement IDispatchApiDto.
 */
namespace TorreRix.Engine.API.DispatchOrderer
{
    // See OrderingParty.
    public class OrderingPartyV1Dto
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Login { get; set; }
        public string Email { get; set; }
        public string Locale { get; set; }
    }
}
