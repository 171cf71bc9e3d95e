namespace TorreRix.Engine
{
    /// <summary>
    /// Plain data holder for a pending shipment document; every field is null until set and no
    /// value is validated, so a guid that does not parse is still stored.
    /// </summary>
    public class PendingShipmentDocumentCache
    {
        private string trackId;
        private string downloadGuid;
        private string documentName;

        /// <summary>
        /// Gets or sets the track id.
        /// </summary>
        public string TrackId
        {
            get => this.trackId;
            set => this.trackId = value;
        }

        /// <summary>
        /// Gets or sets the download guid.
        /// </summary>
        public string DownloadGuid
        {
            get => this.downloadGuid;
            set => this.downloadGuid = value;
        }

        /// <summary>
        /// Gets or sets the name of the document.
        /// </summary>
        public string DocumentName
        {
            get => this.documentName;
            set => this.documentName = value;
        }
    }
}
