/*
 * Wraps a dispatch substate for display. It is built either from a mobile Substate, which fills
 * code, label, family view models and the order-state code, or from a Quai DispatchSubstate, which
 * fills only code and label. The mobile source object is kept in Substate so that FamilyCodes can
 * join the family codes on demand. For Quai-built instances Substate is null, so FamilyCodes,
 * SubstateFamilyViewModels and CodeEtatOrdre stay null.
 */
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.API.DispatchMobile;
using Newtonsoft.Json;
using QuaiAPI = TorreRix.Engine.API.DispatchQuai;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels.DispatchMobileQuai
{
    public sealed class SubstateViewModel : ViewModelBase
    {
        private string codeEtatOrdre;
        private string code;
        private string libelle;
        private List<SubstateFamilyViewModel> substateFamilyViewModels;
        private Substate substate;

        internal SubstateViewModel(Substate substate, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            Substate = substate;
            Code = substate.SubstateCode;
            Libelle = substate.SubstateLabel;
            SubstateFamilyViewModels = substate.Families
                .SafeConvertAll(item => new SubstateFamilyViewModel(item));
            // The family view models are built first so that this call receives the finished list
            // together with this instance.
            ViewModelBase.SetViewModelsFlags(workflowContext, SubstateFamilyViewModels, this);
            // Translates the substate's associated order state into the dispatch-mobile code
            // stored in CodeEtatOrdre.
            CodeEtatOrdre = OrderStateLabels.ToDispatchMobileType(substate.AssociatedOrderState);
        }

        internal SubstateViewModel(QuaiAPI.DispatchSubstate substate, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            // Quai substates give no source object here, so Substate is left null and FamilyCodes
            // returns null. SubstateFamilyViewModels and CodeEtatOrdre are never assigned and keep
            // their default null.
            Substate = null;
            Code = substate.Code;
            Libelle = substate.Label;
        }

        /// <summary>
        /// Texte associé à cette sous-situation.
        /// </summary>
        public override string ToString()
        {
            // Falls back to Code only when Libelle is null; an empty label is returned as is.
            return Libelle ?? Code;
        }

        #region Propriétés
        /// <summary>
        /// Code situation 3 d'une sous situation.
        /// </summary>
        public string CodeEtatOrdre
        {
            get
            {
                return codeEtatOrdre;
            }
            set
            {
                codeEtatOrdre = value;
            }
        }

        /// <summary>
        /// Code de la sous-situation.
        /// </summary>
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        /// <summary>
        /// Label de la sous-situation.
        /// </summary>
        public string Libelle
        {
            get
            {
                return libelle;
            }
            set
            {
                libelle = value;
            }
        }

        /// <summary>
        /// Collection de code familles sous-situation.
        /// </summary>
        public List<SubstateFamilyViewModel> SubstateFamilyViewModels
        {
            get { return substateFamilyViewModels; }
            set
            {
                substateFamilyViewModels = value;
            }
        }

        /// <summary>
        /// Retourne une chaine de caractère représentant les codes familles concaténés.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public string FamilyCodes
        {
            get
            {
                // Reads the families of the source Substate, not SubstateFamilyViewModels, so
                // replacing that list through its setter does not change this value. It returns
                // null for Quai-built instances or for a null or empty family list. The attributes
                // keep this property out of JSON and XML output.
                return Substate == null || Substate.Families.IsListNullOrEmpty() ? null
                    : Substate.Families.Select(f => f.Code).JoinValues();
            }
        }

        /// <summary>
        /// Conteneur de sous-situation.
        /// </summary>
        internal Substate Substate
        {
            get { return substate; }
            private set { substate = value; }
        }
        #endregion
    }
}
