/*
 * Returns the count of emails sent to subcontractors by one send request.
 */
namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SendEmailsToSubcontractorsResultV1Dto : IDispatchApiDto
    {
        public int EmailsSentCount { get; set; }
    }
}
