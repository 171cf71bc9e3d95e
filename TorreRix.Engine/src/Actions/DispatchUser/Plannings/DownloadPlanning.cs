/*
 * Loads one planning by id through EntityMappings.QueryPlanning. It passes the tag-replaced id,
 * the span taken from this action's attributes, and the wait-screen flag. An id that is blank
 * after tag replacement fails at once with a fixed message, and no query is made. The query's
 * response then goes through HandleErrorWorflows, which has no code-specific handlers: it logs the
 * first parsed error code and shows that error's message.
 */
using System.ComponentModel;
using System.Globalization;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json.Linq;

namespace TorreRix.Engine.Actions.DispatchUser.Plannings
{
    [System.Xml.Serialization.XmlRootAttribute("DownloadPlanning", Namespace = "", IsNullable = false)]
    public sealed class DownloadPlanning : ProcessAction, IAttributeValue, IWaitScreenAction
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Fields { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool EcranAttente { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ChargerClientsAssocies { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var id = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource);

            // The early failure carries an untranslated UserFriendlyErrorMessage and shows no
            // dialog.
            if (id.IsNullOrWhiteSpace()) { return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "No Id given in the component." }; }

            // The query arguments are built step by step. AttributeHelpers.GetSpan reads the span
            // from this action instance, and EcranAttente is passed through Enabled.
            EntityMappings.EnabledReferencedItem args = new EntityMappings.EnabledReferencedItem();
            args.SetId(id);
            args.Span(AttributeHelpers.GetSpan(this));
            args.Enabled(EcranAttente);
            WorkflowResponse<PlanningV1Dto> response = EntityMappings.QueryPlanning(context, args);

            //manage error
            if (response.Succeeded == false)
            {
                return HandleErrorWorflows(response, context);
            }

            return HandleErrorWorflows(response, context);
        }

        /// <summary>
        /// A blank ApiResponse is returned as it is. Otherwise only the first parsed error is
        /// logged and shown, because the loop returns on its first pass.
        /// </summary>
        private IWorkflowResponse HandleErrorWorflows(IWorkflowResponse response, WorkflowContext context)
        {
            if (response.ApiResponse.IsNullOrWhiteSpace()) { return response; }
            //create error messages from ApiResponse
            foreach (SerializationHelpers.ProblemError error in SerializationHelpers.ParseItems(response.ApiResponse, context))
            {
                LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Error : {0}", error.Code), true, context);
                return ShowDialog.ShowErrorDialog(context, error.Message);
            }

            return response;
        }
    }
}
