/*
 * Creates a new set of transport entities for the workflow and makes them the current frame's
 * entities. RunCore resolves the API destination and picks a factory delegate for it from a static
 * table. It passes the configured flags and the tag-expanded forced transport id to that factory,
 * then initialises the entities' default references and stores them in the frame. Validate refuses
 * to run the action as a background job.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using TorreRix.Engine.Core.Interfaces;

using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Initialise un nouvelle entité en fonction de celle stockée dans le contexte
    /// </summary>
    [XmlRoot("NewTransportEntity", Namespace = "", IsNullable = false)]
    public sealed class NewTransportEntity : ProcessAction, IEntitySearchAction, IWaitScreenAction, IApiDestinationHolder
    {
        public NewTransportEntity()
        {
            // XmlSerializer does not apply DefaultValue, so setting true here gives the documented
            // default when the attribute is absent.
            this.FillContextIds = true;
            this.Api = RequestApiDestinationEnum.NotSet;
        }

        /// <summary>
        /// Only DispatchWeb and DispatchMobile have a factory; any other resolved destination makes
        /// RunCore throw NotSupportedException.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, EntityFactory> instanciateNewTransportEntity = new Dictionary<RequestApiDestinationEnum, EntityFactory>
        {
            {RequestApiDestinationEnum.DispatchWeb,TransportOperationEntities.NewTransportOperationEntity},
            {RequestApiDestinationEnum.DispatchMobile,TransportEntities.NewTransportEntity }
        };

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var cibleProvider = ApiDestinationResolver.GetApiDestination(this, context);
            // Tags in ForcedTemporaryTransportId are expanded against the context and DataSource
            // before the factory receives them.
            string idTourneeForcee = WorkflowEngine.ReplaceTagsInternal(context, ForcedTemporaryTransportId, DataSource);

            if (!instanciateNewTransportEntity.ContainsKey(cibleProvider))
            {
                throw new NotSupportedException(cibleProvider.ToString());
            }

            // Arguments follow the EntityFactory order: context, FillContextIds, expanded forced
            // id, then UseAgencyCustomer.
            IEntities entities = instanciateNewTransportEntity[cibleProvider](context, FillContextIds, idTourneeForcee, UseAgencyCustomer);
            // Default references are set before the entities are added to the frame, so the frame
            // receives them already initialised.
            entities.InitDefaultReferences(context);
            Frame.AddEntities(context, entities, false);
            context.GetCurrentFrame().SetEntities(entities);

            return new WorkflowResponse { Succeeded = true };
        }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // A background run is rejected with a localized message, and base validation is
            // skipped.
            if (this.BackgroundJob)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037958870) };
            }
            return base.Validate(context);
        }

        /// <summary>
        /// Au besoin, remplissez les valeurs par défaut
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool FillContextIds { get; set; }

        /// <summary>
        /// id à forcer pour la tournée
        /// </summary>
        [XmlAttribute]
        public string ForcedTemporaryTransportId { get; set; }

        /// <summary>
        /// Utiliser la liste des clients facturés associés à l'utilisateur en session
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool UseAgencyCustomer { get; set; }

        /// <summary>
        /// Api
        /// </summary>
        [XmlAttribute]
        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        public RequestApiDestinationEnum Api { get; set; }

        private delegate IEntities EntityFactory(WorkflowContext context, bool fillContextIds, string forcedTransportId, bool useAgencyCustomer);
    }
}
