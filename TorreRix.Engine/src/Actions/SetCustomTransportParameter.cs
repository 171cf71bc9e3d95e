/*
 * Writes a custom parameter, identified by a code, through whichever dispatch API the action
 * targets. RunCore replaces tags in Value and Code, asks ApiDestinationResolver for the
 * destination, and calls the matching handler from a static table, passing the inherited
 * DoNotChangeLocalData flag along. AddOrUpdateParameter is a shared helper that inserts or updates
 * one entry of a parameter cache collection.
 */
using TorreRix.Engine.Actions.Interfaces;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Database.Tables;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
    [XmlRoot("SetCustomTransportParameter", Namespace = "", IsNullable = false)]
    public sealed class SetCustomTransportParameter : ProcessAction, IApiDestinationHolder, IExecutableAction
    {
        /// <summary>
        /// Every handler in the table must take these arguments in this order.
        /// </summary>
        private delegate IWorkflowResponse TransportParameterHandler(bool doNotChangeLocalData, string code, string value, WorkflowContext workflowContext);

        /// <summary>
        /// Only DispatchWeb and DispatchMobile have a handler; any other resolved destination makes
        /// RunCore throw NotSupportedException.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, TransportParameterHandler> _fonctionsByApi = new Dictionary<RequestApiDestinationEnum, TransportParameterHandler>
        {
            {
                RequestApiDestinationEnum.DispatchWeb,
                CustomFieldFilterCapture.SetCustomOrderParameter
            },
            {
                RequestApiDestinationEnum.DispatchMobile,
                NameCapture.SetCustomMissionParameter
            }
        };

        [XmlAttribute]
        public string Code { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        public SetCustomTransportParameter()
        {
            Api = RequestApiDestinationEnum.NotSet;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            var value = WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource);
            var code = WorkflowEngine.ReplaceTagsInternal(workflowContext, Code, DataSource);
            var requestApiDestinationEnum = ApiDestinationResolver.GetApiDestination(this, workflowContext);
            if (!_fonctionsByApi.ContainsKey(requestApiDestinationEnum))
            {
                throw new NotSupportedException(requestApiDestinationEnum.ToString());
            }

            // The handler's response, success or failure, is returned unchanged.
            return _fonctionsByApi[requestApiDestinationEnum](DoNotChangeLocalData, code, value, workflowContext);
        }

        /// <summary>
        /// Example: with an entry for paramId 5 already present, its Value is replaced; with none,
        /// a new entry for 5 is added. A null paramValue is stored as an empty string either way,
        /// and only the first entry with a matching id is updated.
        /// </summary>
        internal static void AddOrUpdateParameter(ICollection<CustomOrderParameterCache> customOrderParameters, int paramId, string paramValue)
        {
            var customOrderParameterCache = customOrderParameters.SafeFirstOrDefault((CustomOrderParameterCache e) => e.ParameterId == paramId);
            if (customOrderParameterCache != null)
            {
                customOrderParameterCache.Value = paramValue ?? string.Empty;
            }
            else
            {
                customOrderParameters.Add(new CustomOrderParameterCache
                {
                    ParameterId = paramId,
                    Value = paramValue ?? string.Empty
                });
            }
        }

        internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
        {
            // Only Code is required; an empty Value is allowed and passed on after tag
            // replacement.
            if (Code.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "L'action de règle \"SetCustomTransportParameter\" requière un attribut \"Code\"."
                };
            }

            return base.Validate(workflowContext);
        }

        [XmlAttribute]
        public RequestApiDestinationEnum Api { get; set; }
    }
}
