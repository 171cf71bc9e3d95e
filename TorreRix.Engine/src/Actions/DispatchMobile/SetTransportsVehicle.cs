/*
 * Defines an action, configured from XML attributes, that changes the vehicle set on
 * dispatch-mobile transports. Validate rejects the action when no vehicle is named. RunCore loads
 * the missions for TransportIds and hands them to SetTransportVehicle through
 * MiscTools.ThrowableMethodToWorkflowResponse. CreateVehicleContext builds a child workflow
 * context whose current frame carries a package summary's vehicle, trailer and warehouseman
 * values.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("SetTransportsVehicle", Namespace = "", IsNullable = false)]
    public sealed partial class SetTransportsVehicle : ProcessAction, ITransportsAddressAction
    {
        /// <summary>
        /// Passed, together with the action itself, to MissionLoader.GetMissions, which resolves it
        /// to the missions to update.
        /// </summary>
        [XmlAttribute]
        public string TransportIds { get; set; }
        [XmlAttribute]
        public string VehicleCode { get; set; }
        [XmlAttribute]
        public string VehicleRegistration { get; set; }
        [XmlAttribute]
        public string TrailerCode { get; set; }
        [XmlAttribute]
        public string TrailerRegistration { get; set; }
        [XmlAttribute]
        public string WarehousemanCode { get; set; }
        [XmlAttribute]
        public string WarehousemanId { get; set; }
        /// <summary>
        /// DefaultValue(false) does not set the value, since a bool already starts false; it lets
        /// XmlSerializer leave the attribute out when the value is false, and the same holds for
        /// Sync and AutoWaitScreen below.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool KeepExistingTrailer { get; set; }
        [DefaultValue(false)]
        [XmlAttribute]
        public bool Sync { get; set; }
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var result = MissionLoader.GetMissions(this, TransportIds, context);
            // A failed load, or a successful one that finds no mission, is returned unchanged, so
            // an empty list ends the action without touching any vehicle.
            if (!result.Succeeded || result.Data.IsCollectionNullOrEmpty())
            {
                return result;
            }

            // The vehicle change runs inside MiscTools.ThrowableMethodToWorkflowResponse, and the
            // response it produces is what the caller gets.
            return MiscTools.ThrowableMethodToWorkflowResponse(() => SetTransportVehicle(context, result.Data));
        }

        private WorkflowContext CreateVehicleContext(MobileDispatchHelpers.PackageSummary summary, WorkflowContext context)
        {
            // The setters below write into the frame installed on the next line, so
            // SetCurrentFrame must come first; the new context is built from the caller's one and
            // returned to the caller.
            var localContext = new WorkflowContext(context);
            localContext.SetCurrentFrame(new Frame(ActionARealiserEnum.ModifierVehiculeOrdre, SensActionARealiserEnum.Courant));
            localContext.GetCurrentFrame().SetBoolean(ElementMetierEnum.AttributModifierPlanningVisibleTiersPorteur, summary.PlanningVisibleTiersPorteur);
            localContext.GetCurrentFrame().SetBoolean(ElementMetierEnum.AttributReinitialiserDescription, summary.ReinitialiserDescription);
            localContext.GetCurrentFrame().SetBoolean(ElementMetierEnum.AttributModifierRemorque, summary.ModifierRemorque);
            localContext.GetCurrentFrame().SetBoolean(ElementMetierEnum.AttributModifierManutentionnaire, summary.ModifierManutentionnaire);
            localContext.GetCurrentFrame().SetStructValue<int>(ElementMetierEnum.AttributIdManutentionnaire, summary.IdManutentionnaire);
            localContext.GetCurrentFrame().SetText(ElementMetierEnum.AttributCodeManutentionnaire, summary.CodeManutentionnaire);
            localContext.GetCurrentFrame().SetText(ElementMetierEnum.CodeVehicule, summary.CodeVehicule);
            localContext.GetCurrentFrame().SetText(ElementMetierEnum.ImmatriculationVehicule, summary.ImmatriculationVehicule);
            localContext.GetCurrentFrame().SetText(ElementMetierEnum.AttributCodeRemorque, summary.CodeRemorque);
            localContext.GetCurrentFrame().SetText(ElementMetierEnum.AttributImmatriculationRemorque, summary.ImmatriculationRemorque);
            return localContext;
        }

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Either identifier is enough: the check fails only when both are null or whitespace,
            // for example VehicleCode "" with VehicleRegistration " ".
            if (VehicleCode.IsNullOrWhiteSpace() && VehicleRegistration.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "Impossible de modifier le véhicule mobile de l'ordre, aucun véhicule de prévu"
                };
            }

            // The base checks run only once a vehicle code or registration is present.
            return base.Validate(context);
        }
    }
}
