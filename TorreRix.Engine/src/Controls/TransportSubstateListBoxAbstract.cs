using System;
using System.Collections.Generic;
using System.Collections;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel;
using TorreRix.Engine.Exceptions;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchMobile;
using TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchQuai;

namespace TorreRix.Engine.Controls
{

    /// <summary>
    /// Class which support the listbox that display sub-transport-states
    /// </summary>
    public abstract class TransportSubstateListBoxAbstract : BusinessListBoxAbstract, IRequestApiTarget
    {
        /// <summary>
        /// Signature shared by every back-end specific loader, so the lookup table can dispatch on
        /// the resolved API without knowing the concrete type.
        /// </summary>
        private delegate List<ListItemViewModel> GetSubstatesTypesDelegate(WorkflowContext workflowContext, TransportSubstateListBoxAbstract common);

        /// <summary>
        /// One entry per supported back-end; a destination missing from this table makes the list
        /// fail with NotSupportedException.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, GetSubstatesTypesDelegate> GetSubstatesTypesCallbacks = new Dictionary<RequestApiDestinationEnum, GetSubstatesTypesDelegate>()
        {
            { RequestApiDestinationEnum.DispatchMobile, Controls.MutualizedControlSpecificApiImplementations.DispatchMobile.TransportSubstateListBox.GetSubstatesTypes },
            { RequestApiDestinationEnum.DispatchQuai,   Controls.MutualizedControlSpecificApiImplementations.DispatchQuai.TransportSubstateListBox.GetSubstatesTypes },
        };

        /// <summary>
        /// Initialize a new instance of this class.
        /// Note : this constructor MUST NOT have parameters for XML Serialization.
        /// </summary>
        protected TransportSubstateListBoxAbstract()
        {
            // NotSet leaves the choice of back-end to the destination resolver at load time.
            Api = RequestApiDestinationEnum.NotSet;
        }

        #region ViewModels
        /// <summary>
        /// The ListItem to put inside the ListBox after a Reload.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public override IList ViewModels { get; protected set; }

        /// <summary>
        /// Return the list to set on the control value setter property.
        /// </summary>
        /// <param name="workflowContext">Current workflow context.</param>
        /// <returns>The list for Value setter.</returns>
        /// <exception cref="ArgumentNullException">When <paramref name="workflowContext"/> is null.</exception>
        protected IList<ListItemViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null) throw new ArgumentNullException("workflowContext");

            // The destination is resolved per call from the control and the context, so the same
            // definition can target different back-ends.
            RequestApiDestinationEnum resolvedApi = ApiDestinationResolver2.ResolveApiDestination(this, workflowContext);
            if (!GetSubstatesTypesCallbacks.ContainsKey(resolvedApi))
                throw new NotSupportedException(resolvedApi.ToString());

            List<ListItemViewModel> sousEtats = GetSubstatesTypesCallbacks[resolvedApi](workflowContext, this);
            // Ordinal comparison gives a culture-independent order by display name, so the list
            // reads the same on every device.
            CollectionExtensions.TrySortWithComparison(sousEtats, (a, b) => String.Compare(a.DisplayName, b.DisplayName, StringComparison.Ordinal));

            // If is not mandatory, add an empty element :
            if (ComputedMandatory == false)
            {
                // The blank entry is inserted after sorting so it always stays first, letting the
                // user leave an optional list empty.
                sousEtats.Insert(0, new ListItemViewModel("", null, workflowContext));
            }

            // If the root control is a Form, and the user want to reload the control, updates the ListItemViewModel in the original list
            ViewModelBase.SetViewModelsFlags(workflowContext, sousEtats, DataSource);

            // The list is kept on the control as well as returned, so a later reload works from
            // the same instances.
            ViewModels = sousEtats;
            return sousEtats;
        }
        #endregion

        /// <summary>
        /// The business object on which the substates list is based.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public override ElementMetierEnum BusinessObject { get { return ElementMetierEnum.CodeSousEtatDivers; } }

        #region ExcludeEnlevement
        /// <summary>
        /// Flag indiquant si l'on doit exclure les sous-états d'enlèvements du listing.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool ExclureEnlevement { get; set; }
        #endregion

        #region ExcludeLivraison
        /// <summary>
        /// Flag indiquant si l'on doit exclure les sous-états de livraisons du listing.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool ExclureLivraison { get; set; }
        #endregion

        #region CodesFamillePourInclusion
        /// <summary>
        /// Indique que l'attribut sera sérialisé (ou pas).
        /// </summary>
        /// <returns>Faux si pas de valeur déclarée dans le fichier VSD.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCodesFamillePourInclusion()
        {
            // Unlike the mandatory flag, whitespace alone still counts as a declared value here.
            return !string.IsNullOrEmpty(CodesFamillePourInclusion);
        }

        /// <summary>
        /// Liste des codes familles à inclure dans le listing.
        /// </summary>
        [XmlAttribute]
        public string CodesFamillePourInclusion { get; set; }
        #endregion

        #region CodesFamillePourExclusion
        /// <summary>
        /// Indique que l'attribut sera sérialisé (ou pas).
        /// </summary>
        /// <returns>Faux si pas de valeur déclarée dans le fichier VSD.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCodesFamillePourExclusion()
        {
            return !string.IsNullOrEmpty(CodesFamillePourExclusion);
        }

        /// <summary>
        /// Liste des codes familles à exclure dans le listing.
        /// </summary>
        [XmlAttribute]
        public string CodesFamillePourExclusion { get; set; }
        #endregion

        #region Match
        /// <summary>
        /// Match value of the listing.
        /// </summary>
        [XmlAttribute]
        public string Match { get; set; }
        #endregion

        #region CodeFamilleMatch
        /// <summary>
        /// Family code match value of the listing.
        /// </summary>
        [XmlAttribute]
        public string FamilyCodeMatch { get; set; }
        #endregion

        /// <inheritdoc/>
        [DefaultValue(RequestApiDestinationEnum.NotSet), XmlAttribute]
        public RequestApiDestinationEnum Api { get; set; }
    }
}
