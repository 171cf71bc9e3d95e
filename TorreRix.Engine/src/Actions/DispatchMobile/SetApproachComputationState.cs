using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using TorreRix.Engine.Core.Interfaces;

using XmlRootAttribute = System.Xml.Serialization.XmlRootAttribute;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Permet de mettre une (ou plusieurs) mission en calcul d'approche ou de l'enlever
    /// </summary>
    [XmlRoot("SetApproachComputationState", Namespace = "", IsNullable = false)]
    public sealed class SetApproachComputationState : ProcessAction, ITransportsAddressAction
    {
        private string m_IdsTransport;
        private bool m_State;
        private bool m_AutoWaitScreen;
        /// <summary>
        /// Only the IdOm of each worksheet entry is passed on, so entries sharing one mission id
        /// are sent once per entry.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Recherche de la mission
            var worksheetResult = MissionLoader.GetMissions(this, TransportIds, context);
            // A failed lookup, or an empty or null worksheet, is returned unchanged; with no
            // missions no state change is attempted, and an empty success still reports success.
            if (!worksheetResult.Succeeded || worksheetResult.Data.IsCollectionNullOrEmpty())
            {
                return worksheetResult;
            }
            // State true puts the missions into approach computation, false removes them;
            // AutoWaitScreen is passed through unchanged.
            return MobileDispatchHelpers.SetComputationApproxState(worksheetResult.Data.Select(p => p.InternalMissionID).ToList(), this.State, this.AutoWaitScreen, context);
        }

        /// <summary>
        /// Ids des mission
        /// </summary>
        /// <value><see cref="string" />[]'où valeur par défaut est égale à null</value>
        [XmlAttribute]
        public string TransportIds
        {
            get => this.m_IdsTransport;
            set => this.m_IdsTransport = value;
        }

        /// <summary>
        /// État du calcul d'approche
        /// </summary>
        /// <value><see cref="bool"/></value>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool State
        {
            get => this.m_State;
            set => this.m_State = value;
        }

        /// <summary>
        /// Attendre la fin du calcul avant de revenir a l'ecran d'activite
        /// </summary>
        /// <value><see cref="bool"/>[]'où valeur par défaut est Faux</value>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get => this.m_AutoWaitScreen;
            set => this.m_AutoWaitScreen = value;
        }
    }
}
