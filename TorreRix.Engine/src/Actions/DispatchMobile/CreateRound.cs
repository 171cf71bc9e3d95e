/*
 * Creates a round on the dispatch server from a label and a ¤-separated list of transport ids,
 * with an optional representative transport. RunCore resolves the workflow tags in both attributes
 * and sends a CreateRoundRequest. When asked, it stores the new round id and the representative
 * transport id in the current frame. It then hands the single response to the shared
 * download-success handling as a round view model. Validate rejects a request for a representative
 * transport when the TransportIds attribute is blank.
 */
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.API.DispatchMobile.Progress;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot(ElementName = "CreateRound", Namespace = "", IsNullable = false)]
    public sealed class CreateRound : ProcessAction, IDownloadDataAction
    {
        #region Properties

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }

        [XmlAttribute]
        public string OnDownloadSucceeded { get; set; }

        [XmlAttribute]
        public string OnNoResult { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool SetRoundIdInContext { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool SetRepresentativeTransportIdInContext { get; set; }

        [XmlAttribute]
        public string Label { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool CreateRoundRepresentativeTransport { get; set; }

        /// <summary>
        /// All transport ids, separated by the ¤ character.
        /// </summary>
        [XmlAttribute]
        public string TransportIds { get; set; }

        #endregion Properties

        #region Methods

        internal override IWorkflowResponse RunCore(WorkflowContext ctx)
        {
            // Tags are replaced before the split on '¤', so one tag may expand into several
            // separated ids.
            var createRoundResponse = MobileDispatchHelpers.MarshalWebCallWithCreateRoundRequestClass(new CreateRoundRequest
            {
                Label = WorkflowEngine.ReplaceTagsInternal(ctx, Label, DataSource),
                CreateTransport = CreateRoundRepresentativeTransport,
                TransportIds = StringExtensions.SplitToInts(WorkflowEngine.ReplaceTagsInternal(ctx, TransportIds, DataSource), '¤', ctx)
            }, AutoWaitScreen, ctx);

            // A failed creation is returned before any value is written to the context.
            if (!createRoundResponse.Succeeded) return createRoundResponse;

            if (SetRoundIdInContext)
            {
                ctx.GetCurrentFrame().SetValue(ElementMetierEnum.AttributIdTournee, createRoundResponse.Data.RoundId);
            }
            // The representative transport id is stored only when a representative transport was
            // requested, even if SetRepresentativeTransportIdInContext is set on its own.
            if (SetRepresentativeTransportIdInContext && CreateRoundRepresentativeTransport)
            {
                ctx.GetCurrentFrame().SetValue(ElementMetierEnum.AttributIdOtRepresentantTournee, createRoundResponse.Data.TransportId);
            }

            // The one response is wrapped in a one-element array, so the shared handler treats it
            // like a download with a single result; this action is passed along with it.
            return ViewModelFactories.OnDownloadSucceeded<CreateRoundResponse, RoundViewModel>(this, new[] { createRoundResponse.Data }, ctx);
        }

        internal override IWorkflowResponse Validate(WorkflowContext ctx)
        {
            // The raw attribute is checked before any tag replacement, so a tag that later
            // resolves to an empty list still passes validation.
            if (CreateRoundRepresentativeTransport && TransportIds.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "CreateRoundActionMissingAddTransportIdsLabel" };
            }

            return base.Validate(ctx);
        }

        #endregion Methods
    }
}
