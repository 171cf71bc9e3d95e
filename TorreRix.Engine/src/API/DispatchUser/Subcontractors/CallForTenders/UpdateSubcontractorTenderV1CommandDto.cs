namespace TorreRix.Engine.API.DispatchUser.Subcontractors.CallForTenders
{
    /// <summary>
    /// Records a subcontractor's answer to one tender; RowVersion guards against overwriting a
    /// newer version.
    /// </summary>
    public class UpdateSubcontractorTenderV1CommandDto : IDispatchApiDto
    {
        /// <summary>
        /// The id of the entity to update.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The proposed price for this mission
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// The message about the proposed price.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Flag indicating if the subcontractor accepted (false) or 
        /// refused (true) the call for tender.
        /// </summary>
        public bool IsCallForTenderRefused { get; set; }

        /// <summary>
        /// The concurrency token used to identify version of the entity to update
        /// </summary>
        public byte[] RowVersion { get; set; }
    }
}
