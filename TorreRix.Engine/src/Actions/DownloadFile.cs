/*
 * Declares an XML-serialized workflow action that downloads a file by one of three routes, chosen
 * in RunCore in priority order. Transport files go to a destination-specific handler. A store file
 * goes to the DispatchStore handler when DispatchStoreFilename is set. Otherwise Url is downloaded
 * over HTTP to Filename after tag replacement. That direct route runs through DownloadFromUrl,
 * which calls the platform layer, flags network errors, registers temporary files and runs the
 * OnFileDownloaded step. Validate requires Filename and Url only for the direct route.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Describes a file to download, locally or from the distant application. 
    /// </summary>
    [XmlRoot("DownloadFile", Namespace = "", IsNullable = false)]
    public sealed class DownloadFile : ProcessAction, IApiDestinationHolder, IWaitScreenAction
    {
        /// <summary>
        /// Matches the DefaultValue of Api, so an element without that attribute deserializes to
        /// NotSet.
        /// </summary>
        public DownloadFile()
        {
            this.Api = RequestApiDestinationEnum.NotSet;
        }
        /// <summary>
        /// Fills both readonly routing tables once, before first use. Transport files go to the web
        /// or mobile handler, and store files have a single DispatchStore entry.
        /// </summary>
        static DownloadFile()
        {
            Actions.DownloadFile.Apis = new Dictionary<RequestApiDestinationEnum, WebFileRequestHandler>
            {
                {
                    RequestApiDestinationEnum.DispatchWeb,
                    WebFileDownloadHandlers.DownloadTransportFiles
                },
                {
                    RequestApiDestinationEnum.DispatchMobile,
                    MissionFileHelpers.DownloadTransportFiles
                }
            };
            Actions.DownloadFile.ApisForDispatchStoreFile = new Dictionary<RequestApiDestinationEnum, StoreFileRequestHandler>
            {
                {
                    RequestApiDestinationEnum.DispatchStore,
                    StoreFileDownloadHandlers.DownloadStoreFile
                }
            };
        }
        /// <summary>
        /// Both delegates share one signature but are distinct types, so each table accepts only
        /// the handler kind it was declared with.
        /// </summary>
        internal delegate IWorkflowResponse WebFileRequestHandler(WorkflowContext context, DownloadFile action);
        internal delegate IWorkflowResponse StoreFileRequestHandler(WorkflowContext context, DownloadFile action);
        private static readonly Dictionary<RequestApiDestinationEnum, DownloadFile.WebFileRequestHandler> Apis;
        private static readonly Dictionary<RequestApiDestinationEnum, DownloadFile.StoreFileRequestHandler> ApisForDispatchStoreFile;
        /// <summary>
        /// Takes precedence over DispatchStoreFilename in RunCore. When it is true, Validate does
        /// not require Filename or Url.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttributeAttribute]
        public bool DownloadTransportFiles { get; set; }
        [XmlAttributeAttribute]
        public string Url { get; set; }
        [XmlAttributeAttribute]
        public string Filename { get; set; }
        [XmlAttributeAttribute]
        public string DispatchStoreFilename { get; set; }
        [XmlAttributeAttribute]
        public string LastForcedModificationDate { get; set; }
        [DefaultValue(false)]
        [XmlAttributeAttribute]
        public bool OnlyIfNewer { get; set; }
        [DefaultValue(false)]
        [XmlAttributeAttribute]
        public bool OnlyIfFileNotExisting { get; set; }
        [XmlAttributeAttribute]
        public string OnFileDownloaded { get; set; }
        [DefaultValue(false)]
        [XmlAttributeAttribute]
        public bool IsTemporaryFile { get; set; }
        [DefaultValue(false)]
        [XmlAttributeAttribute]
        public bool DoNotDownloadFileContents { get; set; }
        [DefaultValue(false)]
        [XmlAttributeAttribute]
        public bool ForceDownload { get; set; }
        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        [XmlAttributeAttribute]
        public RequestApiDestinationEnum Api { get; set; }
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Only this route resolves a destination from Api. The store route always uses
            // DispatchStore, whatever Api holds.
            if (this.DownloadTransportFiles)
            {
                RequestApiDestinationEnum api = ApiDestinationResolver.GetApiDestination(this, context);
                if (!Actions.DownloadFile.Apis.ContainsKey(api))
                {
                    throw new NotSupportedException(api.ToString());
                }
                return Actions.DownloadFile.Apis[api](context, this);
            }
            else
            {
                // Whitespace-only names count as unset, so a value of "  " falls through to the
                // direct URL download.
                if (!string.IsNullOrWhiteSpace(this.DispatchStoreFilename))
                {
                    if (!Actions.DownloadFile.ApisForDispatchStoreFile.ContainsKey(RequestApiDestinationEnum.DispatchStore))
                    {
                        throw new NotSupportedException(RequestApiDestinationEnum.DispatchStore.ToString());
                    }
                    return Actions.DownloadFile.ApisForDispatchStoreFile[RequestApiDestinationEnum.DispatchStore](context, this);
                }
                else
                {
                    return this.DownloadFileByPassingDispatchAPI(context);
                }
            }
        }
        /// <summary>
        /// Returns false to skip a download when a flagged condition already holds, and true when
        /// neither flag is set. A failed existence check is logged, but its Data is still read, so
        /// the decision then rests on whatever that response carries.
        /// </summary>
        internal bool ShouldDownload(WorkflowContext context, string filename)
        {
            if (this.OnlyIfFileNotExisting)
            {
                WorkflowResponse<bool> workflowResponse = WorkflowEngine.PlatformSpecific.FileExists(filename, context);
                if (!workflowResponse.Succeeded)
                {
                    workflowResponse.LogAsError(context);
                }
                if (workflowResponse.Data)
                {
                    return false;
                }
            }
            // Under OnlyIfNewer, an existing file is not downloaded again. It is registered as a
            // temporary file of the current screen and false is returned; no dates are compared in
            // this method.
            if (this.OnlyIfNewer)
            {
                WorkflowResponse<bool> workflowResponse2 = WorkflowEngine.PlatformSpecific.FileExists(filename, context);
                if (!workflowResponse2.Succeeded)
                {
                    workflowResponse2.LogAsError(context);
                }
                if (workflowResponse2.Data)
                {
                    context.Screen.AddTemporaryFile(filename);
                    return false;
                }
            }
            return true;
        }
        private IWorkflowResponse DownloadFileByPassingDispatchAPI(WorkflowContext context)
        {
            // Tags in Filename are resolved against the action's DataSource first, because the
            // existence check needs the final path. Url is resolved only if the download goes
            // ahead.
            string filename = WorkflowEngine.ReplaceTagsInternal(context, this.Filename, base.DataSource);
            if (this.OnlyIfFileNotExisting)
            {
                WorkflowResponse<bool> workflowResponse = WorkflowEngine.PlatformSpecific.FileExists(filename, context);
                if (!workflowResponse.Succeeded)
                {
                    workflowResponse.LogAsError(context);
                }
                // An existing file counts as success, with no download and no OnFileDownloaded
                // step.
                if (workflowResponse.Data)
                {
                    return new WorkflowResponse
                    {
                        Succeeded = true
                    };
                }
            }
            string url = WorkflowEngine.ReplaceTagsInternal(context, this.Url, base.DataSource);
            return this.DownloadFromUrl(filename, url, context);
        }
        internal IWorkflowResponse DownloadFromUrl(string filename, string url, WorkflowContext context)
        {
            // Empty or whitespace inputs return a failed response before anything reaches the
            // platform download.
            if (string.IsNullOrWhiteSpace(filename))
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037964032)
                };
            }
            if (string.IsNullOrWhiteSpace(url))
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037961520)
                };
            }
            // The request carries the resolved filename and url, and it uses a proxy according to
            // the engine option ForcerProxyHttp.
            WorkflowResponse workflowResponse = WorkflowEngine.PlatformSpecific.DownloadFileLocally(new HttpFileDownloadRequestParameter
            {
                HttpMethod = StreamStateHolder.GetString(-2037944893),
                Filename = filename,
                Url = url,
                UseProxy = context.Engine.Options.ForcerProxyHttp
            }, context);
            // A null platform result becomes a user error naming the file, so the steps below
            // always have a response to inspect.
            if (workflowResponse == null)
            {
                workflowResponse = new WorkflowResponse
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037961473), filename)
                };
            }
            // A response not marked for return to the caller goes back early. Before it does, a
            // network failure that is not an HTTP protocol error gets IsNetworkError.
            // Temporary-file registration and OnFileDownloaded are skipped on this path.
            if (!workflowResponse.ReturnThisResponseToCaller)
            {
                if (workflowResponse.Error != null && WorkflowEngine.PlatformSpecific.IsNetworkException(workflowResponse.Error) && !workflowResponse.Error.IsHttpProtocolException())
                {
                    workflowResponse.IsNetworkError = true;
                }
                return workflowResponse;
            }
            // Only successful downloads flagged as temporary are registered with the screen.
            if (workflowResponse.Succeeded && this.IsTemporaryFile)
            {
                context.Screen.AddTemporaryFile(filename);
            }
            // A failure keeps its own message if it has one. Otherwise a generic message naming
            // the file is filled in, and the hook below is skipped.
            if (!workflowResponse.Succeeded && string.IsNullOrWhiteSpace(workflowResponse.UserFriendlyErrorMessage))
            {
                workflowResponse.UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037961473), filename);
            }
            else if (!string.IsNullOrWhiteSpace(this.OnFileDownloaded))
            {
                // Reached on success, and also on a failure that already carried a message. The
                // file name is passed to the step. A failing step is only logged, so the download
                // response is returned as it was.
                IWorkflowResponse workflowResponse3 = WorkflowEngine.Exec(this.OnFileDownloaded, context, filename);
                if (!workflowResponse3.Succeeded)
                {
                    workflowResponse3.LogAsError(context);
                }
            }
            return workflowResponse;
        }
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Filename and Url are required only for the direct route. The transport and store
            // routes are checked only by base.Validate.
            if (string.IsNullOrWhiteSpace(this.DispatchStoreFilename) && !this.DownloadTransportFiles)
            {
                if (string.IsNullOrWhiteSpace(this.Filename))
                {
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037961588)
                    };
                }
                if (string.IsNullOrWhiteSpace(this.Url))
                {
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037961563)
                    };
                }
            }
            return base.Validate(context);
        }
    }
}
