using System;
using System.Collections.Generic;
using System.IO;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation.DispatchWeb;
using TorreRix.Engine.ViewModels.DispatchMobileWeb;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// DownloadFile with DownloadTransportFiles: each file of the current frame's transports is
    /// downloaded from its link (MissionFileViewModel: the server's DownloadMissionFile or
    /// ProofOfDelivery call) to its local name, unless ShouldDownload skips it (ForceDownload
    /// downloads it anyway, DoNotDownloadFileContents only lists it). The first failure stops.
    /// </summary>
    internal static class TransportFileDownloads
    {
        internal static IWorkflowResponse Download(IEnumerable<MissionFileViewModel> files, DownloadFile action, WorkflowContext context, Action<string> downloaded)
        {
            foreach (MissionFileViewModel file in files)
            {
                if (action.DoNotDownloadFileContents || (!action.ForceDownload && !action.ShouldDownload(context, file.NomFichierLocal)))
                {
                    continue;
                }

                IWorkflowResponse response = action.DownloadFromUrl(file.NomFichierLocal, file.Url, context);
                if (!response.Succeeded)
                {
                    return response;
                }

                downloaded(file.NomFichierLocal);
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }

    internal static class WebFileDownloadHandlers
    {
        /// <summary>
        /// DispatchWeb: the proofs of delivery the orderer's session holds for the frame's shipments.
        /// </summary>
        internal static IWorkflowResponse DownloadTransportFiles(WorkflowContext context, DownloadFile action)
        {
            var orderer = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
            var entities = context.GetCurrentFrame().GetEntities() as DispatchWebEntities;
            var files = new List<MissionFileViewModel>();
            foreach (var shipment in entities?.Shipments ?? new List<API.DispatchWeb.Shipment>())
            {
                if (shipment.Id.HasValue && orderer?.ProofOfDeliveries != null && orderer.ProofOfDeliveries.SafeContainsKey(shipment.Id.Value))
                {
                    foreach (var proof in orderer.ProofOfDeliveries.Get(shipment.Id.Value))
                        files.Add(new MissionFileViewModel(shipment, proof, context));
                }
            }

            return TransportFileDownloads.Download(files, action, context, name => { });
        }
    }

    internal static class MissionFileHelpers
    {
        /// <summary>
        /// DispatchMobile: the files of the frame's transports; each downloaded one is kept in the
        /// driver's cache under its transport (MobileCache.MissionFiles).
        /// </summary>
        internal static IWorkflowResponse DownloadTransportFiles(WorkflowContext context, DownloadFile action)
        {
            var missions = MissionLoader.GetMissions(action, null, context);
            if (!missions.Succeeded)
            {
                return missions;
            }

            var cache = MobileDispatchHelpers.GetDriverContext(context)?.Cache;
            foreach (var mission in missions.Data)
            {
                var files = (mission.MissionFiles ?? new List<API.DispatchMobile.MissionFile>()).ConvertAll(file => new MissionFileViewModel(mission, file, context));
                IWorkflowResponse response = TransportFileDownloads.Download(files, action, context, name =>
                {
                    if (cache == null)
                        return;
                    if (!cache.MissionFiles.SafeContainsKey(mission.InternalMissionID))
                        cache.MissionFiles[mission.InternalMissionID] = new FlowList<string>();
                    if (!cache.MissionFiles[mission.InternalMissionID].Contains(name))
                        cache.MissionFiles[mission.InternalMissionID].Add(name);
                });
                if (!response.Succeeded)
                {
                    return response;
                }
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }

    internal static class StoreFileDownloadHandlers
    {
        /// <summary>
        /// DispatchStore: the store file (DispatchStoreFilename, tags replaced) is fetched from the
        /// store's address, as the workflow's own files are, to Filename or else to its own name.
        /// </summary>
        internal static IWorkflowResponse DownloadStoreFile(WorkflowContext context, DownloadFile action)
        {
            string storeFile = WorkflowEngine.ReplaceTagsInternal(context, action.DispatchStoreFilename, action.DataSource);
            string storeUrl = (context.Engine.Options.ApplicationStore.URLWebServiceDrarenoStore ?? string.Empty).TrimEnd('/') + "/";
            string url = Uri.IsWellFormedUriString(storeFile, UriKind.Absolute) ? storeFile : storeUrl + storeFile.TrimStart('/');
            string filename = WorkflowEngine.ReplaceTagsInternal(context, action.Filename, action.DataSource);
            if (filename.IsNullOrWhiteSpace())
            {
                filename = Path.GetFileName(storeFile);
            }

            if (!action.ForceDownload && !action.ShouldDownload(context, filename))
            {
                return new WorkflowResponse { Succeeded = true };
            }

            return action.DownloadFromUrl(filename, url, context);
        }
    }
}
