/*
 * Carries a round id and label copied from a CreateRoundResponse. ConvertToViewModel casts its
 * argument to CreateRoundResponse, so any other type throws InvalidCastException, and null fails
 * once the constructor reads it; the workflow context is not used.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using TorreRix.Engine.API.DispatchMobile.Response;

    public class RoundViewModel : ViewModelBase, IViewModelConverter<RoundViewModel>
    {
        public RoundViewModel()
        {
        }

        internal RoundViewModel(CreateRoundResponse createRoundResponse)
        {
            this.RoundId = createRoundResponse.RoundId;
            this.RoundLabel = createRoundResponse.RoundLabel;
        }

        public RoundViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new RoundViewModel((CreateRoundResponse)toConvert);
        }

        public int RoundId { get; set; }

        public string RoundLabel { get; set; }
    }
}
