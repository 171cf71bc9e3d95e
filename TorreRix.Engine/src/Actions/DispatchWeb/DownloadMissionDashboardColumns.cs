/*
 * Downloads the column descriptions of the DispatchWeb missions view for one planning type and
 * publishes them as column view models. TypePlanning picks the column category, and the
 * descriptions are fetched. Variables are then generated from them, and last they go to the view
 * model factory. Without a logged DispatchWeb session the run succeeds with nothing downloaded.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    [XmlInclude(typeof(PlanningTypeEnum))]
    [XmlRoot("DownloadMissionDashboardColumns", Namespace = "", IsNullable = false)]
    public sealed partial class DownloadMissionDashboardColumns : ProcessAction, IDownloadDataAction, IWaitScreenAction
    {
        /// <summary>
        /// Matches the DefaultValue below, so a definition that omits TypePlanning and a new
        /// instance agree on mission tracking.
        /// </summary>
        public DownloadMissionDashboardColumns()
        {
            TypePlanning = PlanningTypeEnum.SuiviDesMissions;
        }

        public enum PlanningTypeEnum
        {
            SuiviDesMissions=0,

            MissionsEnAttenteAprobation=1
        }

        [DefaultValue(PlanningTypeEnum.SuiviDesMissions)]
        [XmlAttribute]
        public PlanningTypeEnum TypePlanning { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool EcranAttente { get; set; }

        #region DownloadDataAction Members
        [XmlAttribute, DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }

        [XmlAttribute]
        public string OnDownloadSucceeded { get; set; }

        [XmlAttribute]
        public string OnNoResult { get; set; }
        #endregion

        /// <summary>
        /// Maps each defined planning type to its column category; any other numeric value cast to
        /// the enum throws NotSupportedException carrying that value.
        /// </summary>
        private static MissionsProfileType GetMissionsViewColumnCategory(PlanningTypeEnum value)
        {
            switch(value)
            {
                case PlanningTypeEnum.SuiviDesMissions:
                    return MissionsProfileType.MissionTracking;

                case PlanningTypeEnum.MissionsEnAttenteAprobation:
                    return MissionsProfileType.PendingApproval;

                default: 
                    throw new NotSupportedException(value.ToString());
            }
        }

        #region ProcessAction Members
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            if (!context.Engine.GetRequestApis().GetApi(RequestApiDestinationEnum.DispatchWeb).IsLogged)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            var missionsViewColumnCategory = GetMissionsViewColumnCategory(TypePlanning);

            var columns = DispatchWebModels.GetColumnDescriptions(EcranAttente, missionsViewColumnCategory, context);
            // A failed fetch is returned unchanged, so no variables are generated.
            if (!columns.Succeeded)
            {
                return columns;
            }

            // Variables are generated from the descriptions before they become view models.
            GenerateVariablesParSelectColumns(context, columns.Data);
            return ViewModelFactories.OnDownloadSucceeded<CustomMissionsViewColumnDescription, DataTableColumnDescriptionViewModel>(this, columns.Data, context);
        }
        #endregion
    }
}
