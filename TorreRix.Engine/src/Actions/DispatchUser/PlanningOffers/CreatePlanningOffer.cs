/*
 * Creates a planning offer through the DispatchUser API from tag-replaced attributes, and turns a
 * refusal into a flow or an error dialog. RunCore builds a CreatePlanningOfferCommandV1Dto, sends
 * it and reports plain success. On failure, ServerMessageMethod reads the API response and routes
 * the first error code to one of three handlers. Each handler runs the flow named by its matching
 * Action attribute. It falls back to a translated error dialog when that attribute is empty or the
 * flow's response lacks ReturnThisResponseToCaller.
 */
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.Core;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchUser;

namespace TorreRix.Engine.Actions.DispatchUser.PlanningOffers
{
    [XmlRoot("CreatePlanningOffer", Namespace = "", IsNullable = false)]
    public sealed class CreatePlanningOffer : ProcessAction, IPlanningOfferAction
	{
        /// <summary>
        /// The failed response is returned untouched when the API sent no body. Only the first
        /// parsed item is handled, because every branch of the switch returns; an empty item list
        /// also returns the original response.
        /// </summary>
        private IWorkflowResponse ServerMessageMethod(IWorkflowResponse response, WorkflowContext context)
		{
			if (response.ApiResponse.IsNullOrWhiteSpace())
			{
				return response;
			}

			foreach (var jsonDictionary in SerializationHelpers.ParseItems(response.ApiResponse, context))
			{
				string code = jsonDictionary.GetCode();
				switch (code)
                {
                    case "DateDeDebutDansLePasse":
                        return PlanningActionDeDebutDansLePasse(context);
                    case "DatesOffreHorsLimite":
                        return PlanningActionOffreHorsLimite(context);
                    case "OffreConflitante":
                        return PlanningActionOffreEnConflit(context);
                    // An unknown code is logged as an error together with the code, and the
                    // server's own message is shown in an error dialog.
                    default:
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037951982), jsonDictionary.GetCode()), true, context);
						return ShowDialog.ShowErrorDialog(context, jsonDictionary.GetMessage());
				}
			}
			return response;
		}
            
        /// <summary>
        /// When ActionDateDeDebutDansLePasse is empty, the translated message is shown directly. A
        /// flow whose response lacks ReturnThisResponseToCaller also ends in that same dialog.
        /// Otherwise the flow's response goes back to the caller.
        /// </summary>
        private IWorkflowResponse PlanningActionDeDebutDansLePasse(WorkflowContext context)
        {
            if(ActionDateDeDebutDansLePasse.IsNullOrWhiteSpace()) return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950396), context));
            var response = WorkflowEngine.Exec(ActionDateDeDebutDansLePasse, context, DataSource);
            if (!response.ReturnThisResponseToCaller)
            {
                var error = ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950396), context));
                return error;
            }
            return response;

        }
        /// <summary>
        /// This handler follows the same pattern for DatesOffreHorsLimite, using
        /// ActionDatesOffreHorsLimite and its own translated message.
        /// </summary>
        private IWorkflowResponse PlanningActionOffreHorsLimite(WorkflowContext context)
        {
            if(ActionDatesOffreHorsLimite.IsNullOrWhiteSpace()) return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950442), context));
            var response = WorkflowEngine.Exec(ActionDatesOffreHorsLimite, context, DataSource);
            if (!response.ReturnThisResponseToCaller)
            {
                var error = ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950442), context));
                return error;
            }
            return response;

        }
        /// <summary>
        /// This handler follows the same pattern for OffreConflitante, using ActionOffreEnConflit
        /// and its own translated message.
        /// </summary>
        private IWorkflowResponse PlanningActionOffreEnConflit(WorkflowContext context)
        {
            if(ActionOffreEnConflit.IsNullOrWhiteSpace()) return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950425), context));
            var response = WorkflowEngine.Exec(ActionOffreEnConflit, context, DataSource);
            if (!response.ReturnThisResponseToCaller)
            {
                var error = ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950425), context));
                return error;
            }
            return response;

        }

		#region Action
		/// <summary>
		/// Each Action attribute names a flow that WorkflowEngine.Exec runs for one server error
		/// code.
		/// </summary>
		[XmlAttribute]
		public string ActionDatesOffreHorsLimite { get; set; }

		[XmlAttribute]
		public string ActionDateDeDebutDansLePasse { get; set; }
		
		[XmlAttribute] 
		public string ActionOffreEnConflit { get; set; }
		#endregion

		[XmlAttribute] 
		public string DateDebutUtc { get; set; }
		[XmlAttribute] 
		public string DateFinUtc { get; set; }
		[XmlAttribute] 
		public string IdPlanning { get; set; }
		/// <summary>
		/// Fermer is parsed with FlowBoolean.FromString after tag replacement.
		/// </summary>
		[XmlAttribute] 
		public string Fermer { get; set; }
		/// <summary>
		/// Quantite is converted to decimal through the FlowNumeric cast after tag replacement.
		/// </summary>
		[XmlAttribute] 
		public string Quantite { get; set; }

		[XmlAttribute, DefaultValue(false)]
		public bool EcranAttente { get; set; }


		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The offer (period, capacity, closed or not; tags replaced) is added to the planning; a refusal
			// goes to its handler (ServerMessageMethod).
			CreatePlanningOfferCommandV1Dto command = new CreatePlanningOfferCommandV1Dto
			{
				PlanningId = WorkflowEngine.ReplaceTagsInternal(context, IdPlanning, DataSource),
				StartUtcDateTime = WorkflowEngine.ReplaceTagsInternal(context, DateDebutUtc, DataSource).ToDateTime(context),
				EndUtcDateTime = WorkflowEngine.ReplaceTagsInternal(context, DateFinUtc, DataSource).ToDateTime(context),
				IsClosed = FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(context, Fermer, DataSource)),
				AvailableServiceCapacity = (decimal)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, Quantite, DataSource)
			};
			// The returned PlanningOfferV1Dto is not passed on; a success yields a new response
			// that carries no data.
			WorkflowResponse<PlanningOfferV1Dto> response = DispatchApiRoutes.Send<PlanningOfferV1Dto>(RequestApiDestinationEnum.DispatchUser, command, command.GetType(), EcranAttente, context);
			return response.Succeeded ? new WorkflowResponse { Succeeded = true } : ServerMessageMethod(response, context);
		}
	}
}
