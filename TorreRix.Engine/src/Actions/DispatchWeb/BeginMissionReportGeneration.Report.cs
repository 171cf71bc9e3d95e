using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchWeb;
using TorreRix.Engine.Enums.DispatchWeb;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    public sealed partial class BeginMissionReportGeneration
    {
        /// <summary>
        /// Asks the server to generate one TypeDocument for the missions (by their quotation). With
        /// DownloadFileLocallyInBackground the document joins the orderer's pending documents (its
        /// background tick downloads it and runs OnReportReady); OnReportGeneration runs for each
        /// mission with the generated document.
        /// </summary>
        private IWorkflowResponse CreateReport(List<Shipment> missions, WorkflowContext context)
        {
            var ids = new List<int>();
            foreach (var mission in missions)
            {
                ids.Add(mission.QuoteId.Value);
            }

            var response = DispatchWebModels.Execute<InitOrderReportGenerationResponse>(new InitOrderReportGenerationRequest { InternalOrderId = ids, ReportType = (int)TypeDocument }, EcranAttente, context);
            if (!response.Succeeded)
            {
                return response;
            }

            var orderer = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
            var fileName = WorkflowEngine.ReplaceTagsInternal(context, NomDuFichierPdf, DataSource);
            foreach (var mission in missions)
            {
                var document = new PendingShipmentDocumentCache
                {
                    TrackId = mission.TrackId,
                    DownloadGuid = response.Data.DownloadGuid,
                    DocumentName = fileName.IsNullOrWhiteSpace() ? mission.TrackId + ".pdf" : fileName
                };
                if (DownloadFileLocallyInBackground && orderer != null && mission.Id.HasValue)
                {
                    orderer.PendingShipmentDocumentGeneration.GetOrAddDefault(mission.Id.Value, new FlowDictionary<ShipmentDocumentEnum, PendingShipmentDocumentCache>()).Set(TypeDocument, document);
                }

                if (!OnReportGeneration.IsNullOrWhiteSpace())
                {
                    var report = new ShipmentReportViewModel(context) { Filename = document.DocumentName, Kind = TypeDocument, TransportId = mission.Id.GetValueOrDefault(), IsAvailableLocally = false, TrackId = document.TrackId, DownloadGuid = document.DownloadGuid };
                    ViewModelBase.SetViewModelFlags(context, report);
                    var generated = WorkflowEngine.Exec(OnReportGeneration, context, report);
                    if (!generated.Succeeded || generated.ReturnThisResponseToCaller)
                    {
                        return generated;
                    }
                }
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }
}
