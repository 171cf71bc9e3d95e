using System;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Enums.DispatchWeb;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    /// <summary>
    /// Shipment report or document.
    /// </summary>
    public sealed class ShipmentReportViewModel : ViewModelBase
    {
        public ShipmentReportViewModel()
        {
        }

        internal ShipmentReportViewModel(WorkflowContext workflowContext)
            : base(workflowContext)
        {
        }

        /// <summary>
        /// Transporter ID.
        /// </summary>
        public int TransportId { get; set; }

        /// <summary>
        /// Document or report kind.
        /// </summary>
        public ShipmentDocumentEnum Kind { get; set; }

        /// <summary>
        /// Filename.
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// Indique si le fichier est disponible localement.
        /// </summary>
        public bool IsAvailableLocally { get; set; }

        /// <summary>
        /// Track ID.
        /// </summary>
        public string TrackId { get; set; }

        /// <summary>
        /// Download guid.
        /// </summary>
        public string DownloadGuid { get; set; }

        /// <summary>
        /// Builds URL.
        /// </summary>
        /// <param name="workflowContext">Workflow context.</param>
        /// <param name="directDownload">Direct download.</param>
        /// <returns>URL.</returns>
        private string BuildUrl(WorkflowContext workflowContext, FlowBoolean directDownload)
        {
            // Invariant culture keeps the query string free of culture-specific formatting. Other
            // values are inserted as is; the file name is URL encoded so that '&', '?', '#' or
            // spaces stay part of its value.
            return string.Format(
              System.Globalization.CultureInfo.InvariantCulture,
              "{0}{1}?trackId={2}&Guid={3}&Filename={4}&DirectDownload={5}",
              workflowContext.Engine.Options.DispatchWeb.DispatchWebWebServiceUrl,
              "/Services/api/file/DownloadFromFtpFile",
              this.TrackId,
              this.DownloadGuid,
              this.Filename == null ? null : Uri.EscapeDataString(this.Filename),
              directDownload.ToBooleanEnglishName());
        }

        /// <summary>
        /// Gets download url.
        /// </summary>
        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        internal string DownloadUrl
        {
            get {
                // Without a download guid no link is built and null is returned.
                if (this.DownloadGuid.IsNullOrWhiteSpace())
            {
                return null;
            }

            // A new workflow context is created on each read, so the base service URL is taken
            // from the current engine options every time.
            return this.BuildUrl(this.CreateWorkflowContext(), false);
          }
        }

        /// <summary>
        /// Gets direct download url.
        /// </summary>
        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        internal string DirectDownloadUrl
        {
            get
            {
                // Same rule as DownloadUrl; the two links differ only in the DirectDownload flag.
                if (this.DownloadGuid.IsNullOrWhiteSpace())
                {
                    return null;
                }

                return this.BuildUrl(this.CreateWorkflowContext(), true);
            }
        }
    }
}
