/*
 * Command that asks for emails of one type about a call for tender to go to the listed individual
 * ids, with a flag marking it as bulk.
 */
namespace TorreRix.Engine.API.DispatchUser.Subcontractors.CallForTenders
{
    using TorreRix.Engine.API.DispatchUser.Communications;
    using System.Collections.Generic;

    public class SendEmailsSubcontractorsCallForTenderCommandV1Dto : IDispatchApiDto
    {
        public string CallForTenderId { get; set; }

        public IList<int> IndividualIds { get; set; }

        public EmailTypeEnumV1Dto EmailType { get; set; }

        public bool IsBulkEmailRequest { get; set; }
    }
}
