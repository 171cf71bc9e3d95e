/*
 * Holds one subcontractor's tender on a call for tender, linked by keys; Price is nullable, so a
 * tender may carry no price.
 */
namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorTenderV1DtoLite : IDispatchApiDto
    {
        public string Id { get; set; }

        public int SubcontractorId { get; set; }

        public string CallForTenderId { get; set; }

        public decimal? Price { get; set; }

        public string Comment { get; set; }

        public bool IsCallForTenderRefused { get; set; }
    }
}
