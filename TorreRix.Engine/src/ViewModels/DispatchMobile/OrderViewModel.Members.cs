using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed partial class OrderViewModel
    {
        /// <summary>
        /// The mission as the driver's cache holds it now (by internal id): null once it has left
        /// the cache. Without a signed-in driver there is no cache to reload from, and the mission
        /// the view model was built from is used.
        /// </summary>
        private Mission GetMissionDto()
        {
            var orders = MobileDispatchHelpers.GetDriverContext(this.CreateWorkflowContext())?.Cache?.Ordres;
            if (orders == null)
                return this.Mission;
            return orders.ContainsKey(this.IdOt) ? orders[this.IdOt] : null;
        }

        private void SetRound(WorkflowContext workflowContext)
        {
            this.IdTournee = this.Mission.RoundId;
            this.LibelleTournee = this.Mission.RoundLabel;
            this.OrdreRepresentantUneTournee = this.Mission.IsRoundOrder;
        }

        /// <summary>
        /// Vehicle, trailer and handler assigned to the mission; all cleared when it has none.
        /// </summary>
        private void SetAssignmentDetails(WorkflowContext workflowContext)
        {
            var vehicle = this.Mission.VehicleDetail;
            this.CodeTypeVehicule = vehicle?.VehicleTypeCode;
            this.CodeVehicule = vehicle?.VehicleCode;
            this.LibelleVehicule = vehicle?.VehicleLabel;
            this.ImmatrictulationVehicule = vehicle?.VehicleRegistration;
            this.CodeRemorque = vehicle?.TrailerCode;
            this.LibelleRemorque = vehicle?.TrailerLabel;
            this.ImmatrictulationRemorque = vehicle?.TrailerRegistration;
            this.CodeManutentionnaire = vehicle?.HandlerCode;
            this.LibelleManutentionnaire = vehicle?.HandlerLabel;
        }

        /// <summary>
        /// One view model per parameter of the configuration (from the driver's cache) that the
        /// mobile may see, with the mission's value for it.
        /// </summary>
        private void SetCustomParametersHelper(string configCode, List<CustomOrderParameter> values, List<CustomOrderParameterViewModel> output, WorkflowContext workflowContext)
        {
            var configurations = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.ParametresEDI;
            if (configurations == null || !configurations.ContainsKey(configCode) || configurations[configCode] == null)
                return;
            var mission = this.GetMissionDto() ?? this.Mission;
            foreach (var definition in configurations[configCode])
            {
                if (definition == null || definition.MobileVisibility == CustomParameterRight.Hidden)
                    continue;
                var value = values.SafeFirstOrDefault(item => item.ParameterId == definition.Id);
                output.Add(new CustomOrderParameterViewModel(configCode, definition, value, mission, workflowContext));
            }
            SetViewModelsFlags(workflowContext, output, this);
        }

        /// <summary>
        /// Builds order view models for a list of missions (DispatchMobileEntities.OrderViewModels).
        /// </summary>
        internal sealed class OrderViewModelConverter
        {
            private readonly WorkflowContext workflowContext;

            internal OrderViewModelConverter(WorkflowContext workflowContext)
            {
                this.workflowContext = workflowContext;
            }

            internal OrderViewModel Convert(Mission mission)
            {
                return new OrderViewModel(mission, this.workflowContext);
            }

            public static implicit operator CollectionExtensions.GenericCollectionConverter<Mission, OrderViewModel>(OrderViewModelConverter converter)
            {
                return converter.Convert;
            }
        }
    }
}
