/*
 * Replaces the service on one or more transports by handing the work to a handler chosen by API
 * destination. ApisDispatcher maps DispatchWeb and DispatchMobile to their static handlers.
 * RunCore resolves the destination through ApiDestinationResolver, replaces tags in TransportIds
 * and passes the action itself, so the handler can read ServiceCode and the other settings.
 * Validate refuses the action in background jobs.
 */
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Internals;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
    [XmlRoot("ReplaceTransportService", Namespace = "", IsNullable = false)]
    public sealed class ReplaceTransportService : ProcessAction,
        IApiDestinationHolder, IExecutableAction, ITransportSelector, ITransportMissionSettings
    {

        /// <summary>
        /// XmlSerializer leaves a property unset when its attribute is absent, so these constructor
        /// values are what a deserialized action holds; they match the DefaultValue attributes
        /// below.
        /// </summary>
        public ReplaceTransportService()
        {
            this.Api = RequestApiDestinationEnum.NotSet;
            ApplyOnMissionBeingCreated = true;
        }


        #region Props

        [DefaultValue(true)]
        [XmlAttribute]
        public bool ApplyOnMissionBeingCreated { get; set; }


        [XmlAttribute]
        public string TransportIds { get; set; }

        [XmlAttribute]
        public string ServiceCode { get; set; }

        [XmlAttribute]
        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        public RequestApiDestinationEnum Api { get; set; }

        #endregion
        #region Actions Pipeline

        /// <summary>
        /// The signature shared by the handlers: the context, the tag-replaced TransportIds string,
        /// and this action.
        /// </summary>
        private delegate IWorkflowResponse TransportServiceHandler(WorkflowContext workflowContext, string trInstance, ReplaceTransportService setServicesToInstance);


        /// <summary>
        /// Static and built once; only the two listed destinations have a handler, and any other
        /// destination makes RunCore throw NotSupportedException.
        /// </summary>
        static readonly System.Collections.Generic.Dictionary<RequestApiDestinationEnum, TransportServiceHandler> ApisDispatcher =
           new System.Collections.Generic.Dictionary<RequestApiDestinationEnum, TransportServiceHandler>()
           {
                {RequestApiDestinationEnum.DispatchWeb, SetWebServiceTransportMethod.ProcessDispatchWeb},
                {RequestApiDestinationEnum.DispatchMobile, SetMobileDispatchDataProvider.ProcessDispatchMobile}
           };

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Actions in background jobs fail validation with a user-friendly message before the
            // base checks run.
            if (BackgroundJob)
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = MessageConsts.ActionBlockNotAllowInBackgroundJobs
                };
            }

            // This version's context holds no components or reference data source of its own: the
            // base run gets the context as it is.
            return base.Validate(context);
        }
        #endregion

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The replacement is done by the handler of the server the action talks to; a server with no
            // handler is not supported.
            RequestApiDestinationEnum api = ApiDestinationResolver.GetApiDestination(this, context);
            if (!ApisDispatcher.ContainsKey(api))
            {
                throw new System.NotSupportedException(api.ToString());
            }

            return ApisDispatcher[api](context, WorkflowEngine.ReplaceTagsInternal(context, this.TransportIds, this.DataSource), this);
        }
    }
}
