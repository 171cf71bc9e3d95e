/*
 * Exposes one distribution mode enum value for binding. The model is built either empty,
 * defaulting to None, or from a DistributionMode through the converter method, which copies only
 * its Mode.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using API.DispatchMobile;

    public sealed class DistributionModeViewModel : ViewModelBase, IViewModelConverter<DistributionModeViewModel>
    {
        private API.DispatchMobile.DistributionModeEnum mode;

        /// <summary>
        /// None is set here explicitly so that an empty model has a defined mode.
        /// </summary>
        public DistributionModeViewModel()
        {
            this.Mode = API.DispatchMobile.DistributionModeEnum.None;
        }

        internal DistributionModeViewModel(DistributionMode distributionMode)
        {
            this.Mode = distributionMode.Mode;
        }

        /***********************************************************
         * Methods                                                 *
         ***********************************************************/

        public DistributionModeViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // The direct cast throws InvalidCastException for any other type. A null argument
            // passes the cast but then fails with NullReferenceException when the constructor
            // reads Mode.
            return new DistributionModeViewModel((DistributionMode)toConvert);
        }

        /***********************************************************
         * Properties                                              *
         ***********************************************************/

        public API.DispatchMobile.DistributionModeEnum Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }
    }
}
