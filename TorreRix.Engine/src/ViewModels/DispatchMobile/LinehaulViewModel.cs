using System;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// Raprésentatation de la linehaul de refs des rdv de transport pour les applis de mobilité
    /// </summary>
    [Serializable]
    public sealed class LinehaulViewModel : ViewModelBase, IViewModelConverter<LinehaulViewModel>
    {
        /// <summary>
        /// Statut de la mission de transport pour la linehaul
        /// </summary>
        public LinehaulTransportStatus Status { get; set; }

        /// <summary>
        /// Identifiant de la linehaul
        /// </summary>
        public int Id { get; set; }


        /// <summary>
        /// Constructeur sans paramètre
        /// </summary>
        public LinehaulViewModel()
        {
            // A view built by the parameterless constructor, for example during deserialization,
            // starts with status None rather than any real transport state.
            Status = LinehaulTransportStatus.None;
        }

        internal LinehaulViewModel(Linehaul linehaul)
        {
            // Unlike DriverViewModel, a missing linehaul is rejected instead of producing a
            // default view.
            if (linehaul == null) throw new ArgumentNullException("linehaul");
            Status = linehaul.Status;
            Id = linehaul.Id;
        }

        #region GetConvert
        public LinehaulViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // The cast throws InvalidCastException when the object is not a Linehaul, and a null
            // object ends in the ArgumentNullException above.
            return new LinehaulViewModel((Linehaul) toConvert);
        }
        #endregion
    }
}
