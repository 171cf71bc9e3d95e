/*
 * Mirrors an address's access constraints into a view model: a restricted height and six
 * mandatory-equipment flags. A generic converter can also build one from an untyped object through
 * ConvertToViewModel.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using TorreRix.Engine.API.DispatchMobile;
    using TorreRix.Engine.Core;

    public class AddressContraintsViewModel
        : ViewModelBase
        , IViewModelConverter<AddressContraintsViewModel>
    {
        public FlowNumeric AccessRestrictedHeight { get; set; }
        public FlowBoolean HatchMandatory { get; set; }
        public FlowBoolean HandlerMandatory { get; set; }
        public FlowBoolean HandlingEquipmentMandatory { get; set; }
        public FlowBoolean SecuritySuitcaseMandatory { get; set; }
        public FlowBoolean SideUnloadingMandatory { get; set; }
        public FlowBoolean CraneUnloadingMandatory { get; set; }

        /// <summary>
        /// Leaves every constraint property at its default value.
        /// </summary>
        public AddressContraintsViewModel()
        {
        }

        /// <summary>
        /// Copies each source constraint one to one, with an explicit cast into the matching flow
        /// type.
        /// </summary>
        public AddressContraintsViewModel(AddressConstraints addressConstraints)
        {
            AccessRestrictedHeight = (FlowNumeric)addressConstraints.AccessRestrictedHeight;
            HatchMandatory = (FlowBoolean)addressConstraints.HatchMandatory;
            HandlerMandatory = (FlowBoolean)addressConstraints.HandlerMandatory;
            HandlingEquipmentMandatory = (FlowBoolean)addressConstraints.HandlingEquipmentMandatory;
            SecuritySuitcaseMandatory = (FlowBoolean)addressConstraints.SecuritySuitcaseMandatory;
            SideUnloadingMandatory = (FlowBoolean)addressConstraints.SideUnloadingMandatory;
            CraneUnloadingMandatory = (FlowBoolean)addressConstraints.CraneUnloadingMandatory;
        }

        /// <summary>
        /// The argument must be an AddressConstraints, otherwise the cast throws before any view
        /// model is built.
        /// </summary>
        public AddressContraintsViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new AddressContraintsViewModel((AddressConstraints)toConvert);
        }
    }
}
