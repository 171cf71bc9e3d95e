/*
 * Starts document generation for DispatchWeb shipments. When the DispatchWeb REST client is not
 * logged in, RunCore returns success and does nothing. Otherwise it gets shipments through
 * ShipmentHelpers, passing this action as the settings. It then drops shipments without a QuoteId
 * and calls CreateReport once for the whole list or once per shipment. Validate rejects two
 * configurations before the action runs.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using TorreRix.Engine.Actions.DispatchWeb.Generation;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.Events.Args;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums.DispatchWeb;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// Dispatch Web - Lance la génération du document
    /// </summary>
    [XmlRoot("BeginMissionReportGeneration", Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(ShipmentDocumentEnum))]
    public sealed partial class BeginMissionReportGeneration : ProcessAction, ITransportMissionSettings, IWaitScreenAction
    {
        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="BeginMissionReportGeneration"/> class.
        /// </summary>
        public BeginMissionReportGeneration() : base()
        {
            // Matches the DefaultValue attribute on TypeDocument. When the XML omits that
            // attribute, the object still holds BordereauCourant.
            TypeDocument = ShipmentDocumentEnum.BordereauCourant;
        }
        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Gets or sets a value indicating whether a single document is generated for all missions.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool MutualiserLaGenerationDuDocument { get; set; }

        /// <summary>
        /// Gets or sets a value depending whether documents are downloadable locally once generated or not (generates with report instead).
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool DownloadFileLocallyInBackground { get; set; }

        [XmlAttribute]
        public string NomDuFichierPdf { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show wait screen].
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool EcranAttente { get; set; }

        [XmlAttribute]
        public string TransportIds { get; set; }

        /// <summary>
        /// Validate rejects any action where this is true.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ApplyOnMissionBeingCreated { get; set; }

        /// <summary>
        /// Must be set when DownloadFileLocallyInBackground is false, or Validate fails.
        /// </summary>
        [XmlAttribute]
        public string OnReportGeneration { get; set; }

        [DefaultValue(ShipmentDocumentEnum.BordereauCourant)]
        [XmlAttribute]
        public ShipmentDocumentEnum TypeDocument { get; set; }
        #endregion Public properties

        #region Methods


        /// <summary>
        /// Executes the action for the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>IWorkflowResponse.</returns>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // When there is no DispatchWeb session, no document is generated and the workflow
            // continues as if it had succeeded.
            if (!context.Engine.GetLocalizationService().GetRestClient(RequestApiDestinationEnum.DispatchWeb).IsLogged)
                return new WorkflowResponse { Succeeded = true };

            // The action passes itself as the settings that decide which shipments are fetched or
            // created. A failure is returned directly.
            var missionsResponse = ShipmentHelpers.GetShipmentsOrCreateMission(this, context);
            if (!missionsResponse.Succeeded)
                return missionsResponse;

            // Shipments without a QuoteId are removed from the list before any generation. A
            // single error is logged when at least one was removed.
            if (missionsResponse.Data.SafeRemoveAll(m => !m.QuoteId.HasValue) > 0)
            {
                LoggingTools.LogError("Un transport de la liste ne possédant pas de devis, il sera ignoré lors de la récupération du bordereau", true, context);
            }

            // In shared mode every remaining shipment goes into one CreateReport call, and its
            // response is returned as is.
            if (MutualiserLaGenerationDuDocument)
            {
                return CreateReport(missionsResponse.Data, context);
            }

            // Otherwise there is one CreateReport call per shipment. The first failure stops the
            // loop, and documents already started for earlier shipments are not undone.
            foreach (var mission in missionsResponse.Data)
            {
                var response = CreateReport(new List<TorreRix.Engine.API.DispatchWeb.Shipment> { mission }, context);
                if (!response.Succeeded)
                {
                    return response;
                }
            }
            // Also reached when the list is empty, so zero shipments count as success.
            return new WorkflowResponse { Succeeded = true };
        }

        #endregion Methods

        #region Processing



        /// <summary>
        /// Runs the two checks of this action before the base validation. Either failing check
        /// returns an unsuccessful response with a user-facing message.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Without a local download and without OnReportGeneration, nothing would receive the
            // generated document.
            if (!DownloadFileLocallyInBackground && OnReportGeneration.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "La propriété 'DownloadFileLocallyInBackground' est à 'false' mais la propriété 'ActionApresGeneration' n'est pas définie. Il sera impossible d'utiliser le résultat du résultat. Veuillez corriger cette action.", };
            }

            if (ApplyOnMissionBeingCreated)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Propriété 'ApplyOnMissionBeingCreated' non supportée. Utilisez BeginShipmentReportGeneration." };
            }

            return base.Validate(context);
        }

        #endregion Processing
    }
}
