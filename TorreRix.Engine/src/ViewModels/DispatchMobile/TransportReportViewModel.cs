/*
 * Holds the transport order id, file name and report type of one transport report, all set by its
 * only constructor.
 */
using TorreRix.Engine.Core.Attributes.Printing;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public class TransportReportViewModel : ViewModelBase
    {
        /// <summary>
        /// Also passes the workflow context to the base view model; since there is no parameterless
        /// constructor, all four values are needed to create one.
        /// </summary>
        public TransportReportViewModel(int idOt, string nomFichier, TransportReportTypesEnum type, WorkflowContext workflowContext) : base(workflowContext)
        {
            IdOt = idOt;
            NomFichier = nomFichier;
            Type = type;
        }

        /// <summary>
        /// Id Transport order.
        /// </summary>
        public int IdOt { get; set; }

        /// <summary>
        /// Nom de fichier.
        /// </summary>
        public string NomFichier { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        public TransportReportTypesEnum Type { get; set; }
    }
}
