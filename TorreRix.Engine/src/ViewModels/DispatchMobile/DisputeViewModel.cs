/*
 * Wraps a Dispute for display by copying its code and label into settable properties. The source
 * object is kept internally, and ToString prefers the label over the code.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using API.DispatchMobile;

    public sealed class DisputeViewModel : ViewModelBase
    {
        private string code;
        private string label;
        private Dispute dispute;

        /// <summary>
        /// dispute must be non-null, because its members are read right away. Later changes to Code
        /// or Libelle do not flow back to the stored Dispute.
        /// </summary>
        internal DisputeViewModel(Dispute dispute)
        {
            this.Dispute = dispute;
            this.Code = dispute.Code;
            this.Libelle = dispute.Label;
        }

        /***********************************************************
         * Methods                                                 *
         ***********************************************************/

        public override string ToString()
        {
            // Only a null Libelle falls back to Code. An empty label is returned as it is, and
            // both being null gives null.
            return this.Libelle ?? this.Code;
        }

        /***********************************************************
         * Properties                                              *
         ***********************************************************/

        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }

        public string Libelle
        {
            get
            {
                return this.label;
            }
            set
            {
                this.label = value;
            }
        }

        internal Dispute Dispute { get; private set; }
    }
}
